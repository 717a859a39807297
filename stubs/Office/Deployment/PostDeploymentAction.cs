// Stand-in for Microsoft.VisualStudio.Tools.Applications.Deployment (VSTO runtime): the post-deployment action
// interface the installer implements, and the arguments the VSTO installer passes it after deploying the add-in.
namespace Microsoft.VisualStudio.Tools.Applications.Deployment
{
    public enum AddInInstallationStatus { InitialInstall, Rollback }

    public class AddInPostDeploymentActionArgs
    {
        public AddInPostDeploymentActionArgs(string addInPath, AddInInstallationStatus installationStatus)
        {
            AddInPath = addInPath;
            InstallationStatus = installationStatus;
        }

        public string AddInPath { get; private set; }

        public AddInInstallationStatus InstallationStatus { get; private set; }
    }

    public interface IAddInPostDeploymentAction
    {
        void Execute(AddInPostDeploymentActionArgs args);
    }
}
