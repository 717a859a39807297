namespace Licensing.QuariRen {
    using System.Runtime.Serialization;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.vendor-licensing.example/licensing/live/webservices")]
    public class LatestVersionRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=0)]
        public int licenseID;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public int productID;
        
        public LatestVersionRequestBody() {
        }
        
        public LatestVersionRequestBody(int licenseID, int productID) {
            this.licenseID = licenseID;
            this.productID = productID;
        }
    }
}
