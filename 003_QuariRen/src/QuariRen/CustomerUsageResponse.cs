namespace Licensing.QuariRen {
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class CustomerUsageResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="CustomerUsageResponse", Namespace="http://www.vendor-licensing.example/licensing/live/webservices", Order=0)]
        public CustomerUsageResponseBody Body;
        
        public CustomerUsageResponse() {
        }
        
        public CustomerUsageResponse(CustomerUsageResponseBody Body) {
            this.Body = Body;
        }
    }
}
