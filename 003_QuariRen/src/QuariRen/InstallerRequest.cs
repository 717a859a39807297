namespace Licensing.QuariRen {
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class InstallerRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="Installer", Namespace="http://www.vendor-licensing.example/licensing/live/webservices", Order=0)]
        public InstallerRequestBody Body;
        
        public InstallerRequest() {
        }
        
        public InstallerRequest(InstallerRequestBody Body) {
            this.Body = Body;
        }
    }
}
