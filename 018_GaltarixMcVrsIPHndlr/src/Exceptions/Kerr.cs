using Galtarix.Eclipse.Toolkit;

namespace Galtarix.McVrsIPHndlr.Exceptions
{
    /// <summary>An error of the handler with the result code its host gets.</summary>
    public class Kerr : KBaseException
    {
        public enum Codes
        {
            SUCCESS = 0,
            KER_FAIL = -1,
            KER_BADPARAM = -2,
            KER_TIMEOUT = -3,
        }

        public Kerr(Codes code)
            : this(code, code.ToString())
        {
        }

        public Kerr(Codes code, string message)
            : base((int)code, message)
        {
        }
    }
}
