/*
 * Covers how Login.Connect reaches an authenticated session in three cases and fails in a fourth.
 * Each test starts its own server fixture and TorvevexServices. It then logs in first, relies on
 * Windows authentication, or registers a LoginForm handler through UiDriver. Finally it calls
 * Connect and checks the returned flag and the user the services report for the database. The
 * Connection's last constructor argument selects Windows authentication.
 */
using LorlaTra.Models;
using LorlaTra.Services;
using Xunit;

namespace PowerExcel.Tests.AddIn
{
    public class LoginConnectTests
    {
        [Fact]
        public void AnAuthenticatedDatabaseConnectsWithoutAsking()
        {
            using (var server = TorvevexServerFixture.Start())
            using (var ui = new UiDriver())
            {
                var services = new TorvevexServices(server.Url);
                services.LoginOAuth(null, "Demo", "bob", "bob123", "password", "PowerExcel");
                // Set only inside the LoginForm handler, so it stays false only if Connect never
                // showed the login form.
                bool asked = false;
                // The handler types a wrong password, so if the form did appear, the test would
                // fail on asked rather than pass by a fresh login.
                ui.When<LoginForm>(f => { asked = true; UiDriver.LogIn(f, "bob", "wrong"); });

                Assert.True(Login.Connect(new Connection(null, "Demo", server.Url, "Demo", false), services, "PowerExcel"));
                Assert.False(asked);
            }
        }

        [Fact]
        public void WindowsAuthenticationLogsInAsTheWindowsUser()
        {
            using (var server = TorvevexServerFixture.Start())
            {
                var services = new TorvevexServices(server.Url);

                // Windows authentication is on and no UiDriver is set up, so nothing here would
                // answer a login form.
                Assert.True(Login.Connect(new Connection("Acme", "Demo", server.Url, "Demo", true), services, "PowerExcel"));
                // Confirms the session belongs to the Windows identity the server reports, not to
                // a typed user name.
                Assert.Equal("alice", services.GetCurrentUser("Demo").UserName);
            }
        }

        [Fact]
        public void TheLoginDialogsUserAndPasswordLogIn()
        {
            using (var server = TorvevexServerFixture.Start())
            using (var ui = new UiDriver())
            {
                var services = new TorvevexServices(server.Url);
                // This connection does not use Windows authentication and nobody has logged in
                // yet, so Connect shows the login form and this handler answers it.
                ui.When<LoginForm>(f => UiDriver.LogIn(f, "bob", "bob123"));

                Assert.True(Login.Connect(new Connection("Acme", "Demo", server.Url, "Demo", false), services, "PowerExcel"));
                Assert.Equal("bob", services.GetCurrentUser("Demo").UserName);
            }
        }

        [Fact]
        public void ARefusedPasswordDoesNotConnect()
        {
            using (var server = TorvevexServerFixture.Start())
            using (var ui = new UiDriver())
            {
                var services = new TorvevexServices(server.Url);
                ui.When<LoginForm>(f => UiDriver.LogIn(f, "bob", "wrong"));

                // Connect reports failure and leaves the database unauthenticated, so a refused
                // login does not leave a partial session behind.
                Assert.False(Login.Connect(new Connection("Acme", "Demo", server.Url, "Demo", false), services, "PowerExcel"));
                Assert.False(services.IsAuthenticated("Demo"));
            }
        }
    }
}
