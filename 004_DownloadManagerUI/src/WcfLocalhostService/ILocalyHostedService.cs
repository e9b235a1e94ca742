/*
 * Declares a WCF service contract whose single operation answers HTTP GET requests carrying a hash
 * in the query string.
 */
namespace DownloadManager.UI.WcfLocalhostService {
    
    [global::System.ServiceModel.ServiceContractAttribute()]
    public interface ILocalyHostedService {
        /// <summary>
        /// The UriTemplate binds the query parameter "value" to urlHash, and Bare body style
        /// returns the string without a wrapper element.
        /// </summary>
        [global::System.ServiceModel.OperationContractAttribute()]
        [global::System.ServiceModel.Web.WebGetAttribute(UriTemplate="triggerdownload/url?value={urlHash}", BodyStyle=global::System.ServiceModel.Web.WebMessageBodyStyle.Bare)]
        string CheckMurls(string urlHash);
    }
}
