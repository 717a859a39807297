namespace Licensing.QuariRen {
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class LatestVersionResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="LatestVersionResponse", Namespace="http://www.vendor-licensing.example/licensing/live/webservices", Order=0)]
        public LatestVersionResponseBody Body;
        
        public LatestVersionResponse() {
        }
        
        public LatestVersionResponse(LatestVersionResponseBody Body) {
            this.Body = Body;
        }
    }
}
