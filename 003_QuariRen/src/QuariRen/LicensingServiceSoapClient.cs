namespace Licensing.QuariRen {
    using System.Xml.Linq;
    using System.Windows.Forms;
    using System.ComponentModel;
    using System.ServiceModel;
    
    
    /// <summary>
    /// Client interface to webservice for license operations
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class LicensingServiceSoapClient : System.ServiceModel.ClientBase<LicensingServiceSoap>, LicensingServiceSoap {
        
        public LicensingServiceSoapClient() {
        }
        
        public LicensingServiceSoapClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public LicensingServiceSoapClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public LicensingServiceSoapClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public LicensingServiceSoapClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetLicenseResponse LicensingServiceSoap.GetLicense(GetLicenseRequest request) {
            return base.Channel.GetLicense(request);
        }
        
        public System.Xml.Linq.XElement GetLicense(int licenseID, string password, int productID, int computerID) {
            GetLicenseRequest inValue = new GetLicenseRequest();
            inValue.Body = new GetLicenseRequestBody();
            inValue.Body.licenseID = licenseID;
            inValue.Body.password = password;
            inValue.Body.productID = productID;
            inValue.Body.computerID = computerID;
            GetLicenseResponse retVal = ((LicensingServiceSoap)(this)).GetLicense(inValue);
            return retVal.Body.GetLicenseResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        UnlockResponse LicensingServiceSoap.Unlock(UnlockRequest request) {
            return base.Channel.Unlock(request);
        }
        
        public System.Xml.Linq.XElement Unlock(int licenseID, string password, int productID, int computerID) {
            UnlockRequest inValue = new UnlockRequest();
            inValue.Body = new UnlockRequestBody();
            inValue.Body.licenseID = licenseID;
            inValue.Body.password = password;
            inValue.Body.productID = productID;
            inValue.Body.computerID = computerID;
            UnlockResponse retVal = ((LicensingServiceSoap)(this)).Unlock(inValue);
            return retVal.Body.UnlockResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        LicenseClientResponse LicensingServiceSoap.LicenseClient(LicenseClientRequest request) {
            return base.Channel.LicenseClient(request);
        }
        
        public System.Xml.Linq.XElement LicenseClient(ClientRegistration ClientRegistration) {
            LicenseClientRequest inValue = new LicenseClientRequest();
            inValue.Body = new LicenseClientRequestBody();
            inValue.Body.ClientRegistration = ClientRegistration;
            LicenseClientResponse retVal = ((LicensingServiceSoap)(this)).LicenseClient(inValue);
            return retVal.Body.LicenseClientResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        UpdateContactResponse LicensingServiceSoap.UpdateContact(UpdateContactRequest request) {
            return base.Channel.UpdateContact(request);
        }
        
        public System.Xml.Linq.XElement UpdateContact(string xml) {
            UpdateContactRequest inValue = new UpdateContactRequest();
            inValue.Body = new UpdateContactRequestBody();
            inValue.Body.xml = xml;
            UpdateContactResponse retVal = ((LicensingServiceSoap)(this)).UpdateContact(inValue);
            return retVal.Body.UpdateContactResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        CustomerUsageResponse LicensingServiceSoap.CustomerUsage(CustomerUsageRequest request) {
            return base.Channel.CustomerUsage(request);
        }
        
        public System.Xml.Linq.XElement CustomerUsage(int licenseID, string version, string usageCode, string description) {
            CustomerUsageRequest inValue = new CustomerUsageRequest();
            inValue.Body = new CustomerUsageRequestBody();
            inValue.Body.licenseID = licenseID;
            inValue.Body.version = version;
            inValue.Body.usageCode = usageCode;
            inValue.Body.description = description;
            CustomerUsageResponse retVal = ((LicensingServiceSoap)(this)).CustomerUsage(inValue);
            return retVal.Body.CustomerUsageResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        LatestVersionResponse LicensingServiceSoap.LatestVersion(LatestVersionRequest request) {
            return base.Channel.LatestVersion(request);
        }
        
        public System.Xml.Linq.XElement LatestVersion(int licenseID, int productID) {
            LatestVersionRequest inValue = new LatestVersionRequest();
            inValue.Body = new LatestVersionRequestBody();
            inValue.Body.licenseID = licenseID;
            inValue.Body.productID = productID;
            LatestVersionResponse retVal = ((LicensingServiceSoap)(this)).LatestVersion(inValue);
            return retVal.Body.LatestVersionResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        InstallerResponse LicensingServiceSoap.Installer(InstallerRequest request) {
            return base.Channel.Installer(request);
        }
        
        public byte[] Installer(int licenseID, string file) {
            InstallerRequest inValue = new InstallerRequest();
            inValue.Body = new InstallerRequestBody();
            inValue.Body.licenseID = licenseID;
            inValue.Body.file = file;
            InstallerResponse retVal = ((LicensingServiceSoap)(this)).Installer(inValue);
            return retVal.Body.InstallerResult;
        }
    }
}
