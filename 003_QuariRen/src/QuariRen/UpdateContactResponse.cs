namespace Licensing.QuariRen {
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class UpdateContactResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="UpdateContactResponse", Namespace="http://www.vendor-licensing.example/licensing/live/webservices", Order=0)]
        public UpdateContactResponseBody Body;
        
        public UpdateContactResponse() {
        }
        
        public UpdateContactResponse(UpdateContactResponseBody Body) {
            this.Body = Body;
        }
    }
}
