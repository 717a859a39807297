namespace Licensing.QuariRen {
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class UnlockRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="Unlock", Namespace="http://www.vendor-licensing.example/licensing/live/webservices", Order=0)]
        public UnlockRequestBody Body;
        
        public UnlockRequest() {
        }
        
        public UnlockRequest(UnlockRequestBody Body) {
            this.Body = Body;
        }
    }
}
