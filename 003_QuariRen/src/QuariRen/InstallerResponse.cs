namespace Licensing.QuariRen {
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class InstallerResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="InstallerResponse", Namespace="http://www.vendor-licensing.example/licensing/live/webservices", Order=0)]
        public InstallerResponseBody Body;
        
        public InstallerResponse() {
        }
        
        public InstallerResponse(InstallerResponseBody Body) {
            this.Body = Body;
        }
    }
}
