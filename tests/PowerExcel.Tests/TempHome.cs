/*
 * Points the process's HOME and XDG_DATA_HOME at a new temporary folder so that per-user settings
 * land there; Dispose deletes that folder.
 */
using System;
using System.IO;

namespace PowerExcel.Tests
{
    /// <summary>Points HOME and XDG_DATA_HOME (where ConfigurationSettings keeps its file under Mono) at a new temporary folder.</summary>
    public sealed class TempHome : IDisposable
    {
        public string Folder { get; } = Path.Combine(Path.GetTempPath(), "pe-home-" + Guid.NewGuid().ToString("N"));

        public TempHome()
        {
            Directory.CreateDirectory(Path.Combine(Folder, ".local", "share"));
            Environment.SetEnvironmentVariable("HOME", Folder);
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", Path.Combine(Folder, ".local", "share"));
        }

        /// <summary>
        /// Resolved on each read, so it follows the variables that the constructor set.
        /// </summary>
        public string ConfigFile => Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + "\\Torvevex\\PowerExcel.cfg";

        public void Dispose()
        {
            // A failed delete, such as one caused by a file still in use, is ignored.
            try { Directory.Delete(Folder, true); } catch (IOException) { }
        }
    }
}
