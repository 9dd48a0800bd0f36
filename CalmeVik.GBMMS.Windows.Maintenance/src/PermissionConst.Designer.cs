namespace CalmeVik.GBMMS.Windows.Maintenance {

    /// <summary>
    /// 权限代码(与 Permission 表的 Code 相同)
    /// </summary>
    internal class PermissionConst {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("CalmeVik.GBMMS.Windows.Maintenance.PermissionConst", typeof(PermissionConst).Assembly);
                }
                return resourceMan;
            }
        }

        internal static string Maintenance_View {
            get {
                return ResourceManager.GetString("Maintenance_View");
            }
        }

        internal static string Maintenance_Edit {
            get {
                return ResourceManager.GetString("Maintenance_Edit");
            }
        }

        internal static string Maintenance_Report {
            get {
                return ResourceManager.GetString("Maintenance_Report");
            }
        }

        internal static string Maintenance_ToExcel {
            get {
                return ResourceManager.GetString("Maintenance_ToExcel");
            }
        }
    }
}
