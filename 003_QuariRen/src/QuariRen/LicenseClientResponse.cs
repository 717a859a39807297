namespace Licensing.QuariRen {
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class LicenseClientResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="LicenseClientResponse", Namespace="http://www.vendor-licensing.example/licensing/live/webservices", Order=0)]
        public LicenseClientResponseBody Body;
        
        public LicenseClientResponse() {
        }
        
        public LicenseClientResponse(LicenseClientResponseBody Body) {
            this.Body = Body;
        }
    }
}
