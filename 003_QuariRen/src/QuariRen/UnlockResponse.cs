namespace Licensing.QuariRen {
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class UnlockResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="UnlockResponse", Namespace="http://www.vendor-licensing.example/licensing/live/webservices", Order=0)]
        public UnlockResponseBody Body;
        
        public UnlockResponse() {
        }
        
        public UnlockResponse(UnlockResponseBody Body) {
            this.Body = Body;
        }
    }
}
