/*
 * Checks that the installer's post-deployment action, on an initial install, records the add-in
 * folder as the Path value under the current user's PowerExcel registry key, with a temporary home
 * for the folder.
 */
using Installer;
using Microsoft.VisualStudio.Tools.Applications.Deployment;
using Microsoft.Win32;
using Xunit;

namespace PowerExcel.Tests.Editor
{
    [Collection("Environment")]
    public class InstallerTests
    {
        [Fact]
        public void AnInitialInstallRecordsTheAddInFolderWhereTheRibbonLooksForTheEditor()
        {
            using (var home = new TempHome())
            {
                string folder = System.IO.Path.Combine(home.Folder, "PowerExcel");
                try
                {
                    new RegisterAssemblies().Execute(new AddInPostDeploymentActionArgs(folder, AddInInstallationStatus.InitialInstall));

                    using (RegistryKey key = Registry.CurrentUser.OpenSubKey("SOFTWARE\\PowerExcel"))
                    {
                        Assert.Equal(folder, key.GetValue("Path"));
                    }
                }
                finally
                {
                    // This runs in finally so that a failed assertion leaves no key behind for
                    // later tests. Registry key names ignore case, so this removes the key opened
                    // above, and false means a missing key raises no error.
                    Registry.CurrentUser.DeleteSubKeyTree(@"Software\PowerExcel", false);
                }
            }
        }
    }
}
