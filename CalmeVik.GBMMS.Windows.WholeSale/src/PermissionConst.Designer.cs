namespace CalmeVik.GBMMS.Windows.WholeSale {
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
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("CalmeVik.GBMMS.Windows.WholeSale.PermissionConst", typeof(PermissionConst).Assembly);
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
        
        internal static string SaleOut_Return {
            get {
                return ResourceManager.GetString("SaleOut_Return", resourceCulture);
            }
        }
        
        internal static string Sale_Discount {
            get {
                return ResourceManager.GetString("Sale_Discount", resourceCulture);
            }
        }
        
        internal static string Sale_EditFraction {
            get {
                return ResourceManager.GetString("Sale_EditFraction", resourceCulture);
            }
        }
        
        internal static string Sale_EditPrice {
            get {
                return ResourceManager.GetString("Sale_EditPrice", resourceCulture);
            }
        }
        
        internal static string Sale_Find {
            get {
                return ResourceManager.GetString("Sale_Find", resourceCulture);
            }
        }
        
        internal static string Sale_Scarps {
            get {
                return ResourceManager.GetString("Sale_Scarps", resourceCulture);
            }
        }
    }
}
