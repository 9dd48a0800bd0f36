namespace CalmeVik.GBMMS.Windows.InPlan {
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
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("CalmeVik.GBMMS.Windows.InPlan.PermissionConst", typeof(PermissionConst).Assembly);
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
        internal static string InterPlan_Add {
            get {
                return ResourceManager.GetString("InterPlan_Add", resourceCulture);
            }
        }
        
        internal static string InterPlan_Edit {
            get {
                return ResourceManager.GetString("InterPlan_Edit", resourceCulture);
            }
        }
        
        internal static string InterPlan_Delete {
            get {
                return ResourceManager.GetString("InterPlan_Delete", resourceCulture);
            }
        }
        
        internal static string InterPlan_Sys {
            get {
                return ResourceManager.GetString("InterPlan_Sys", resourceCulture);
            }
        }
        
        internal static string InterPlan_Report {
            get {
                return ResourceManager.GetString("InterPlan_Report", resourceCulture);
            }
        }
        
        internal static string InterPlan_Excel {
            get {
                return ResourceManager.GetString("InterPlan_Excel", resourceCulture);
            }
        }
        
        internal static string InterPlan_Find {
            get {
                return ResourceManager.GetString("InterPlan_Find", resourceCulture);
            }
        }
        
        internal static string InterPlan_InPrice {
            get {
                return ResourceManager.GetString("InterPlan_InPrice", resourceCulture);
            }
        }
        
        internal static string InterPlan_Supply {
            get {
                return ResourceManager.GetString("InterPlan_Supply", resourceCulture);
            }
        }
        
    }
}
