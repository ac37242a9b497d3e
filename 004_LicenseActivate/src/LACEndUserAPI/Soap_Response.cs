namespace LicenseActivate.LACEndUserAPI {
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="http://license.x-formation.com/soap/type/enduser/version/2")]
    public partial class Soap_Response : object, System.ComponentModel.INotifyPropertyChanged {

        private System.Nullable<int> result_codeField;

        private string result_stringField;

        /// <remarks/>
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public System.Nullable<int> result_code {
            get {
                return this.result_codeField;
            }
            set {
                this.result_codeField = value;
                this.RaisePropertyChanged("result_code");
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public string result_string {
            get {
                return this.result_stringField;
            }
            set {
                this.result_stringField = value;
                this.RaisePropertyChanged("result_string");
            }
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
