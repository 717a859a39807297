namespace Licensing.QuariRen {
    using System.Runtime.Serialization;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.vendor-licensing.example/licensing/live/webservices")]
    public class UnlockRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=0)]
        public int licenseID;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string password;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public int productID;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=3)]
        public int computerID;
        
        public UnlockRequestBody() {
        }
        
        public UnlockRequestBody(int licenseID, string password, int productID, int computerID) {
            this.licenseID = licenseID;
            this.password = password;
            this.productID = productID;
            this.computerID = computerID;
        }
    }
}
