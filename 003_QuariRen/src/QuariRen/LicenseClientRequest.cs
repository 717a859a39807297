namespace Licensing.QuariRen {
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class LicenseClientRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="LicenseClient", Namespace="http://www.vendor-licensing.example/licensing/live/webservices", Order=0)]
        public LicenseClientRequestBody Body;
        
        public LicenseClientRequest() {
        }
        
        public LicenseClientRequest(LicenseClientRequestBody Body) {
            this.Body = Body;
        }
    }
}
