// Stand-in for the Toqe.Downloader library, which no package registry serves: only what the
// download manager calls. ResumingFileDownload does a real HTTP download into a file, carrying on
// from what the file already holds with a Range request.
using System;
using System.IO;
using System.Net;
using System.Threading;

namespace Toqe.Downloader.Business.Contract
{
    public class DownloadDataReceivedEventArgs : EventArgs
    {
        public DownloadDataReceivedEventArgs(int count)
        {
            Count = count;
        }

        public int Count { get; private set; }
    }

    public interface IDownload
    {
        event EventHandler<DownloadDataReceivedEventArgs> DataReceived;

        event EventHandler DownloadCompleted;

        void Start();

        void Stop();
    }
}

namespace Toqe.Downloader.Business.Download
{
    using Toqe.Downloader.Business.Contract;

    public class ResumingFileDownload : IDownload
    {
        private readonly Uri _url;
        private readonly string _filePath;
        private volatile bool _stopped;
        private volatile HttpWebRequest _request;

        public ResumingFileDownload(Uri url, string filePath)
        {
            _url = url;
            _filePath = filePath;
        }

        public event EventHandler<DownloadDataReceivedEventArgs> DataReceived;

        public event EventHandler DownloadCompleted;

        public void Start()
        {
            new Thread(Run) { IsBackground = true }.Start();
        }

        public void Stop()
        {
            _stopped = true;
            HttpWebRequest request = _request;
            if (request != null)
            {
                request.Abort();
            }
        }

        private void Run()
        {
            try
            {
                long offset = File.Exists(_filePath) ? new FileInfo(_filePath).Length : 0;
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(_url);
                if (offset > 0)
                {
                    request.AddRange(offset);
                }
                _request = request;
                if (_stopped)
                {
                    return;
                }

                using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
                using (Stream body = response.GetResponseStream())
                using (FileStream file = new FileStream(_filePath, response.StatusCode == HttpStatusCode.PartialContent ? FileMode.Append : FileMode.Create))
                {
                    byte[] buffer = new byte[8192];
                    int count;
                    while (!_stopped && (count = body.Read(buffer, 0, buffer.Length)) > 0)
                    {
                        file.Write(buffer, 0, count);
                        DataReceived?.Invoke(this, new DownloadDataReceivedEventArgs(count));
                    }
                }
            }
            catch (WebException ex)
            {
                // 416: the file already holds every byte the server has.
                HttpWebResponse response = ex.Response as HttpWebResponse;
                if (_stopped || response == null || response.StatusCode != HttpStatusCode.RequestedRangeNotSatisfiable)
                {
                    return;
                }
            }
            catch (Exception)
            {
                return;
            }

            if (!_stopped)
            {
                DownloadCompleted?.Invoke(this, EventArgs.Empty);
            }
        }
    }
}
