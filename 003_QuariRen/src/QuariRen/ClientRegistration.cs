namespace Licensing.QuariRen {
    using System.Runtime.Serialization;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.vendor-licensing.example/licensing/live/webservices")]
    public class ClientRegistration {
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=0)]
        public int productID;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public int licenseTypeID;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string version;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=3)]
        public int computerID;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=4)]
        public string name;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=5)]
        public string company;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=6)]
        public string email;
        
        public ClientRegistration() {
        }
        
        public ClientRegistration(int productID, int licenseTypeID, string version, int computerID, string name, string company, string email) {
            this.productID = productID;
            this.licenseTypeID = licenseTypeID;
            this.version = version;
            this.computerID = computerID;
            this.name = name;
            this.company = company;
            this.email = email;
        }
    }
}
