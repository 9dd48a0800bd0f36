namespace CalmeVik.GBMMS.Windows.CheckStorage.Properties {
    using System.Drawing;

    /// <summary>
    /// 资源:图片已缺失,取到的为空(空白占位)
    /// </summary>
    internal class Resources {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("CalmeVik.GBMMS.Windows.CheckStorage.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static Bitmap _06238 {
            get {
                return ((Bitmap)(ResourceManager.GetObject("_06238")));
            }
        }

        internal static Bitmap back {
            get {
                return ((Bitmap)(ResourceManager.GetObject("back")));
            }
        }

        internal static Bitmap Find {
            get {
                return ((Bitmap)(ResourceManager.GetObject("Find")));
            }
        }

        internal static Bitmap excel {
            get {
                return ((Bitmap)(ResourceManager.GetObject("excel")));
            }
        }
    }
}
