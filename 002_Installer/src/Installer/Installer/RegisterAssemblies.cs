/*
 * After a deployment that is an initial install or a rollback, this records the install folder in
 * the current user's registry, registers the add-in assembly for COM under per-user class keys,
 * and adds an Excel OPEN option entry that points at the add-in. Execute runs these three steps in
 * that order. Each step catches its own exceptions and logs the outcome to the Application event
 * log, so a failure in one step does not stop the next.
 */
using Microsoft.Win32;
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using Microsoft.VisualStudio.Tools.Applications.Deployment;

namespace Installer
{
    public class RegisterAssemblies : IAddInPostDeploymentAction
    {
        /// <summary>
        /// Root-key handle values as the native registry API expects them; HKEY_CLASSES_ROOT is the
        /// one passed to RegOverridePredefKey below.
        /// </summary>
        public static UIntPtr HKEY_LOCAL_MACHINE = (UIntPtr)0x80000002;
        public static UIntPtr HKEY_CURRENT_USER = (UIntPtr)0x80000001;
        public static UIntPtr HKEY_CLASSES_ROOT = (UIntPtr)0x80000000;

        /// <summary>
        /// Remaps a predefined root key, for the calling process only, to another open key; passing
        /// IntPtr.Zero restores the default mapping.
        /// </summary>
        [DllImport("advapi32.dll", SetLastError = true)]
        private static extern long RegOverridePredefKey(UIntPtr hkey, IntPtr hnewKey);

        /// <summary>
        /// Called by the deployment runtime after the add-in is deployed; any status other than
        /// InitialInstall or Rollback leaves the registry untouched.
        /// </summary>
        public void Execute(AddInPostDeploymentActionArgs args)
        {
            string sourcePath = args.AddInPath;
            AddInInstallationStatus status = args.InstallationStatus;

            if ((status == AddInInstallationStatus.InitialInstall) || (status == AddInInstallationStatus.Rollback))
            {
                SetInstallationPath(sourcePath);

                RegisterAssembly(sourcePath);

                InstallExcelComAddin(sourcePath);
            }
        }

        /// <summary>
        /// Stores the folder as value Path under HKCU Software\PowerExcel, opening the key writable
        /// or creating it when absent; an existing Path is overwritten.
        /// </summary>
        private void SetInstallationPath(string sourcePath)
        {
            try
            {
                RegistryKey baseKey = Registry.CurrentUser;
                RegistryKey applicationKey = baseKey.OpenSubKey(@"Software\PowerExcel", true);
                if (applicationKey == null)
                {
                    applicationKey = baseKey.CreateSubKey(@"Software\PowerExcel");
                }

                // Guards against a null key so the failure is logged instead of throwing.
                if (applicationKey != null)
                {
                    applicationKey.SetValue("Path", sourcePath);
                    applicationKey.Close();

                    LogInstallEvent("Successfully added path to PowerExcel Install directory.", EventLogEntryType.Information);
                }
                else
                {
                    LogInstallEvent("Failed adding path to PowerExcel Install directory: ", EventLogEntryType.Error);
                }
            }
            catch (Exception ex)
            {
                LogInstallEvent("Failed adding path to PowerExcel Install directory: " + ex.Message, EventLogEntryType.Error);
            }
        }

        /// <summary>
        /// Uses "Application" as both log and source; the using block releases the log after each
        /// entry.
        /// </summary>
        private void LogInstallEvent(string message, EventLogEntryType type)
        {
            using (EventLog eventLog = new EventLog("Application"))
            {
                eventLog.Source = "Application";
                eventLog.WriteEntry(message, type);
            }
        }

        private void RegisterAssembly(string sourcePath)
        {
            // The name is appended with its own backslash, so sourcePath is expected without a
            // trailing separator: "C:\AddIn" gives "C:\AddIn\PowerExcel.dll".
            string assemblyFullPath = sourcePath + "\\PowerExcel.dll";
            try
            {
                Assembly powerExcelAssembly = Assembly.LoadFile(assemblyFullPath);

                //Because we install per user and not machine, we need to override the HKEY_CLASSES_ROOT Registry to point to the HKCU
                var baseKey = Registry.CurrentUser.OpenSubKey(@"Software\Classes", true);
                // While this override is active, writes this process makes to the classes root
                // land in the current user's Software\Classes key.
                RegOverridePredefKey(HKEY_CLASSES_ROOT, baseKey.Handle.DangerousGetHandle());
                baseKey.Close();

                //now we can register the com object
                RegistrationServices regAsm = new RegistrationServices();
                // The finally restores the default mapping even if registration throws, so later
                // registry access in this process sees the real classes root.
                try
                {
                    // SetCodeBase records the loaded file's path as the assembly's code base in
                    // the COM registration.
                    regAsm.RegisterAssembly(powerExcelAssembly, AssemblyRegistrationFlags.SetCodeBase);
                }
                finally
                {
                    //then HKEY_CLASSES_ROOT maps to its own keys again
                    RegOverridePredefKey(HKEY_CLASSES_ROOT, IntPtr.Zero);
                }

                LogInstallEvent("Successfully Registered the PowerExcel.dll for access from Excel.", EventLogEntryType.Information);
            }
            catch (Exception ex)
            {
                LogInstallEvent("Failed to register PowerExcel.dll assembly: " + ex.Message, EventLogEntryType.Error);
            }
        }

        private void InstallExcelComAddin(string sourcePath)
        {
            try
            {
                //find the first good slot to put the com addin.
                RegistryKey baseKey = Registry.CurrentUser;
                RegistryKey excelAddinsKey = baseKey.OpenSubKey(@"Software\Microsoft\Office\16.0\Excel\Options", true); //do not create the key if it doesn't exist, Excel must not be installed

                if (excelAddinsKey != null)
                {
                    // Scans OPEN, OPEN1, OPEN2 and so on until it finds a missing value or one
                    // already naming the add-in. For example, with OPEN and OPEN1 held by other
                    // entries, keyName ends as OPEN2, lNum is 3, and OPEN2 is written.
                    int lNum = 1;
                    bool locatedSlot = false;
                    string baseName = "OPEN";
                    string keyName = baseName;

                    while (!locatedSlot)
                    {
                        string curValue = (string)excelAddinsKey.GetValue(keyName);

                        if (curValue == null)
                        {
                            break;
                        }
                        else if (curValue.Contains("PowerExcel.ExcelFunctions"))
                        {
                            locatedSlot = true;
                        }
                        else
                        {
                            keyName = baseName + lNum;
                            lNum++;
                        }
                    }

                    // When the add-in is already listed, nothing is written, so repeat installs do
                    // not add a second entry.
                    if (!locatedSlot)
                    {
                        excelAddinsKey.SetValue(keyName, @"/A ""PowerExcel.ExcelFunctions""");
                    }
                    excelAddinsKey.Close();

                    // keyName holds either the newly written slot or the existing one that already
                    // held the add-in.
                    LogInstallEvent("Successfully added com add-in for the PowerExcel.dll. as " + keyName, System.Diagnostics.EventLogEntryType.Information);
                }
            }
            catch (Exception ex)
            {
                LogInstallEvent("Failed to add com add-in for the PowerExcel.dll: " + ex.Message, System.Diagnostics.EventLogEntryType.Error);
            }
        }
    }
}
