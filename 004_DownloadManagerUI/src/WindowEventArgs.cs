using System;

namespace DownloadManager.UI
{
    /// <summary>
    /// Asks the main window to show a URL to download.
    /// </summary>
    public class WindowEventArgs : EventArgs
    {
        public string FileDownloadUrl { get; set; }

        public bool LaunchDownloads { get; set; }
    }
}
