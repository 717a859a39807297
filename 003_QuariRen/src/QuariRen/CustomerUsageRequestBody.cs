namespace Licensing.QuariRen {
    using System.Runtime.Serialization;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.vendor-licensing.example/licensing/live/webservices")]
    public class CustomerUsageRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=0)]
        public int licenseID;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string version;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string usageCode;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=3)]
        public string description;
        
        public CustomerUsageRequestBody() {
        }
        
        public CustomerUsageRequestBody(int licenseID, string version, string usageCode, string description) {
            this.licenseID = licenseID;
            this.version = version;
            this.usageCode = usageCode;
            this.description = description;
        }
    }
}
