using System;
using Toqe.Downloader.Business.Contract;
using Toqe.Downloader.Business.Download;

namespace DownloadManager.UI.Core.Helpers
{
    public class DownloaderService
    {
        /// <summary>
        /// The downloader that fetches url into filePath, carrying on from what the file holds.
        /// </summary>
        public static IDownload PerformDownload(string url, string filePath)
        {
            return new ResumingFileDownload(new Uri(url), filePath);
        }

        /// <summary>
        /// Counts one more download in the settings.
        /// </summary>
        public static void SaveDownload()
        {
            Properties.Settings.Default.DownloadCount++;
            Properties.Settings.Default.Save();
        }
    }
}
