namespace Licensing.QuariRen {
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class UpdateContactRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="UpdateContact", Namespace="http://www.vendor-licensing.example/licensing/live/webservices", Order=0)]
        public UpdateContactRequestBody Body;
        
        public UpdateContactRequest() {
        }
        
        public UpdateContactRequest(UpdateContactRequestBody Body) {
            this.Body = Body;
        }
    }
}
