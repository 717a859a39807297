/*
 * Logs a Connection in through ITorvevexServices and lets the user change the password once logged
 * in. Connect tries three routes in turn: an existing session, a Windows login, then a user name
 * and password dialog. ChangePassword calls Connect first, so a change is only sent on an
 * authenticated connection. It then turns the server's result code into a message box.
 */
using LorlaTra.Models;
using System.Windows.Forms;

namespace LorlaTra.Services
{
    /// <summary>
    /// Logs a connection in to its database, asking the user for what the server needs.
    /// </summary>
    public static class Login
    {
        public static bool Connect(Connection conn, ITorvevexServices services, string clientType)
        {
            // An already authenticated database returns true without showing any dialog.
            if (services.IsAuthenticated(conn.Database))
            {
                return true;
            }

            if (conn.WindowsAuthentication)
            {
                // No dialog is shown for Windows authentication, and a non-null login result is
                // the only sign of success.
                return services.LoginWindows(conn.Customer, conn.Database, clientType) != null;
            }

            using (var form = new LoginForm(conn))
            {
                // Cancelling or closing the dialog counts as a failed login, and no request is
                // sent.
                if (form.ShowDialog() != DialogResult.OK)
                {
                    return false;
                }

                // A non-null result again means success. The form's text is read before the using
                // block disposes the form.
                return services.LoginOAuth(conn.Customer, conn.Database, form.UserName, form.Password, "password", clientType) != null;
            }
        }

        public static void ChangePassword(Connection conn, ITorvevexServices services, string clientType)
        {
            if (!Connect(conn, services, clientType))
            {
                return;
            }

            using (var form = new ChangePasswordForm(conn))
            {
                if (form.ShowDialog() != DialogResult.OK)
                {
                    return;
                }

                // The form does not check that the new and repeated passwords match; it sends all
                // three values to the server.
                ChangePasswordResponse response = services.ChangePassword(conn.Database, form.OldPassword, form.NewPassword, form.VerifyPassword);

                string message;
                // The numeric code is cast to the enum, and any value not listed falls to the
                // default message.
                switch ((ChangePasswordResponse.PASSWORDERRORS)response.Code)
                {
                    case ChangePasswordResponse.PASSWORDERRORS.SUCCESS:
                        message = "Your password has been changed.";
                        break;
                    case ChangePasswordResponse.PASSWORDERRORS.WINDOWSAUTHCONNECTION:
                        message = "This connection uses Windows authentication. Change your password in Windows.";
                        break;
                    case ChangePasswordResponse.PASSWORDERRORS.NOTCONNECTED:
                        message = "You are not connected to " + conn.Database + ".";
                        break;
                    case ChangePasswordResponse.PASSWORDERRORS.INVALIDPASSWORD:
                        message = "The new password is not valid, or it does not match the verification.";
                        break;
                    case ChangePasswordResponse.PASSWORDERRORS.AUTHENTICATIONFAILED:
                        message = "The old password is not correct.";
                        break;
                    case ChangePasswordResponse.PASSWORDERRORS.BADUSER:
                        message = "The user is not known to the server.";
                        break;
                    default:
                        message = "The password could not be changed.";
                        break;
                }

                MessageBox.Show(message, "Change Password");
            }
        }
    }
}
