/*
 * Checks the services client's login calls against a test server that each test starts and
 * disposes. An OAuth login with the right password gives a non-null token that later calls use,
 * while a wrong password gives null and leaves no login for the database. A Windows login acts as
 * the database's Windows user. A password change is refused before a login, then checks the old
 * password and that the two new ones match before the new password replaces the old one.
 */
using System.Runtime.Caching;
using LorlaTra.Models;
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
                // LoginOAuth returns null on failure, so a non-null result means success;
                // GetCurrentUser then shows the login is kept for the database "Demo".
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
                // A refused login must not leave a partial login behind; IsAuthenticated and
                // GetCurrentUser both check this.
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
                // LoginWindows reports success as the string "true", not as a bool.
                Assert.Equal("true", services.LoginWindows(null, "Demo", "PowerExcel"));
                Assert.Equal("alice", services.GetCurrentUser("Demo").UserName);
            }
        }

        [Fact]
        public void PasswordChangeChecksTheOldAndTheTwoNewPasswords()
        {
            using (var server = TorvevexServerFixture.Start())
            {
                var services = new TorvevexServices(server.Url);
                // Before any login the change is refused as not connected, even with the right old
                // password.
                Assert.Equal((int)ChangePasswordResponse.PASSWORDERRORS.NOTCONNECTED, services.ChangePassword("Demo", "bob123", "x", "x").Code);
                services.LoginOAuth(null, "Demo", "bob", "bob123", "password", "PowerExcel");

                Assert.Equal((int)ChangePasswordResponse.PASSWORDERRORS.AUTHENTICATIONFAILED, services.ChangePassword("Demo", "wrong", "new1", "new1").Code);
                // The right old password with two different new passwords is refused as an invalid
                // password.
                Assert.Equal((int)ChangePasswordResponse.PASSWORDERRORS.INVALIDPASSWORD, services.ChangePassword("Demo", "bob123", "new1", "new2").Code);
                // A new password with a non-ASCII letter is accepted.
                Assert.Equal((int)ChangePasswordResponse.PASSWORDERRORS.SUCCESS, services.ChangePassword("Demo", "bob123", "grün1", "grün1").Code);

                // Removing the "_logins" entry from the process-wide default MemoryCache before
                // logging in again makes the two logins below show how the server answers the old
                // password and the new one.
                MemoryCache.Default.Remove("_logins");
                Assert.Null(services.LoginOAuth(null, "Demo", "bob", "bob123", "password", "PowerExcel"));
                Assert.NotNull(services.LoginOAuth(null, "Demo", "bob", "grün1", "password", "PowerExcel"));
            }
        }
    }
}
