namespace CalmeVik.GBMMS.Properties {
    using System;
    using System.Drawing;

    /// <summary>
    /// 资源:图片已缺失,取到的为空;启动画面为空白占位图
    /// </summary>
    internal class Resources {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("CalmeVik.GBMMS.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static Bitmap GBMMS_Splash {
            get {
                return ((Bitmap)(ResourceManager.GetObject("GBMMS_Splash"))) ?? new Bitmap(506, 307);
            }
        }

        internal static Bitmap excel {
            get {
                return ((Bitmap)(ResourceManager.GetObject("excel")));
            }
        }

        internal static Bitmap refresh {
            get {
                return ((Bitmap)(ResourceManager.GetObject("refresh")));
            }
        }
    }
}
