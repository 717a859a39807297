namespace Licensing.QuariRen {
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class CustomerUsageRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="CustomerUsage", Namespace="http://www.vendor-licensing.example/licensing/live/webservices", Order=0)]
        public CustomerUsageRequestBody Body;
        
        public CustomerUsageRequest() {
        }
        
        public CustomerUsageRequest(CustomerUsageRequestBody Body) {
            this.Body = Body;
        }
    }
}
