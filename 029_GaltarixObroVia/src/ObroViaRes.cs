using Galtarix.AC;
using Galtarix.IObroVia;

namespace Galtarix.ObroVia
{
	/// <summary>
	/// Resource manager for the ObroVia module.
	/// </summary>

	internal class ObroViaRes : DorvolinResourceManager
    {
        public  ObroViaRes() : 
            base("Galtarix.ObroVia.ObroViaRes"){}

            internal static string cm_strModuleID = "ObroVia"; // used for finding module on disk


        #region Internally used Enums

        /// <summary>
        /// Values start at 100, and later members number upward from there.
        /// </summary>
        internal enum ObroViaExceptionsEnum
        {
            //****************************************************
            //* This boundary should stay at 100.
            //****************************************************

            UnsupportDbVersionForThisOperation = 100,
            SyntaxErrorInSqlStatement,
        }
        #endregion
    }
    
}
