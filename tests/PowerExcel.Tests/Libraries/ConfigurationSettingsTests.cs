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
                Assert.Equal(24, settings.Configuration.CacheExpiry);

                settings.upsertUserConnection(new Connection { Name = "Demo", Url = "http://127.0.0.1:1/api", Database = "Sales" });
                settings.upsertUserConnection(new Connection { Name = "DEMO", Url = "http://127.0.0.1:2/api", Database = "Sales" });
                settings.SaveConfigurationSettings();

                var reread = new ConfigurationSettings();
                Assert.Single(reread.Configuration.Connections);
                Assert.Equal("http://127.0.0.1:2/api", reread.GetConnectionByName("demo").Url);
                Assert.Null(reread.GetConnectionByName("other"));
            }
        }
    }
}
