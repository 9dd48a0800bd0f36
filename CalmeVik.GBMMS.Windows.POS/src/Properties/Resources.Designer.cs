namespace CalmeVik.GBMMS.Windows.POS.Properties {
    using System.Drawing;

    /// <summary>
    /// Images of the retail front desk: the art is lost, so each comes back null (a blank placeholder).
    /// </summary>
    internal class Resources {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("CalmeVik.GBMMS.Windows.POS.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static Bitmap Settings { get { return ((Bitmap)(ResourceManager.GetObject("Settings"))); } }

        internal static Bitmap Sound { get { return ((Bitmap)(ResourceManager.GetObject("Sound"))); } }

        internal static Bitmap SplashClient { get { return ((Bitmap)(ResourceManager.GetObject("SplashClient"))); } }

        internal static Bitmap UnSound { get { return ((Bitmap)(ResourceManager.GetObject("UnSound"))); } }

        internal static Bitmap WorkOver { get { return ((Bitmap)(ResourceManager.GetObject("WorkOver"))); } }

        internal static Bitmap exit { get { return ((Bitmap)(ResourceManager.GetObject("exit"))); } }
    }
}
