using System;
using System.IO;
using Microsoft.VisualStudio.Tools.Applications.Deployment;

namespace InstallerExample
{
    // What the VSTO installer does after deploying PowerExcel: it runs the add-in's post-deployment action with
    // the folder it deployed to (here the build's output folder of PowerExcel.dll, given on the command line).
    class Program
    {
        static void Main(string[] args)
        {
            string addInPath = Path.GetFullPath(args[0]);
            new Installer.RegisterAssemblies().Execute(new AddInPostDeploymentActionArgs(addInPath, AddInInstallationStatus.InitialInstall));
            Console.WriteLine("Post-deployment action run for " + addInPath);
        }
    }
}
