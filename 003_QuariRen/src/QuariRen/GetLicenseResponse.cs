namespace Licensing.QuariRen {
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class GetLicenseResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetLicenseResponse", Namespace="http://www.vendor-licensing.example/licensing/live/webservices", Order=0)]
        public GetLicenseResponseBody Body;
        
        public GetLicenseResponse() {
        }
        
        public GetLicenseResponse(GetLicenseResponseBody Body) {
            this.Body = Body;
        }
    }
}
