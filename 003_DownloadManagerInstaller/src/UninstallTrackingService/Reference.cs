namespace DownloadManager.Installer.UninstallTrackingService {
    using System.Diagnostics;
    using System.Xml.Serialization;
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CancelUninstallRequest))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ErrorUninstallRequest))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CompleteUninstallRequest))]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public abstract partial class RequestBase : object, System.ComponentModel.INotifyPropertyChanged {
        
        private long createDateField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public long CreateDate {
            get {
                return this.createDateField;
            }
            set {
                this.createDateField = value;
                this.RaisePropertyChanged("CreateDate");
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
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class ErrorUninstallRequest : RequestBase {
        
        private string machineIdField;
        
        private string installIdField;
        
        private string versionField;
        
        private bool isSearchRestoreField;
        
        private bool isHomepageRestoreField;
        
        private string stepField;
        
        private string errorDescriptionField;
        
        private string ipField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string MachineId {
            get {
                return this.machineIdField;
            }
            set {
                this.machineIdField = value;
                this.RaisePropertyChanged("MachineId");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string InstallId {
            get {
                return this.installIdField;
            }
            set {
                this.installIdField = value;
                this.RaisePropertyChanged("InstallId");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string Version {
            get {
                return this.versionField;
            }
            set {
                this.versionField = value;
                this.RaisePropertyChanged("Version");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public bool IsSearchRestore {
            get {
                return this.isSearchRestoreField;
            }
            set {
                this.isSearchRestoreField = value;
                this.RaisePropertyChanged("IsSearchRestore");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public bool IsHomepageRestore {
            get {
                return this.isHomepageRestoreField;
            }
            set {
                this.isHomepageRestoreField = value;
                this.RaisePropertyChanged("IsHomepageRestore");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public string Step {
            get {
                return this.stepField;
            }
            set {
                this.stepField = value;
                this.RaisePropertyChanged("Step");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public string ErrorDescription {
            get {
                return this.errorDescriptionField;
            }
            set {
                this.errorDescriptionField = value;
                this.RaisePropertyChanged("ErrorDescription");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public string IP {
            get {
                return this.ipField;
            }
            set {
                this.ipField = value;
                this.RaisePropertyChanged("IP");
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class CancelUninstallRequest : RequestBase {
        
        private string machineIdField;
        
        private string installIdField;
        
        private string versionField;
        
        private bool isSearchRestoreField;
        
        private bool isHomepageRestoreField;
        
        private string stepField;
        
        private string ipField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string MachineId {
            get {
                return this.machineIdField;
            }
            set {
                this.machineIdField = value;
                this.RaisePropertyChanged("MachineId");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string InstallId {
            get {
                return this.installIdField;
            }
            set {
                this.installIdField = value;
                this.RaisePropertyChanged("InstallId");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string Version {
            get {
                return this.versionField;
            }
            set {
                this.versionField = value;
                this.RaisePropertyChanged("Version");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public bool IsSearchRestore {
            get {
                return this.isSearchRestoreField;
            }
            set {
                this.isSearchRestoreField = value;
                this.RaisePropertyChanged("IsSearchRestore");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public bool IsHomepageRestore {
            get {
                return this.isHomepageRestoreField;
            }
            set {
                this.isHomepageRestoreField = value;
                this.RaisePropertyChanged("IsHomepageRestore");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public string Step {
            get {
                return this.stepField;
            }
            set {
                this.stepField = value;
                this.RaisePropertyChanged("Step");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public string IP {
            get {
                return this.ipField;
            }
            set {
                this.ipField = value;
                this.RaisePropertyChanged("IP");
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class CompleteUninstallRequest : RequestBase {
        
        private string machineIdField;
        
        private string installIdField;
        
        private string versionField;
        
        private bool isSearchRestoreField;
        
        private bool isHomepageRestoreField;
        
        private string ipField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string MachineId {
            get {
                return this.machineIdField;
            }
            set {
                this.machineIdField = value;
                this.RaisePropertyChanged("MachineId");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string InstallId {
            get {
                return this.installIdField;
            }
            set {
                this.installIdField = value;
                this.RaisePropertyChanged("InstallId");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string Version {
            get {
                return this.versionField;
            }
            set {
                this.versionField = value;
                this.RaisePropertyChanged("Version");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public bool IsSearchRestore {
            get {
                return this.isSearchRestoreField;
            }
            set {
                this.isSearchRestoreField = value;
                this.RaisePropertyChanged("IsSearchRestore");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public bool IsHomepageRestore {
            get {
                return this.isHomepageRestoreField;
            }
            set {
                this.isHomepageRestoreField = value;
                this.RaisePropertyChanged("IsHomepageRestore");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public string IP {
            get {
                return this.ipField;
            }
            set {
                this.ipField = value;
                this.RaisePropertyChanged("IP");
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://tempuri.org/")]
    [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
    public interface UninstallServiceSoap {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Error", ReplyAction="*")]
        void Error(ErrorUninstallRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Cancel", ReplyAction="*")]
        void Cancel(CancelUninstallRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Complete", ReplyAction="*")]
        void Complete(CompleteUninstallRequest request);
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public interface UninstallServiceSoapChannel : UninstallServiceSoap, System.ServiceModel.IClientChannel {
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public partial class UninstallServiceSoapClient : System.ServiceModel.ClientBase<UninstallServiceSoap>, UninstallServiceSoap {
        
        public UninstallServiceSoapClient() {
        }
        
        public UninstallServiceSoapClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public UninstallServiceSoapClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public UninstallServiceSoapClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public UninstallServiceSoapClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public void Error(ErrorUninstallRequest request) {
            base.Channel.Error(request);
        }
        
        public void Cancel(CancelUninstallRequest request) {
            base.Channel.Cancel(request);
        }
        
        public void Complete(CompleteUninstallRequest request) {
            base.Channel.Complete(request);
        }
    }
}
