/*
 * Tracks one download for the list view and raises PropertyChanged so bindings follow Status,
 * Speed and IsSelected. Resume attaches to a downloader, resets the speed clock and starts the
 * download. Data events add up bytes into a Speed reading about once a second. On completion,
 * Speed is cleared, the item is marked Completed and CurrentDownloadCompleted is raised. Stop
 * pauses the current downloader. Two items are equal when their Url and FilePath match.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using Toqe.Downloader.Business.Contract;

namespace DownloadManager.UI.Core.Model
{
    /// <summary>
    /// One download in the list. The downloader is not written to the recover file; Url and
    /// FilePath identify the item.
    /// </summary>
    public class DownloadItem : INotifyPropertyChanged
    {
        private IDownload _download;
        private DownloadStatus _status;
        private bool _isSelected;
        private string _speed;
        /// <summary>
        /// Together with _bytesSinceSpeed, this measures the bytes received since the last Speed
        /// update.
        /// </summary>
        private readonly Stopwatch _speedWatch = new Stopwatch();
        private long _bytesSinceSpeed;

        public DownloadItem()
        {
        }

        public DownloadItem(string url, string filePath, IDownload download)
        {
            Url = url;
            FilePath = filePath;
            Resume(download);
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public event EventHandler CurrentDownloadCompleted;

        public string Url { get; set; }

        public string FilePath { get; set; }

        public DownloadStatus Status
        {
            get { return _status; }
            set
            {
                _status = value;
                NotifyPropertyChanged("Status");
            }
        }

        public bool IsSelected
        {
            get { return _isSelected; }
            set
            {
                _isSelected = value;
                NotifyPropertyChanged("IsSelected");
            }
        }

        public string Speed
        {
            get { return _speed; }
            set
            {
                _speed = value;
                NotifyPropertyChanged("Speed");
            }
        }

        /// <summary>
        /// Pauses the download; what the file holds stays for Resume.
        /// </summary>
        public void Stop()
        {
            if (_download != null)
            {
                _download.Stop();
            }
            Status = DownloadStatus.Paused;
        }

        /// <summary>
        /// Carries on with a new downloader from what the file already holds.
        /// </summary>
        public void Resume(IDownload download)
        {
            _download = download;
            download.DataReceived += Download_DataReceived;
            download.DownloadCompleted += Download_DownloadCompleted;
            Status = DownloadStatus.Running;
            _bytesSinceSpeed = 0;
            _speedWatch.Restart();
            download.Start();
        }

        private void Download_DataReceived(object sender, DownloadDataReceivedEventArgs e)
        {
            _bytesSinceSpeed += e.Count;
            if (_speedWatch.ElapsedMilliseconds >= 1000)
            {
                // The rate divides by the actual elapsed time, not one second, because the check
                // runs only when data arrives. For example, 2,621,440 bytes over 1.25 s is 2560 KB
                // / 1.25 = 2048.0 KB/s.
                Speed = string.Format("{0:0.0} KB/s", _bytesSinceSpeed / 1024.0 / _speedWatch.Elapsed.TotalSeconds);
                _bytesSinceSpeed = 0;
                _speedWatch.Restart();
            }
        }

        private void Download_DownloadCompleted(object sender, EventArgs e)
        {
            // Clearing Speed drops the last rate once nothing more is being received.
            Speed = string.Empty;
            Status = DownloadStatus.Completed;
            CurrentDownloadCompleted?.Invoke(this, EventArgs.Empty);
        }

        private void NotifyPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        public override bool Equals(object obj)
        {
            DownloadItem other = obj as DownloadItem;
            // Equality and the hash use only Url and FilePath, so status and downloader have no
            // effect; the same URL saved to two different paths gives two distinct items.
            return other != null && other.Url == Url && other.FilePath == FilePath;
        }

        public override int GetHashCode()
        {
            return (Url + "|" + FilePath).GetHashCode();
        }
    }
}
