/*
 * Runs a recording stub server on a loopback port picked at construction and hands it
 * Requests.Add, so each request it records goes into a blocking queue. Tests point a client at Url
 * and take requests in arrival order with Next. Disposing stops the server. The assembly attribute
 * runs the tests one at a time.
 */
using System.Collections.Concurrent;
using System.Net;
using System.Net.Sockets;
using Stubs;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DownloadManager.Tests
{
    /// <summary>
    /// The recording stub on a free loopback port, with the requests it got.
    /// </summary>
    public class Loopback : System.IDisposable
    {
        public readonly BlockingCollection<RecordedRequest> Requests = new BlockingCollection<RecordedRequest>();
        public readonly int Port = FreePort();
        private readonly RecordingServer _server;

        public Loopback()
        {
            _server = new RecordingServer(Port, Requests.Add);
        }

        public string Url
        {
            get { return "http://127.0.0.1:" + Port + "/"; }
        }

        public RecordedRequest Next()
        {
            RecordedRequest request;
            // Waits up to ten seconds for a request; on timeout the test fails with this message
            // instead of hanging.
            Assert.True(Requests.TryTake(out request, 10000), "no request reached the stub");
            return request;
        }

        public static int FreePort()
        {
            // Binding to port 0 makes the OS choose an unused port, which is read back and
            // released for the stub to bind.
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        public void Dispose()
        {
            _server.Dispose();
        }
    }
}
