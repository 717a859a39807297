/*
 * Clicks the Help group's buttons and Edit Dimension without the base class's login, so the first
 * server call raises the login dialog. Each test then checks one outcome: the new password on the
 * server, the licensing refusal, the update and About messages, or a started editor process found
 * through /proc.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using global::Licensing;
using LorlaTra.Models;
using LorlaTra.Services;
using Microsoft.Win32;
using PowerExcel.Tests.Licensing;
using Xunit;

namespace PowerExcel.Tests.RibbonJobs
{
    /// <summary>The ribbon's group "Help" (Change Password, Change License, Software Updates, About) and Edit Dimension.</summary>
    [Collection("Environment")]
    public sealed class HelpJobsTests : RibbonTest
    {
        /// <summary>
        /// Passing logIn false leaves the connection unauthenticated, which is why Change Password
        /// is answered by LoginForm first.
        /// </summary>
        public HelpJobsTests() : base(logIn: false) { }

        [Fact]
        public void ChangePasswordLogsInThenChangesThePasswordOnTheServer()
        {
            using (var ui = new UiDriver())
            {
                ui.When<LoginForm>(f => UiDriver.LogIn(f, "bob", "bob123"));
                ui.When<ChangePasswordForm>(f =>
                {
                    Enter(f, "oldPasswordTextBox", "bob123");
                    Enter(f, "newPasswordTextBox", "bob456");
                    Enter(f, "verifyPasswordTextBox", "bob456");
                    Press(f);
                });
                Button("ChangePassword").PerformClick();

                Assert.Equal("Change Password: Your password has been changed.", ui.Messages.Single());
                // A new client logging in with the new password shows that the change reached the
                // server.
                Assert.NotNull(new TorvevexServices(server.Url).LoginOAuth("Acme", "Demo", "bob", "bob456", "password", "PowerExcel"));
            }
        }

        [Fact]
        public void ChangeLicenseShowsTheRefusalOfTheLicensingService()
        {
            using (LicensingServerFixture.Start())
            using (var ui = new UiDriver())
            {
                ui.When<RegistrationForm>(f =>
                {
                    f.nameTextBox.Text = "Ann Smith";
                    f.companyTextBox.Text = "Acme";
                    f.emailTextBox.Text = "ann@acme.example";
                    UiDriver.Press(f.okButton);
                });
                Button("License").PerformClick();

                // The registration is sent to the licensing service, and its refusal text is shown
                // in a single error message.
                Assert.StartsWith("PowerExcel Registration Error: ", ui.Messages.Single());
                Assert.Contains("LicenseClient refused", ui.Messages.Single());
            }
        }

        [Fact]
        public void SoftwareUpdatesAreNotOfferedWithoutTheLicenceFeature()
        {
            using (var ui = new UiDriver())
            {
                // No dialog needs answering: the licence lacks the update feature, so the handler
                // only shows a message.
                Button("CheckUpdate").PerformClick();

                Assert.Equal("PowerExcel Update: You are not currently set up to receive updates. Please contact Brightfield Systems if you are experiencing any problems or require an update.", ui.Messages.Single());
            }
        }

        [Fact]
        public void AboutShowsTheVersion()
        {
            using (var ui = new UiDriver())
            {
                string version = null;
                // The label is read inside the handler, while the form is still open.
                ui.When<PowerExcel.Dialogs.Other.About>(f => { version = Field<Label>(f, "versionLabel").Text; Press(f); });
                Button("About").PerformClick();

                Assert.Equal("Version " + typeof(ThisAddIn).Assembly.GetName().Version, version);
            }
        }

        [Fact]
        public void EditDimensionStartsTheEditorFromTheInstalledFolderOrSaysItCannot()
        {
            string folder = Path.GetDirectoryName(new Uri(typeof(ThisAddIn).Assembly.CodeBase).LocalPath);   // PowerExcel.dll, with the editor beside it
            // The button is hidden, yet its click handler still runs when invoked.
            Assert.False(Button("EditDimension").Visible);
            try
            {
                using (var ui = new UiDriver())
                {
                    // The Path value in the user's registry key points to the temporary home
                    // folder, which holds no editor, so the launch fails with a message.
                    Registry.CurrentUser.CreateSubKey(@"Software\PowerExcel").SetValue("Path", home.Folder);
                    Button("EditDimension").PerformClick();
                    Assert.StartsWith("Error: Could not launch the Olation Dimension Editor.", ui.Messages.Single());

                    Registry.CurrentUser.CreateSubKey(@"Software\PowerExcel").SetValue("Path", folder);
                    Button("EditDimension").PerformClick();
                    // Still one message: the launch from the installed folder raised none.
                    Assert.Single(ui.Messages);
                }
                int editor = 0;
                // Polls up to 100 times, 50 ms apart (about five seconds), scanning the numeric
                // folders of /proc for a process whose command line contains the editor's path. An
                // IOException means that process ended while being read, and it is skipped.
                for (int i = 0; i < 100 && editor == 0; i++, Thread.Sleep(50))
                    editor = Directory.GetDirectories("/proc").Select(d => Path.GetFileName(d)).Where(d => d.All(char.IsDigit))
                        .Where(d => { try { return File.ReadAllText("/proc/" + d + "/cmdline").Contains(Path.Combine(folder, "DimensionEditor.exe")); } catch (IOException) { return false; } })
                        .Select(int.Parse).FirstOrDefault();
                Assert.NotEqual(0, editor);
                // The editor is killed so it does not outlive the test.
                Process.GetProcessById(editor).Kill();
            }
            finally
            {
                // Passing false means no exception is thrown if the key is already gone.
                Registry.CurrentUser.DeleteSubKeyTree(@"Software\PowerExcel", false);
            }
        }
    }
}
