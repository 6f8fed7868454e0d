namespace Galtarix.Productivity.Office.AddIn.Properties {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal Resources() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("Galtarix.Productivity.Office.AddIn.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static string VRS_PRODUCTIVITY_RIBBON {
            get {
                return ResourceManager.GetString("VRS_PRODUCTIVITY_RIBBON", resourceCulture);
            }
        }
        
        internal static string VRS_SCAN_GROUP_LABEL {
            get {
                return ResourceManager.GetString("VRS_SCAN_GROUP_LABEL", resourceCulture);
            }
        }
        
        internal static string CMD_FAST_SCAN {
            get {
                return ResourceManager.GetString("CMD_FAST_SCAN", resourceCulture);
            }
        }
        
        internal static string CMD_FAST_SCAN_SCREENTIP {
            get {
                return ResourceManager.GetString("CMD_FAST_SCAN_SCREENTIP", resourceCulture);
            }
        }
        
        internal static string CMD_FAST_SCAN_SUPERTIP {
            get {
                return ResourceManager.GetString("CMD_FAST_SCAN_SUPERTIP", resourceCulture);
            }
        }
        
        internal static string CMD_FAST_SCAN_DESCRIPTION {
            get {
                return ResourceManager.GetString("CMD_FAST_SCAN_DESCRIPTION", resourceCulture);
            }
        }
        
        internal static string CMD_SCAN_WITH_PREVIEW {
            get {
                return ResourceManager.GetString("CMD_SCAN_WITH_PREVIEW", resourceCulture);
            }
        }
        
        internal static string CMD_SCAN_WITH_PREVIEW_SCREENTIP {
            get {
                return ResourceManager.GetString("CMD_SCAN_WITH_PREVIEW_SCREENTIP", resourceCulture);
            }
        }
        
        internal static string CMD_SCAN_WITH_PREVIEW_SUPERTIP {
            get {
                return ResourceManager.GetString("CMD_SCAN_WITH_PREVIEW_SUPERTIP", resourceCulture);
            }
        }
        
        internal static string CMD_SCAN_WITH_PREVIEW_DESCRIPTION {
            get {
                return ResourceManager.GetString("CMD_SCAN_WITH_PREVIEW_DESCRIPTION", resourceCulture);
            }
        }
        
        internal static string TEXT_CONTROL_PROFILE {
            get {
                return ResourceManager.GetString("TEXT_CONTROL_PROFILE", resourceCulture);
            }
        }
        
        internal static string TEXT_CONTROL_PROFILE_SCREENTIP {
            get {
                return ResourceManager.GetString("TEXT_CONTROL_PROFILE_SCREENTIP", resourceCulture);
            }
        }
        
        internal static string TEXT_CONTROL_PROFILE_SUPERTIP {
            get {
                return ResourceManager.GetString("TEXT_CONTROL_PROFILE_SUPERTIP", resourceCulture);
            }
        }
        
        internal static string PROFILE_LABEL_BW {
            get {
                return ResourceManager.GetString("PROFILE_LABEL_BW", resourceCulture);
            }
        }
        
        internal static string PROFILE_LABEL_BW_SCREENTIP {
            get {
                return ResourceManager.GetString("PROFILE_LABEL_BW_SCREENTIP", resourceCulture);
            }
        }
        
        internal static string PROFILE_LABEL_BW_SUPERTIP {
            get {
                return ResourceManager.GetString("PROFILE_LABEL_BW_SUPERTIP", resourceCulture);
            }
        }
        
        internal static string PROFILE_LABEL_CBW {
            get {
                return ResourceManager.GetString("PROFILE_LABEL_CBW", resourceCulture);
            }
        }
        
        internal static string PROFILE_LABEL_CBW_SCREENTIP {
            get {
                return ResourceManager.GetString("PROFILE_LABEL_CBW_SCREENTIP", resourceCulture);
            }
        }
        
        internal static string PROFILE_LABEL_CBW_SUPERTIP {
            get {
                return ResourceManager.GetString("PROFILE_LABEL_CBW_SUPERTIP", resourceCulture);
            }
        }
        
        internal static string PROFILE_LABEL_CO {
            get {
                return ResourceManager.GetString("PROFILE_LABEL_CO", resourceCulture);
            }
        }
        
        internal static string PROFILE_LABEL_CO_SCREENTIP {
            get {
                return ResourceManager.GetString("PROFILE_LABEL_CO_SCREENTIP", resourceCulture);
            }
        }
        
        internal static string PROFILE_LABEL_CO_SUPERTIP {
            get {
                return ResourceManager.GetString("PROFILE_LABEL_CO_SUPERTIP", resourceCulture);
            }
        }
        
        internal static string ADDIN_ERROR_CAPTION {
            get {
                return ResourceManager.GetString("ADDIN_ERROR_CAPTION", resourceCulture);
            }
        }
        
        internal static string ADDIN_ERROR_DETAIL {
            get {
                return ResourceManager.GetString("ADDIN_ERROR_DETAIL", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap fastscan32 {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("fastscan32", resourceCulture)));
            }
        }
        
        internal static System.Drawing.Bitmap scanwithpreview32 {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("scanwithpreview32", resourceCulture)));
            }
        }
        
        internal static System.Drawing.Bitmap Profile_BW {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("Profile_BW", resourceCulture)));
            }
        }
        
        internal static System.Drawing.Bitmap Profile_Mix {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("Profile_Mix", resourceCulture)));
            }
        }
        
        internal static System.Drawing.Bitmap Profile_Color {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("Profile_Color", resourceCulture)));
            }
        }
    }
}
