namespace CalmeVik.GBMMS.Windows.OutStorage.Properties {
    using System.Drawing;

    /// <summary>
    /// 资源:图片已缺失,取到的为空(空白占位)
    /// </summary>
    internal class Resources {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("CalmeVik.GBMMS.Windows.OutStorage.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static Bitmap Find {
            get {
                return ((Bitmap)(ResourceManager.GetObject("Find")));
            }
        }

        internal static Bitmap _09570 {
            get {
                return ((Bitmap)(ResourceManager.GetObject("_09570")));
            }
        }

        internal static Bitmap OutDatabase {
            get {
                return ((Bitmap)(ResourceManager.GetObject("OutDatabase")));
            }
        }
    }
}
