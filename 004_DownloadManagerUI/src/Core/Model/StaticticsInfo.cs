namespace DownloadManager.UI.Core.Model
{
    /// <summary>
    /// The installer's statistics file, which holds the install id.
    /// </summary>
    public class StaticticsInfo
    {
        public string InstallID { get; set; }
    }
}
