namespace CalmeVik.GBMMS.Windows.Report.Properties {
    using System.Drawing;

    /// <summary>
    /// 资源:图标已缺失,取到的为空(空白占位)
    /// </summary>
    internal class Resources {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("CalmeVik.GBMMS.Windows.Report.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static Icon Report_Bound {
            get {
                return ((Icon)(ResourceManager.GetObject("Report_Bound")));
            }
        }
    }
}
