namespace Licensing.QuariRen {
    using System.Runtime.Serialization;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.vendor-licensing.example/licensing/live/webservices")]
    public class InstallerRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=0)]
        public int licenseID;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string file;
        
        public InstallerRequestBody() {
        }
        
        public InstallerRequestBody(int licenseID, string file) {
            this.licenseID = licenseID;
            this.file = file;
        }
    }
}
