namespace AdminConsole.ServiceReference.TMSAdmin {
    using System.Runtime.Serialization;
    using System;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="TMSConfig", Namespace="wcf")]
    [System.SerializableAttribute()]
    public partial class TMSConfig : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool CALGroupBelongsToDomainGroupField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CALGroupNameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ComputerNameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DomainNameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DomainUserNameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DomainUserPasswordField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int ExplorerListenPortField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int NumberOfCALGroupMembersField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int NumberOfClientsWithCALField;
        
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
        public bool CALGroupBelongsToDomainGroup {
            get {
                return this.CALGroupBelongsToDomainGroupField;
            }
            set {
                if ((this.CALGroupBelongsToDomainGroupField.Equals(value) != true)) {
                    this.CALGroupBelongsToDomainGroupField = value;
                    this.RaisePropertyChanged("CALGroupBelongsToDomainGroup");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CALGroupName {
            get {
                return this.CALGroupNameField;
            }
            set {
                if ((object.ReferenceEquals(this.CALGroupNameField, value) != true)) {
                    this.CALGroupNameField = value;
                    this.RaisePropertyChanged("CALGroupName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ComputerName {
            get {
                return this.ComputerNameField;
            }
            set {
                if ((object.ReferenceEquals(this.ComputerNameField, value) != true)) {
                    this.ComputerNameField = value;
                    this.RaisePropertyChanged("ComputerName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string DomainName {
            get {
                return this.DomainNameField;
            }
            set {
                if ((object.ReferenceEquals(this.DomainNameField, value) != true)) {
                    this.DomainNameField = value;
                    this.RaisePropertyChanged("DomainName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string DomainUserName {
            get {
                return this.DomainUserNameField;
            }
            set {
                if ((object.ReferenceEquals(this.DomainUserNameField, value) != true)) {
                    this.DomainUserNameField = value;
                    this.RaisePropertyChanged("DomainUserName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string DomainUserPassword {
            get {
                return this.DomainUserPasswordField;
            }
            set {
                if ((object.ReferenceEquals(this.DomainUserPasswordField, value) != true)) {
                    this.DomainUserPasswordField = value;
                    this.RaisePropertyChanged("DomainUserPassword");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ExplorerListenPort {
            get {
                return this.ExplorerListenPortField;
            }
            set {
                if ((this.ExplorerListenPortField.Equals(value) != true)) {
                    this.ExplorerListenPortField = value;
                    this.RaisePropertyChanged("ExplorerListenPort");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int NumberOfCALGroupMembers {
            get {
                return this.NumberOfCALGroupMembersField;
            }
            set {
                if ((this.NumberOfCALGroupMembersField.Equals(value) != true)) {
                    this.NumberOfCALGroupMembersField = value;
                    this.RaisePropertyChanged("NumberOfCALGroupMembers");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int NumberOfClientsWithCAL {
            get {
                return this.NumberOfClientsWithCALField;
            }
            set {
                if ((this.NumberOfClientsWithCALField.Equals(value) != true)) {
                    this.NumberOfClientsWithCALField = value;
                    this.RaisePropertyChanged("NumberOfClientsWithCAL");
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
