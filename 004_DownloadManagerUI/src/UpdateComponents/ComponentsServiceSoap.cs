namespace DownloadManager.UI.UpdateComponents {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="UpdateComponents.ComponentsServiceSoap")]
    public interface ComponentsServiceSoap {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetComponentsInfo", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        ComponentsInfoResponse GetComponentsInfo(ComponentsInfoRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/SignZipInstaller", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        SignZipInstallerResponse SignZipInstaller(SignZipInstallerRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetComponentsInfoByProduct", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        ComponentsInfoResponse GetComponentsInfoByProduct(string productId, ComponentsInfoRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/SignZipInstallerByProduct", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        SignZipInstallerResponse SignZipInstallerByProduct(string productId, SignZipInstallerRequest request);
    }
}
