/*
 * Holds shared static colors: white, a pale yellow (255, 255, 225) and maroon.
 */
using System.Windows.Forms;

namespace CalmeVik.GBMMS.Common
{
    public class GBMMSColor
    {
        public static System.Drawing.Color White = System.Drawing.Color.White;
        public static System.Drawing.Color Info = System.Drawing.Color.FromArgb(255, 255, 225);
        public static System.Drawing.Color Maroon = System.Drawing.Color.Maroon; ////栗色

        public GBMMSColor()
        {
        }
    }
}
