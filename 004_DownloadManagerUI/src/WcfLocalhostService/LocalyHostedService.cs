namespace DownloadManager.UI.WcfLocalhostService
{
    /// <summary>
    /// The local endpoint App hosts: a URL sent to it is shown in the main window to download.
    /// </summary>
    public class LocalyHostedService : ILocalyHostedService
    {
        public string CheckMurls(string urlHash)
        {
            App.Current.Dispatcher.Invoke(() => App.MainWin.ShowWindow(urlHash, Properties.Settings.Default.AutoLaunchDownloads));
            return urlHash;
        }
    }
}
