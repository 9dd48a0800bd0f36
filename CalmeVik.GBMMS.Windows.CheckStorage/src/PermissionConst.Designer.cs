namespace CalmeVik.GBMMS.Windows.CheckStorage {

    /// <summary>
    /// 权限代码(与 Permission 表的 Code 相同)
    /// </summary>
    internal class PermissionConst {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("CalmeVik.GBMMS.Windows.CheckStorage.PermissionConst", typeof(PermissionConst).Assembly);
                }
                return resourceMan;
            }
        }

        internal static string CheckStorage_Check {
            get {
                return ResourceManager.GetString("CheckStorage_Check");
            }
        }

        internal static string CheckStorage_Report {
            get {
                return ResourceManager.GetString("CheckStorage_Report");
            }
        }

        internal static string CheckStorage_Excel {
            get {
                return ResourceManager.GetString("CheckStorage_Excel");
            }
        }

        internal static string CheckStorage_Find {
            get {
                return ResourceManager.GetString("CheckStorage_Find");
            }
        }
    }
}
