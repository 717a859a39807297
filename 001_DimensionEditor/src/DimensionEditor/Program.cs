/*
 * Starts the dimension editor: picks a PowerExcel connection from the command line or the
 * configuration, builds the form with an optional dimension and alternate hierarchy, and runs it.
 * Without a connection it shows a message and exits without opening a window.
 */
using System;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using LorlaTra.Models;

[assembly: InternalsVisibleTo("PowerExcel.Tests")]

namespace DimensionEditor
{
    static class Program
    {
        /// <summary>
        /// DimensionEditor.exe [connection [dimension [alternate hierarchy]]]: edits a dimension of the connection's
        /// database (by default the default connection of the PowerExcel configuration).
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            DimensionEditorForm editor = OpenEditor(args);
            if (editor != null)
            {
                Application.Run(editor);
            }
        }

        /// <summary>
        /// The assembly attribute above lets the test assembly call this directly; it shows its
        /// message and returns null when no connection is found.
        /// </summary>
        internal static DimensionEditorForm OpenEditor(string[] args)
        {
            ConfigurationSettings settings = new ConfigurationSettings();
            Connection connection = null;
            if (args.Length > 0)
            {
                connection = settings.GetConnectionByName(args[0]);
            }
            else if (settings.Configuration.Connections != null)
            {
                // The connection flagged Default wins, otherwise the first one; an empty list
                // gives null.
                connection = settings.Configuration.Connections.Find(x => x.Default) ?? settings.Configuration.Connections.FirstOrDefault();
            }

            if (connection == null)
            {
                MessageBox.Show("There is no PowerExcel connection to edit. Add a connection in PowerExcel first.", "Dimension Editor");
                return null;
            }

            // Missing arguments pass null, which the form reads as the first dimension and the
            // main hierarchy.
            return new DimensionEditorForm(connection, args.Length > 1 ? args[1] : null, args.Length > 2 ? args[2] : null);
        }
    }
}
