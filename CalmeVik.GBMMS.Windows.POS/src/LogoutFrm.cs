// Missing from the first commit: the login of the next cashier at a shift handover
// (SellMedicine.tmnuUserLogout_Click). It is the program's login dialog, whose OK logs the new
// user in (UserLogin).
namespace CalmeVik.GBMMS.Windows.POS
{
    public class LogoutFrm : CalmeVik.GBMMS.Windows.Login.LoginFrm
    {
    }
}
