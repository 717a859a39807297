/*
 * Runs the connection group's ribbon handlers in the host. Without a licence, Connections and
 * Insert stop at the registration prompt, so the connection dialog is driven directly instead.
 * Options, Clear Cache and the server's member lists are then checked through freshly read
 * configuration and services.
 */
using System.Linq;
using System.Windows.Forms;
using LorlaTra.Models;
using LorlaTra.Services;
using PowerExcel.Dialogs.Connection;
using Xunit;

namespace PowerExcel.Tests.RibbonJobs
{
    /// <summary>The ribbon's group "PowerExcel Connection": Connections, Options, Clear Cache, Insert.</summary>
    [Collection("Environment")]
    public sealed class ConnectionJobsTests : RibbonTest
    {
        [Fact]
        public void ConnectionsAndInsertStopAtTheLicenceCheck()
        {
            sheet.Range["A1"].Select();
            using (var ui = new UiDriver())
            {
                // Two queued No answers, one for each registration prompt raised by the two
                // clicks.
                ui.Reply(DialogResult.No).Reply(DialogResult.No);
                Button("btnEdit").PerformClick();
                Button("btnInsert").PerformClick();

                Assert.Equal(2, ui.Messages.Count(m => m == "PowerExcel Registration: PowerExcel is not currently registered. Do you want to register now?"));
                // Insert, declined at the prompt, writes nothing into the selected cell.
                Assert.Null(sheet.Range["A1"].Value2);
            }
        }

        [Fact]
        public void ConnectionsAreAddedAndDeletedSavedAndTheSidebarsTold()
        {
            using (var ui = new UiDriver())
            {
                ui.When<ConnectionForm>(f =>
                {
                    // Deleting the one existing connection, Demo, before adding leaves the new
                    // connection as the single saved entry.
                    f.connectionListView.Items[0].Selected = true;
                    Press(f, "deleteButton");
                    Press(f, "addButton");
                    // Queued onto the form's message loop so the presses run while the dialog is
                    // up. The first press, with the new entry's URL still empty, is refused with a
                    // message and keeps the form open.
                    f.BeginInvoke((System.Action)(() =>
                    {
                        Press(f);   // the new connection has no URL yet
                        Enter(f, "nameTextBox", "Second");
                        Enter(f, "urlTextBox", server.Url);
                        Enter(f, "databaseComboBox", "Demo");
                        f.windowsAuthCheckBox.Checked = true;
                        Press(f);
                    }));
                });
                // past OnEditClick's licence check: the form on the configuration's connections, saved, the sidebars told
                var settings = new ConfigurationSettings();
                using (var form = new ConnectionForm(settings.Configuration.Connections))
                {
                    Assert.Equal(DialogResult.OK, form.ShowDialog());
                    settings.Configuration.Connections = form.Connections;
                    settings.SaveConfigurationSettings();
                    host.AddIn.UpdateConnections();
                }

                Assert.Equal("Connections: Each connection needs a URL and a name of its own.", ui.Messages.Single());
                // Read back through a new ConfigurationSettings, so the assertion checks what was
                // saved rather than the form's copy.
                Connection saved = new ConfigurationSettings().Configuration.Connections.Single();
                Assert.Equal("Second " + server.Url + " Demo True", string.Join(" ", saved.Name, saved.Url, saved.Database, saved.WindowsAuthentication));
                // After UpdateConnections, the task pane's database combo box lists the connection
                // names, now only Second.
                Assert.Equal(new[] { "Second" }, host.AddIn.OlationTaskPane.Control.Controls.Find("database_combobox", true).Cast<ComboBox>().Single().Items.Cast<string>());
            }
        }

        [Fact]
        public void OptionsSaveTheCacheExpiryAndCachingOff()
        {
            using (var ui = new UiDriver())
            {
                ui.When<ConnectionsOptionsForm>(f =>
                {
                    // 24 is the expiry the form shows for the freshly saved configuration.
                    Assert.Equal(24, f.cacheExpiryUpDown.Value);
                    f.cacheExpiryUpDown.Value = 48;
                    f.disableCachingCheckBox.Checked = true;
                    Press(f);
                });
                Button("btnConnectionsOptions").PerformClick();

                Configuration saved = new ConfigurationSettings().Configuration;
                Assert.Equal(48, saved.CacheExpiry);
                Assert.True(saved.DisableCaching);
            }
        }

        [Fact]
        public void ClearCacheFetchesWhatAnotherClientChangedOnTheServer()
        {
            ITorvevexServices services = host.AddIn.GetOlationServiceURL(server.Url);
            // The first call fills the add-in's cache with the four regions. A second client then
            // adds West on the server, but the cached services keep answering 4 until Clear Cache.
            Assert.Equal(4, services.GetMembers("Demo", "Region").Count);
            var other = new TorvevexServices(server.Url);
            other.LoginOAuth("Acme", "Demo", "alice", "alice123", "password", "DimensionEditor");
            Assert.True(other.AddMember("Demo", "Region", "West", null, null));
            Assert.Equal(4, services.GetMembers("Demo", "Region").Count);

            Button("ClearCache").PerformClick();

            Assert.Contains("West", services.GetMembers("Demo", "Region").Select(m => m.Name));
        }
    }
}
