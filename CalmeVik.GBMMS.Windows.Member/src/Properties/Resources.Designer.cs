namespace CalmeVik.GBMMS.Windows.Member.Properties {
    using System;
    using System.Drawing;

    /// <summary>
    /// 资源:图片已缺失,取到的为空
    /// </summary>
    internal class Resources {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("CalmeVik.GBMMS.Windows.Member.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static Bitmap _02586 {
            get {
                return ((Bitmap)(ResourceManager.GetObject("02586")));
            }
        }

        internal static Bitmap back {
            get {
                return ((Bitmap)(ResourceManager.GetObject("back")));
            }
        }

        internal static Bitmap Delete1 {
            get {
                return ((Bitmap)(ResourceManager.GetObject("Delete1")));
            }
        }

        internal static Bitmap FORMATED {
            get {
                return ((Bitmap)(ResourceManager.GetObject("FORMATED")));
            }
        }

        internal static Bitmap refresh {
            get {
                return ((Bitmap)(ResourceManager.GetObject("refresh")));
            }
        }
    }
}
