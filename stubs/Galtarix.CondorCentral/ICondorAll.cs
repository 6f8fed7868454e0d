/*
 * Stand-in for the Galtarix.CondorCentral COM interface of the scan console host's settings.
 * The host hands an implementation in; nothing here creates one. It is the CONDORCENTRALLib
 * interface (CondorCentral.cs) under the name the utilities use.
 */
namespace Galtarix.CondorCentral
{
    public interface ICondorAll : CONDORCENTRALLib.ICondorAll
    {
    }
}
