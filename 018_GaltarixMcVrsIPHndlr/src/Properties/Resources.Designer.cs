namespace Galtarix.McVrsIPHndlr.Properties
{
    /// <summary>The handler's strings (Resources.resx).</summary>
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new global::System.Resources.ResourceManager("Galtarix.McVrsIPHndlr.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static global::System.Globalization.CultureInfo Culture { get; set; }

        /// <summary>The line that logs a new minimum classifier confidence ({0}).</summary>
        internal static string AutoProfileConfidenceFormat
        {
            get { return ResourceManager.GetString("AutoProfileConfidenceFormat", Culture); }
        }

        internal static string AutoProfileSideBackName
        {
            get { return ResourceManager.GetString("AutoProfileSideBackName", Culture); }
        }

        internal static string AutoProfileSideFrontName
        {
            get { return ResourceManager.GetString("AutoProfileSideFrontName", Culture); }
        }
    }
}
