using System;
using System.ServiceModel;
using System.Threading;
using System.Windows.Forms;
using global::Licensing.QuariRen;

namespace PowerExcel.Tests.Licensing
{
    /// <summary>
    /// Starts the licensing stand-in (stubs/LicensingServer, which refuses every request) in this process on the port of
    /// the client endpoint in App.config (PowerExcel.Tests.dll.config), where <c>new LicensingServiceSoapClient()</c> goes.
    /// While it runs, the test's thread has no WinForms SynchronizationContext: Mono's HttpWebRequest continues its own
    /// awaits on the caller's context, and a WinForms one on this thread, blocked in the client's synchronous call, would
    /// never run them, so the call would wait out its timeout with the stand-in's answer unread.
    /// </summary>
    public sealed class LicensingServerFixture : IDisposable
    {
        readonly ServiceHost host;
        /// <summary>
        /// Both are read by field initializers, before the constructor body changes them, so
        /// Dispose can put back what the caller had.
        /// </summary>
        readonly SynchronizationContext callerContext = SynchronizationContext.Current;
        readonly bool autoInstall = WindowsFormsSynchronizationContext.AutoInstall;

        LicensingServerFixture(ServiceHost host)
        {
            this.host = host;
            // AutoInstall goes off first, so a control created on this thread later does not
            // install a WinForms context again.
            WindowsFormsSynchronizationContext.AutoInstall = false;
            SynchronizationContext.SetSynchronizationContext(null);
        }

        public static LicensingServerFixture Start()
        {
            return new LicensingServerFixture(LicensingServer.Program.Start(new LicensingServiceSoapClient().Endpoint.Address.Uri.Port));
        }

        public void Dispose()
        {
            // Abort closes the host at once, without waiting for open requests to finish.
            host.Abort();
            WindowsFormsSynchronizationContext.AutoInstall = autoInstall;
            SynchronizationContext.SetSynchronizationContext(callerContext);
        }
    }
}
