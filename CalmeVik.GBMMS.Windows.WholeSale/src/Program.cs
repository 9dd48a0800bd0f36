// The wholesale front desk's entry point, which the first commit lacks: the shortest one, like
// the retail front desk's Program.
using System;
using System.Windows.Forms;

namespace CalmeVik.GBMMS.Windows.WholeSale
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new SplashFrm());
        }
    }
}
