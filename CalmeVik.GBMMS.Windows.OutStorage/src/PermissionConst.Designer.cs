namespace CalmeVik.GBMMS.Windows.OutStorage {

    /// <summary>
    /// 权限代码(与 Permission 表的 Code 相同)
    /// </summary>
    internal class PermissionConst {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("CalmeVik.GBMMS.Windows.OutStorage.PermissionConst", typeof(PermissionConst).Assembly);
                }
                return resourceMan;
            }
        }

        internal static string OutStorage_Out {
            get {
                return ResourceManager.GetString("OutStorage_Out");
            }
        }

        internal static string OutStorage_Find {
            get {
                return ResourceManager.GetString("OutStorage_Find");
            }
        }

        internal static string OutStorage_InPrice {
            get {
                return ResourceManager.GetString("OutStorage_InPrice");
            }
        }
    }
}
