/*
 * Stand-in for the Galtarix.TrapSettings library: the set of VRS exception traps.
 */
namespace Galtarix.TrapSettings
{
    public class TrapSet
    {
    }
}
