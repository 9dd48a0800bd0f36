namespace CalmeVik.GBMMS.Windows.EnterStorage {

    /// <summary>
    /// 权限代码(与 Permission 表的 Code 相同)
    /// </summary>
    internal class PermissionConst {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("CalmeVik.GBMMS.Windows.EnterStorage.PermissionConst", typeof(PermissionConst).Assembly);
                }
                return resourceMan;
            }
        }

        internal static string InStorage_Add {
            get {
                return ResourceManager.GetString("InStorage_Add");
            }
        }

        internal static string InStorage_Edit {
            get {
                return ResourceManager.GetString("InStorage_Edit");
            }
        }

        internal static string InStorage_Delete {
            get {
                return ResourceManager.GetString("InStorage_Delete");
            }
        }

        internal static string InStorage_Excel {
            get {
                return ResourceManager.GetString("InStorage_Excel");
            }
        }

        internal static string InStorage_Load {
            get {
                return ResourceManager.GetString("InStorage_Load");
            }
        }

        internal static string InStorage_Item {
            get {
                return ResourceManager.GetString("InStorage_Item");
            }
        }

        internal static string InStorage_Find {
            get {
                return ResourceManager.GetString("InStorage_Find");
            }
        }

        internal static string InStorage_CreateDB {
            get {
                return ResourceManager.GetString("InStorage_CreateDB");
            }
        }

        internal static string InStorage_Order {
            get {
                return ResourceManager.GetString("InStorage_Order");
            }
        }

        internal static string InStorage_Report {
            get {
                return ResourceManager.GetString("InStorage_Report");
            }
        }

        internal static string InStorage_EditOrder {
            get {
                return ResourceManager.GetString("InStorage_EditOrder");
            }
        }
    }
}
