namespace Licensing.QuariRen {
    using System;
    
    
    /// <summary>
    /// Client interface to webservice for license operations
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://www.vendor-licensing.example/licensing/live/webservices", ConfigurationName="QuariRen.LicensingServiceSoap")]
    public interface LicensingServiceSoap {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.vendor-licensing.example/licensing/live/webservices/GetLicense", ReplyAction="*")]
        GetLicenseResponse GetLicense(GetLicenseRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.vendor-licensing.example/licensing/live/webservices/Unlock", ReplyAction="*")]
        UnlockResponse Unlock(UnlockRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.vendor-licensing.example/licensing/live/webservices/LicenseClient", ReplyAction="*")]
        LicenseClientResponse LicenseClient(LicenseClientRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.vendor-licensing.example/licensing/live/webservices/UpdateContact", ReplyAction="*")]
        UpdateContactResponse UpdateContact(UpdateContactRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.vendor-licensing.example/licensing/live/webservices/CustomerUsage", ReplyAction="*")]
        CustomerUsageResponse CustomerUsage(CustomerUsageRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.vendor-licensing.example/licensing/live/webservices/LatestVersion", ReplyAction="*")]
        LatestVersionResponse LatestVersion(LatestVersionRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.vendor-licensing.example/licensing/live/webservices/Installer", ReplyAction="*")]
        InstallerResponse Installer(InstallerRequest request);
    }
}
