#pragma warning disable 1591

namespace VoucherImageDll.EVoucherWS {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.galtevex.hr/evoucher")]
    public class EmployeeLoginRequest {
        
        private Credentials credentialsField;
        
        private string userField;
        
        private string passwordField;
        
        public Credentials Credentials {
            get {
                return this.credentialsField;
            }
            set {
                this.credentialsField = value;
            }
        }
        
        public string User {
            get {
                return this.userField;
            }
            set {
                this.userField = value;
            }
        }
        
        public string Password {
            get {
                return this.passwordField;
            }
            set {
                this.passwordField = value;
            }
        }
    }
}

#pragma warning restore 1591
