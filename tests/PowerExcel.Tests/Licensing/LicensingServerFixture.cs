using System;
using System.ServiceModel;
using global::Licensing.QuariRen;

namespace PowerExcel.Tests.Licensing
{
    /// <summary>
    /// Starts the licensing stand-in (stubs/LicensingServer, which refuses every request) in this process on the port of
    /// the client endpoint in App.config (PowerExcel.Tests.dll.config), where <c>new LicensingServiceSoapClient()</c> goes.
    /// </summary>
    public sealed class LicensingServerFixture : IDisposable
    {
        readonly ServiceHost host;

        LicensingServerFixture(ServiceHost host) { this.host = host; }

        public static LicensingServerFixture Start()
        {
            return new LicensingServerFixture(LicensingServer.Program.Start(new LicensingServiceSoapClient().Endpoint.Address.Uri.Port));
        }

        public void Dispose()
        {
            host.Abort();
        }
    }
}
