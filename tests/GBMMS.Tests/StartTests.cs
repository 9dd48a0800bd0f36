using CalmeVik.GBMMS.Facade;
using Xunit;

namespace GBMMS.Tests
{
    public class StartTests
    {
        [Fact]
        public void SeededAdminLogsInWithItsPasswordOnly()
        {
            TestDb.Fresh();
            LoginFCD login = new LoginFCD();
            Bind admin = login.GetUserInfo()[0];
            Assert.Equal("Admin", admin.Name);
            Assert.True(login.IsLogin(int.Parse(admin.Code), "111111"));
            Assert.False(login.IsLogin(int.Parse(admin.Code), "111112"));
            Assert.False(login.IsLogin(int.Parse(admin.Code), ""));
        }
    }
}
