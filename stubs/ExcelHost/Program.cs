// Stand-in for Excel's start: loads PowerExcel into the in-memory Excel (Host.Start) and shows the host window.
using System;
using System.Windows.Forms;

namespace ExcelHost
{
    internal static class Program
    {
        [STAThread]
        private static void Main()
        {
            Application.EnableVisualStyles();
            Host host = Host.Start();
            Application.Run(new HostWindow(host));
            host.Shutdown();
        }
    }
}
