/*
 * Checks ConfigurationSettings against the config file in a temporary home. It covers the defaults
 * written on first use, connections matched by name whatever their case, and a single move of the
 * older machine-wide configuration into the per-user one. Each test reads the settings back
 * through a new instance as well as through the first.
 */
using System.IO;
using LorlaTra.Models;
using Xunit;

namespace PowerExcel.Tests.Libraries
{
    [Collection("Environment")]
    public class ConfigurationSettingsTests
    {
        [Fact]
        public void ASavedConnectionIsReadBackByANewInstanceWhateverTheCase()
        {
            using (var home = new TempHome())
            {
                var settings = new ConfigurationSettings();
                Assert.True(File.Exists(home.ConfigFile));
                // A new configuration starts with a cache expiry of 24.
                Assert.Equal(24, settings.Configuration.CacheExpiry);

                settings.upsertUserConnection(new Connection { Name = "Demo", Url = "http://127.0.0.1:1/api", Database = "Sales" });
                // "DEMO" replaces "Demo" instead of adding a second entry, so one connection
                // remains, with the later URL.
                settings.upsertUserConnection(new Connection { Name = "DEMO", Url = "http://127.0.0.1:2/api", Database = "Sales" });
                settings.SaveConfigurationSettings();

                var reread = new ConfigurationSettings();
                Assert.Single(reread.Configuration.Connections);
                // Lookup by name ignores case as well, and an unknown name gives null.
                Assert.Equal("http://127.0.0.1:2/api", reread.GetConnectionByName("demo").Url);
                Assert.Null(reread.GetConnectionByName("other"));
            }
        }

        [Fact]
        public void TheOldTorvevex4XLConfigurationMigratesOnce()
        {
            using (var home = new TempHome())
            {
                string oldFile = System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData) + "\\Torvevex\\Torvevex4XL.cfg";
                File.WriteAllText(oldFile,
                    "<Configuration><UserConnections><UserConnection><Username>ann</Username><Connections>" +
                    "<Connection><Name>Legacy</Name><Url>http://127.0.0.1:3/api</Url><Database>Sales</Database></Connection>" +
                    "</Connections></UserConnection></UserConnections><CacheExpiry>12</CacheExpiry></Configuration>");
                try
                {
                    // the first start for this user: the per-user data folder does not exist yet
                    Directory.Delete(Path.Combine(home.Folder, ".local"), true);
                    var settings = new ConfigurationSettings();

                    Assert.Equal(12, settings.Configuration.CacheExpiry);
                    Assert.Equal("Sales", settings.GetConnectionByName("legacy").Database);
                    // The old file is gone after the first read, yet a second instance still finds
                    // Legacy, so the migrated settings persist and are not migrated again.
                    Assert.False(File.Exists(oldFile));
                    Assert.Equal("Sales", new ConfigurationSettings().GetConnectionByName("Legacy").Database);
                }
                finally
                {
                    // Common application data lies outside the temporary home, so the old file is
                    // removed here even when an assertion fails.
                    File.Delete(oldFile);
                }
            }
        }
    }
}
