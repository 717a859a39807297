namespace Licensing.QuariRen {
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class GetLicenseRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetLicense", Namespace="http://www.vendor-licensing.example/licensing/live/webservices", Order=0)]
        public GetLicenseRequestBody Body;
        
        public GetLicenseRequest() {
        }
        
        public GetLicenseRequest(GetLicenseRequestBody Body) {
            this.Body = Body;
        }
    }
}
