/*
 * A small HTTP file server for download tests. It listens on a free loopback port, one task
 * accepts requests and hands each to Serve on a task of its own, and the content is 200000 random
 * bytes from a fixed seed. Serve records every Range header in Ranges, in the order requests
 * arrive, and Dispose opens the gate so no response stays blocked.
 */
using System;
using System.Collections.Concurrent;
using System.Net;
using System.Threading;
using System.Threading.Tasks;

namespace DownloadManager.Tests
{
    /// <summary>
    /// Serves one file on a loopback port, honouring "Range: bytes=N-". While Gate is reset, a
    /// response stops after the first half of the file until the gate opens.
    /// </summary>
    public class FileServer : IDisposable
    {
        public readonly byte[] Content = new byte[200000];
        public readonly ManualResetEventSlim Gate = new ManualResetEventSlim(true);
        public readonly ConcurrentQueue<string> Ranges = new ConcurrentQueue<string>();
        public readonly string Url = "http://127.0.0.1:" + Loopback.FreePort() + "/file.bin";
        private readonly HttpListener _listener = new HttpListener();

        public FileServer()
        {
            new Random(7).NextBytes(Content);
            // An HttpListener prefix must end in "/", so the file name is cut from the URL to
            // leave the base address.
            _listener.Prefixes.Add(Url.Replace("file.bin", ""));
            _listener.Start();
            Task.Run(() =>
            {
                while (_listener.IsListening)
                {
                    HttpListenerContext context = _listener.GetContext();
                    Task.Run(() => Serve(context));
                }
            });
        }

        public int Half
        {
            get { return Content.Length / 2; }
        }

        private void Serve(HttpListenerContext context)
        {
            try
            {
                string range = context.Request.Headers["Range"];
                Ranges.Enqueue(range);
                // "bytes=100000-" gives 100000, and no header gives 0. Offset 0 leaves the default
                // status 200, and any larger offset sends 206 with a Content-Range header.
                int offset = range == null ? 0 : int.Parse(range.Substring("bytes=".Length).TrimEnd('-'));
                if (offset > 0)
                {
                    context.Response.StatusCode = 206;
                    context.Response.AddHeader("Content-Range", "bytes " + offset + "-" + (Content.Length - 1) + "/" + Content.Length);
                }
                context.Response.ContentLength64 = Content.Length - offset;
                if (offset < Half)
                {
                    // For offset 0, bytes 0 to 99999 are sent and flushed so the client really
                    // receives them, then the response waits up to 20 seconds on Gate before it
                    // sends the second half.
                    context.Response.OutputStream.Write(Content, offset, Half - offset);
                    context.Response.OutputStream.Flush();
                    Gate.Wait(20000);
                    offset = Half;
                }
                context.Response.OutputStream.Write(Content, offset, Content.Length - offset);
                context.Response.Close();
            }
            catch (Exception)
            {
                // A client that aborts mid-response makes a write throw, and the response is then
                // aborted instead of closed.
                context.Response.Abort();
            }
        }

        public void Dispose()
        {
            Gate.Set();
            _listener.Close();
        }
    }
}
