/*
 * Stand-in for the Galtarix.CondorCentral COM interface of the scan console host's settings.
 * The host hands an implementation in; nothing here creates one.
 */
namespace Galtarix.CondorCentral
{
    public interface ICondorAll
    {
    }
}
