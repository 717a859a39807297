/*
 * Exercises the change-password dialog end to end. Each call to ChangePassword starts its own
 * server fixture and UI driver and logs in over OAuth. It registers Answer to fill in the
 * ChangePasswordForm when it appears, runs Login.ChangePassword, and returns the one message the
 * driver captured. The tests tell success from a wrong old password only by that message text.
 */
using System.Windows.Forms;
using LorlaTra.Models;
using LorlaTra.Services;
using Xunit;

namespace PowerExcel.Tests.AddIn
{
    public class ChangePasswordTests
    {
        /// <summary>
        /// Find searches child containers too and the first match is used; a missing control name
        /// gives an empty array, so the [0] index throws. OK is pressed last, after all three boxes
        /// hold their values.
        /// </summary>
        static void Answer(Form form, string oldPassword, string newPassword, string verifyPassword)
        {
            form.Controls.Find("oldPasswordTextBox", true)[0].Text = oldPassword;
            form.Controls.Find("newPasswordTextBox", true)[0].Text = newPassword;
            form.Controls.Find("verifyPasswordTextBox", true)[0].Text = verifyPassword;
            UiDriver.Press((Button)form.Controls.Find("okButton", true)[0]);
        }

        static string ChangePassword(string oldPassword, string newPassword, string verifyPassword)
        {
            using (var server = TorvevexServerFixture.Start())
            using (var ui = new UiDriver())
            {
                var services = new TorvevexServices(server.Url);
                services.LoginOAuth(null, "Demo", "bob", "bob123", "password", "PowerExcel");
                // The handler has to be registered before Login.ChangePassword runs, because that
                // call is what brings up the form.
                ui.When<ChangePasswordForm>(f => Answer(f, oldPassword, newPassword, verifyPassword));

                Login.ChangePassword(new Connection(null, "Demo", server.Url, "Demo", false), services, "PowerExcel");
                // Assert.Single fails unless exactly one message was shown, so an extra error
                // message would also fail the test.
                return Assert.Single(ui.Messages);
            }
        }

        [Fact]
        public void TheNewPasswordIsSetAndTheUserIsToldSo()
        {
            Assert.Equal("Change Password: Your password has been changed.", ChangePassword("bob123", "new1", "new1"));
        }

        [Fact]
        public void AWrongOldPasswordIsReportedAsSuch()
        {
            Assert.Equal("Change Password: The old password is not correct.", ChangePassword("wrong", "new1", "new1"));
        }
    }
}
