namespace Licensing.QuariRen {
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class LatestVersionRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="LatestVersion", Namespace="http://www.vendor-licensing.example/licensing/live/webservices", Order=0)]
        public LatestVersionRequestBody Body;
        
        public LatestVersionRequest() {
        }
        
        public LatestVersionRequest(LatestVersionRequestBody Body) {
            this.Body = Body;
        }
    }
}
