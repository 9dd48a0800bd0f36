namespace CalmeVik.GBMMS.Windows.Login.Properties {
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
                    resourceMan = new global::System.Resources.ResourceManager("CalmeVik.GBMMS.Windows.Login.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static Bitmap Delete1 {
            get {
                return ((Bitmap)(ResourceManager.GetObject("Delete1")));
            }
        }
    }
}
