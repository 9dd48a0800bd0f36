namespace CalmeVik.GBMMS.Windows.Member {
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
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("CalmeVik.GBMMS.Windows.Member.PermissionConst", typeof(PermissionConst).Assembly);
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
        internal static string Member_Delete {
            get {
                return ResourceManager.GetString("Member_Delete", resourceCulture);
            }
        }
        
        internal static string Member_Edit {
            get {
                return ResourceManager.GetString("Member_Edit", resourceCulture);
            }
        }
        
        internal static string Member_Effective {
            get {
                return ResourceManager.GetString("Member_Effective", resourceCulture);
            }
        }
        
        internal static string Member_Fill {
            get {
                return ResourceManager.GetString("Member_Fill", resourceCulture);
            }
        }
        
        internal static string Member_Login {
            get {
                return ResourceManager.GetString("Member_Login", resourceCulture);
            }
        }
        
        internal static string Member_Logout {
            get {
                return ResourceManager.GetString("Member_Logout", resourceCulture);
            }
        }
        
        internal static string Member_Lost {
            get {
                return ResourceManager.GetString("Member_Lost", resourceCulture);
            }
        }
        
        internal static string Member_ReturnMoney {
            get {
                return ResourceManager.GetString("Member_ReturnMoney", resourceCulture);
            }
        }
        
        internal static string Member_ToExcel {
            get {
                return ResourceManager.GetString("Member_ToExcel", resourceCulture);
            }
        }
        
        internal static string Member_View {
            get {
                return ResourceManager.GetString("Member_View", resourceCulture);
            }
        }
    }
}
