namespace CalmeVik.GBMMS.Windows.BaseCommon {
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
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("CalmeVik.GBMMS.Windows.BaseCommon.PermissionConst", typeof(PermissionConst).Assembly);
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
        internal static string BaseInfo_View {
            get {
                return ResourceManager.GetString("BaseInfo_View", resourceCulture);
            }
        }
        
        internal static string BaseInfo_Add {
            get {
                return ResourceManager.GetString("BaseInfo_Add", resourceCulture);
            }
        }
        
        internal static string BaseInfo_Edit {
            get {
                return ResourceManager.GetString("BaseInfo_Edit", resourceCulture);
            }
        }
        
        internal static string BaseInfo_Delete {
            get {
                return ResourceManager.GetString("BaseInfo_Delete", resourceCulture);
            }
        }
        
    }
}
