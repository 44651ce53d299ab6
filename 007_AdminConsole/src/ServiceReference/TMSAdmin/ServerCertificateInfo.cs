namespace AdminConsole.ServiceReference.TMSAdmin {
    using System.Runtime.Serialization;
    using System;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ServerCertificateInfo", Namespace="wcf")]
    [System.SerializableAttribute()]
    public partial class ServerCertificateInfo : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EffectiveDateField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ExpirationDateField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string FriendlyNameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string IssuerOField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string IssuerOUField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string SubjectCField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string SubjectCNField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string SubjectLField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string SubjectOField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string SubjectOUField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string SubjectSField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string EffectiveDate {
            get {
                return this.EffectiveDateField;
            }
            set {
                if ((object.ReferenceEquals(this.EffectiveDateField, value) != true)) {
                    this.EffectiveDateField = value;
                    this.RaisePropertyChanged("EffectiveDate");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ExpirationDate {
            get {
                return this.ExpirationDateField;
            }
            set {
                if ((object.ReferenceEquals(this.ExpirationDateField, value) != true)) {
                    this.ExpirationDateField = value;
                    this.RaisePropertyChanged("ExpirationDate");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string FriendlyName {
            get {
                return this.FriendlyNameField;
            }
            set {
                if ((object.ReferenceEquals(this.FriendlyNameField, value) != true)) {
                    this.FriendlyNameField = value;
                    this.RaisePropertyChanged("FriendlyName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string IssuerO {
            get {
                return this.IssuerOField;
            }
            set {
                if ((object.ReferenceEquals(this.IssuerOField, value) != true)) {
                    this.IssuerOField = value;
                    this.RaisePropertyChanged("IssuerO");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string IssuerOU {
            get {
                return this.IssuerOUField;
            }
            set {
                if ((object.ReferenceEquals(this.IssuerOUField, value) != true)) {
                    this.IssuerOUField = value;
                    this.RaisePropertyChanged("IssuerOU");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SubjectC {
            get {
                return this.SubjectCField;
            }
            set {
                if ((object.ReferenceEquals(this.SubjectCField, value) != true)) {
                    this.SubjectCField = value;
                    this.RaisePropertyChanged("SubjectC");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SubjectCN {
            get {
                return this.SubjectCNField;
            }
            set {
                if ((object.ReferenceEquals(this.SubjectCNField, value) != true)) {
                    this.SubjectCNField = value;
                    this.RaisePropertyChanged("SubjectCN");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SubjectL {
            get {
                return this.SubjectLField;
            }
            set {
                if ((object.ReferenceEquals(this.SubjectLField, value) != true)) {
                    this.SubjectLField = value;
                    this.RaisePropertyChanged("SubjectL");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SubjectO {
            get {
                return this.SubjectOField;
            }
            set {
                if ((object.ReferenceEquals(this.SubjectOField, value) != true)) {
                    this.SubjectOField = value;
                    this.RaisePropertyChanged("SubjectO");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SubjectOU {
            get {
                return this.SubjectOUField;
            }
            set {
                if ((object.ReferenceEquals(this.SubjectOUField, value) != true)) {
                    this.SubjectOUField = value;
                    this.RaisePropertyChanged("SubjectOU");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SubjectS {
            get {
                return this.SubjectSField;
            }
            set {
                if ((object.ReferenceEquals(this.SubjectSField, value) != true)) {
                    this.SubjectSField = value;
                    this.RaisePropertyChanged("SubjectS");
                }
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
