// Stands in for the vendor's licensing web service (the SOAP service behind Licensing.QuariRen.LicensingServiceSoapClient).
// It serves the contract LicensingServiceSoap on http://127.0.0.1:PORT/ and answers every operation with a refusal:
// no license is issued, registered or unlocked here.
namespace LicensingServer
{
    using System;
    using System.ServiceModel;
    using Licensing.QuariRen;

    // IncludeExceptionDetailInFaults: Mono's dispatcher sends the refusal's text only with it
    [ServiceBehavior(IncludeExceptionDetailInFaults = true, Namespace = "http://www.vendor-licensing.example/licensing/live/webservices")]
    public class RefusingLicensingService : LicensingServiceSoap
    {
        static FaultException Refuse(string operation)
        {
            Console.WriteLine("refused " + operation);
            return new FaultException(operation + " refused: this licensing service issues no license.");
        }

        public GetLicenseResponse GetLicense(GetLicenseRequest request) { throw Refuse("GetLicense"); }

        public UnlockResponse Unlock(UnlockRequest request) { throw Refuse("Unlock"); }

        public LicenseClientResponse LicenseClient(LicenseClientRequest request) { throw Refuse("LicenseClient"); }

        public UpdateContactResponse UpdateContact(UpdateContactRequest request) { throw Refuse("UpdateContact"); }

        public CustomerUsageResponse CustomerUsage(CustomerUsageRequest request) { throw Refuse("CustomerUsage"); }

        public LatestVersionResponse LatestVersion(LatestVersionRequest request) { throw Refuse("LatestVersion"); }

        public InstallerResponse Installer(InstallerRequest request) { throw Refuse("Installer"); }
    }

    public static class Program
    {
        /// <summary>Opens the refusing service on http://127.0.0.1:port/ (the tests call this in their own process).</summary>
        public static ServiceHost Start(int port)
        {
            ServiceHost host = new ServiceHost(typeof(RefusingLicensingService));
            host.AddServiceEndpoint(typeof(LicensingServiceSoap), new BasicHttpBinding(), "http://127.0.0.1:" + port + "/");
            host.Open();
            return host;
        }

        public static void Main(string[] args)
        {
            int port = int.Parse(args[0]);
            ServiceHost host = Start(port);
            Console.WriteLine("Licensing stand-in refusing every request on http://127.0.0.1:" + port + "/ (Ctrl+C to stop)");
            System.Threading.Thread.Sleep(System.Threading.Timeout.Infinite);
        }
    }
}
