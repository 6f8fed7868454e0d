/*
 * Stand-in for the imaging toolkit's ToolkitManager: process-wide toolkit state.
 */
namespace Galtarix.Eclipse.Toolkit
{
    public static class ToolkitManager
    {
        /// <summary>True when the toolkit runs for a scan console (Condor) rather than a toolkit host.</summary>
        public static bool CondorMode { get; set; }

        /// <summary>Whether the VRS product is activated; the stand-in has no activation, so never.</summary>
        public static bool VrsActive()
        {
            return false;
        }
    }
}
