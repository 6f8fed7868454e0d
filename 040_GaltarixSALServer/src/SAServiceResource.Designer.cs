namespace Galtarix.SAL.Server {
    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    internal class SAServiceResource {
        
        private static System.Resources.ResourceManager resourceMan;
        
        private static System.Globalization.CultureInfo resourceCulture;
        
        internal SAServiceResource() {
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    System.Resources.ResourceManager temp = new System.Resources.ResourceManager("Galtarix.SAL.Server.SAServiceResource", typeof(SAServiceResource).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static string ERR_CouldNotStartService {
            get {
                return ResourceManager.GetString("ERR_CouldNotStartService", resourceCulture);
            }
        }
        
        internal static string ERR_CouldNotStopService {
            get {
                return ResourceManager.GetString("ERR_CouldNotStopService", resourceCulture);
            }
        }
        
        internal static string ERR_InitServiceWarning {
            get {
                return ResourceManager.GetString("ERR_InitServiceWarning", resourceCulture);
            }
        }
        
        internal static string ERR_Regasm {
            get {
                return ResourceManager.GetString("ERR_Regasm", resourceCulture);
            }
        }
        
        internal static string ServiceDesc {
            get {
                return ResourceManager.GetString("ServiceDesc", resourceCulture);
            }
        }
        
        internal static string ServiceDisplayName {
            get {
                return ResourceManager.GetString("ServiceDisplayName", resourceCulture);
            }
        }
        
        internal static string ServiceStarted {
            get {
                return ResourceManager.GetString("ServiceStarted", resourceCulture);
            }
        }
        
        internal static string ServiceStopped {
            get {
                return ResourceManager.GetString("ServiceStopped", resourceCulture);
            }
        }
    }
}
