using LorlaTra.Services;
using Xunit;

namespace PowerExcel.Tests.Services
{
    public class LoginTests
    {
        [Fact]
        public void OAuthLoginGivesABearerTokenThatLaterCallsUse()
        {
            using (var server = TorvevexServerFixture.Start())
            {
                var services = new TorvevexServices(server.Url);
                Assert.NotNull(services.LoginOAuth(null, "Demo", "bob", "bob123", "password", "PowerExcel"));
                Assert.Equal("bob", services.GetCurrentUser("Demo").UserName);
            }
        }

        [Fact]
        public void WrongPasswordIsRefusedAndLeavesNoLogin()
        {
            using (var server = TorvevexServerFixture.Start())
            {
                var services = new TorvevexServices(server.Url);
                Assert.Null(services.LoginOAuth("Acme", "Demo", "bob", "wrong", "password", "PowerExcel"));
                Assert.False(services.IsAuthenticated("Demo"));
                Assert.Null(services.GetCurrentUser("Demo"));
            }
        }

        [Fact]
        public void WindowsLoginActsAsTheDatabasesWindowsUser()
        {
            using (var server = TorvevexServerFixture.Start())
            {
                var services = new TorvevexServices(server.Url);
                Assert.Equal("true", services.LoginWindows(null, "Demo", "PowerExcel"));
                Assert.Equal("alice", services.GetCurrentUser("Demo").UserName);
            }
        }
    }
}
