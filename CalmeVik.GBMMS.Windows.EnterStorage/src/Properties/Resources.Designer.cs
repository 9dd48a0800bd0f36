namespace CalmeVik.GBMMS.Windows.EnterStorage.Properties {
    using System.Drawing;

    /// <summary>
    /// 资源:图片已缺失,取到的为空(空白占位)
    /// </summary>
    internal class Resources {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("CalmeVik.GBMMS.Windows.EnterStorage.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static Bitmap Delete1 {
            get {
                return ((Bitmap)(ResourceManager.GetObject("Delete1")));
            }
        }

        internal static Bitmap FORMATDO {
            get {
                return ((Bitmap)(ResourceManager.GetObject("FORMATDO")));
            }
        }

        internal static Bitmap FORMATED {
            get {
                return ((Bitmap)(ResourceManager.GetObject("FORMATED")));
            }
        }
    }
}
