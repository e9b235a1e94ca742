namespace DownloadManager.UI.Core.Model
{
    /// <summary>
    /// The installer's partner file; InstallService reads it once and caches it.
    /// </summary>
    public class PartnerInfo
    {
    }
}
