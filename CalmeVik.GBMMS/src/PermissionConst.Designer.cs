namespace CalmeVik.GBMMS {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class PermissionConst {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal PermissionConst() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("CalmeVik.GBMMS.PermissionConst", typeof(PermissionConst).Assembly);
                    resourceMan = temp;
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
        
        internal static string SysManage {
            get {
                return ResourceManager.GetString("SysManage", resourceCulture);
            }
        }
        
        internal static string SysManage_Init {
            get {
                return ResourceManager.GetString("SysManage_Init", resourceCulture);
            }
        }
        
        internal static string SysManage_Optimize {
            get {
                return ResourceManager.GetString("SysManage_Optimize", resourceCulture);
            }
        }
        
        internal static string SysManage_Adjust {
            get {
                return ResourceManager.GetString("SysManage_Adjust", resourceCulture);
            }
        }
        
        internal static string SysManage_BackUp {
            get {
                return ResourceManager.GetString("SysManage_BackUp", resourceCulture);
            }
        }
        
        internal static string SysManage_Restore {
            get {
                return ResourceManager.GetString("SysManage_Restore", resourceCulture);
            }
        }
        
        internal static string Report {
            get {
                return ResourceManager.GetString("Report", resourceCulture);
            }
        }
        
        internal static string Report_View {
            get {
                return ResourceManager.GetString("Report_View", resourceCulture);
            }
        }
        
        internal static string Report_Common {
            get {
                return ResourceManager.GetString("Report_Common", resourceCulture);
            }
        }
        
        internal static string Report_GSP {
            get {
                return ResourceManager.GetString("Report_GSP", resourceCulture);
            }
        }
    }
}
