namespace DownloadManager.Installer.InstallTrackingService {
    using System.Diagnostics;
    using System.Xml.Serialization;
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ProgressInstallRequest))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(DownloadInstallRequest))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CompleteInstallRequest))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CancelInstallRequest))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ErrorInstallRequest))]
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
    public partial class DownloadInstallRequest : RequestBase {
        
        private string partnerIDField;
        
        private string campaignIDField;
        
        private string ipField;
        
        private string clickIdField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string PartnerID {
            get {
                return this.partnerIDField;
            }
            set {
                this.partnerIDField = value;
                this.RaisePropertyChanged("PartnerID");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string CampaignID {
            get {
                return this.campaignIDField;
            }
            set {
                this.campaignIDField = value;
                this.RaisePropertyChanged("CampaignID");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string IP {
            get {
                return this.ipField;
            }
            set {
                this.ipField = value;
                this.RaisePropertyChanged("IP");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string ClickId {
            get {
                return this.clickIdField;
            }
            set {
                this.clickIdField = value;
                this.RaisePropertyChanged("ClickId");
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class CompleteInstallRequest : RequestBase {
        
        private string machineIdField;
        
        private string installIdField;
        
        private string versionField;
        
        private string osBitField;
        
        private string osVersionField;
        
        private string partnerIDField;
        
        private string campaignIDField;
        
        private string languageIso2Field;
        
        private string searchSetField;
        
        private string homepageSetField;
        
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
        public string OsBit {
            get {
                return this.osBitField;
            }
            set {
                this.osBitField = value;
                this.RaisePropertyChanged("OsBit");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public string OsVersion {
            get {
                return this.osVersionField;
            }
            set {
                this.osVersionField = value;
                this.RaisePropertyChanged("OsVersion");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public string PartnerID {
            get {
                return this.partnerIDField;
            }
            set {
                this.partnerIDField = value;
                this.RaisePropertyChanged("PartnerID");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public string CampaignID {
            get {
                return this.campaignIDField;
            }
            set {
                this.campaignIDField = value;
                this.RaisePropertyChanged("CampaignID");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public string LanguageIso2 {
            get {
                return this.languageIso2Field;
            }
            set {
                this.languageIso2Field = value;
                this.RaisePropertyChanged("LanguageIso2");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=8)]
        public string SearchSet {
            get {
                return this.searchSetField;
            }
            set {
                this.searchSetField = value;
                this.RaisePropertyChanged("SearchSet");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=9)]
        public string HomepageSet {
            get {
                return this.homepageSetField;
            }
            set {
                this.homepageSetField = value;
                this.RaisePropertyChanged("HomepageSet");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=10)]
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
    public partial class CancelInstallRequest : RequestBase {
        
        private string machineIdField;
        
        private string installIdField;
        
        private string versionField;
        
        private string osBitField;
        
        private string osVersionField;
        
        private string partnerIDField;
        
        private string campaignIDField;
        
        private string languageIso2Field;
        
        private string searchSetField;
        
        private string homepageSetField;
        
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
        public string OsBit {
            get {
                return this.osBitField;
            }
            set {
                this.osBitField = value;
                this.RaisePropertyChanged("OsBit");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public string OsVersion {
            get {
                return this.osVersionField;
            }
            set {
                this.osVersionField = value;
                this.RaisePropertyChanged("OsVersion");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public string PartnerID {
            get {
                return this.partnerIDField;
            }
            set {
                this.partnerIDField = value;
                this.RaisePropertyChanged("PartnerID");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public string CampaignID {
            get {
                return this.campaignIDField;
            }
            set {
                this.campaignIDField = value;
                this.RaisePropertyChanged("CampaignID");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public string LanguageIso2 {
            get {
                return this.languageIso2Field;
            }
            set {
                this.languageIso2Field = value;
                this.RaisePropertyChanged("LanguageIso2");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=8)]
        public string SearchSet {
            get {
                return this.searchSetField;
            }
            set {
                this.searchSetField = value;
                this.RaisePropertyChanged("SearchSet");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=9)]
        public string HomepageSet {
            get {
                return this.homepageSetField;
            }
            set {
                this.homepageSetField = value;
                this.RaisePropertyChanged("HomepageSet");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=10)]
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
        [System.Xml.Serialization.XmlElementAttribute(Order=11)]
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
    public partial class ErrorInstallRequest : RequestBase {
        
        private string machineIdField;
        
        private string installIdField;
        
        private string versionField;
        
        private string osBitField;
        
        private string osVersionField;
        
        private string partnerIDField;
        
        private string campaignIDField;
        
        private string languageIso2Field;
        
        private string searchSetField;
        
        private string homepageSetField;
        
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
        public string OsBit {
            get {
                return this.osBitField;
            }
            set {
                this.osBitField = value;
                this.RaisePropertyChanged("OsBit");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public string OsVersion {
            get {
                return this.osVersionField;
            }
            set {
                this.osVersionField = value;
                this.RaisePropertyChanged("OsVersion");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public string PartnerID {
            get {
                return this.partnerIDField;
            }
            set {
                this.partnerIDField = value;
                this.RaisePropertyChanged("PartnerID");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public string CampaignID {
            get {
                return this.campaignIDField;
            }
            set {
                this.campaignIDField = value;
                this.RaisePropertyChanged("CampaignID");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public string LanguageIso2 {
            get {
                return this.languageIso2Field;
            }
            set {
                this.languageIso2Field = value;
                this.RaisePropertyChanged("LanguageIso2");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=8)]
        public string SearchSet {
            get {
                return this.searchSetField;
            }
            set {
                this.searchSetField = value;
                this.RaisePropertyChanged("SearchSet");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=9)]
        public string HomepageSet {
            get {
                return this.homepageSetField;
            }
            set {
                this.homepageSetField = value;
                this.RaisePropertyChanged("HomepageSet");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=10)]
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
        [System.Xml.Serialization.XmlElementAttribute(Order=11)]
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
        [System.Xml.Serialization.XmlElementAttribute(Order=12)]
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
    public partial class ProgressInstallRequest : RequestBase {
        
        private string machineIdField;
        
        private string installIdField;
        
        private string versionField;
        
        private string osBitField;
        
        private string osVersionField;
        
        private string partnerIDField;
        
        private string campaignIDField;
        
        private string languageIso2Field;
        
        private string searchSetField;
        
        private string homepageSetField;
        
        private string stepField;
        
        private string ipField;
        
        private long nanoUniqueIdField;
        
        private long nanoStepIdField;
        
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
        public string OsBit {
            get {
                return this.osBitField;
            }
            set {
                this.osBitField = value;
                this.RaisePropertyChanged("OsBit");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public string OsVersion {
            get {
                return this.osVersionField;
            }
            set {
                this.osVersionField = value;
                this.RaisePropertyChanged("OsVersion");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public string PartnerID {
            get {
                return this.partnerIDField;
            }
            set {
                this.partnerIDField = value;
                this.RaisePropertyChanged("PartnerID");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public string CampaignID {
            get {
                return this.campaignIDField;
            }
            set {
                this.campaignIDField = value;
                this.RaisePropertyChanged("CampaignID");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public string LanguageIso2 {
            get {
                return this.languageIso2Field;
            }
            set {
                this.languageIso2Field = value;
                this.RaisePropertyChanged("LanguageIso2");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=8)]
        public string SearchSet {
            get {
                return this.searchSetField;
            }
            set {
                this.searchSetField = value;
                this.RaisePropertyChanged("SearchSet");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=9)]
        public string HomepageSet {
            get {
                return this.homepageSetField;
            }
            set {
                this.homepageSetField = value;
                this.RaisePropertyChanged("HomepageSet");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=10)]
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
        [System.Xml.Serialization.XmlElementAttribute(Order=11)]
        public string IP {
            get {
                return this.ipField;
            }
            set {
                this.ipField = value;
                this.RaisePropertyChanged("IP");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=12)]
        public long NanoUniqueId {
            get {
                return this.nanoUniqueIdField;
            }
            set {
                this.nanoUniqueIdField = value;
                this.RaisePropertyChanged("NanoUniqueId");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=13)]
        public long NanoStepId {
            get {
                return this.nanoStepIdField;
            }
            set {
                this.nanoStepIdField = value;
                this.RaisePropertyChanged("NanoStepId");
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://tempuri.org/")]
    [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
    public interface InstallServiceSoap {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Download", ReplyAction="*")]
        void Download(DownloadInstallRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Progress", ReplyAction="*")]
        void Progress(ProgressInstallRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Error", ReplyAction="*")]
        void Error(ErrorInstallRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Cancel", ReplyAction="*")]
        void Cancel(CancelInstallRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Complete", ReplyAction="*")]
        void Complete(CompleteInstallRequest request);
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public interface InstallServiceSoapChannel : InstallServiceSoap, System.ServiceModel.IClientChannel {
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public partial class InstallServiceSoapClient : System.ServiceModel.ClientBase<InstallServiceSoap>, InstallServiceSoap {
        
        public InstallServiceSoapClient() {
        }
        
        public InstallServiceSoapClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public InstallServiceSoapClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public InstallServiceSoapClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public InstallServiceSoapClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public void Download(DownloadInstallRequest request) {
            base.Channel.Download(request);
        }
        
        public void Progress(ProgressInstallRequest request) {
            base.Channel.Progress(request);
        }
        
        public void Error(ErrorInstallRequest request) {
            base.Channel.Error(request);
        }
        
        public void Cancel(CancelInstallRequest request) {
            base.Channel.Cancel(request);
        }
        
        public void Complete(CompleteInstallRequest request) {
            base.Channel.Complete(request);
        }
    }
}
