// Stand-in, not the real service: a small recording HTTP server on 127.0.0.1 for the Flow event
// service and the SOAP install/uninstall tracking services. It prints each request it gets and
// answers 200; a SOAP call gets an empty SOAP envelope back.
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;

namespace Stubs
{
    public class RecordedRequest
    {
        public string Method { get; set; }

        public string PathAndQuery { get; set; }

        public WebHeaderCollection Headers { get; set; }

        public string Body { get; set; }

        public override string ToString()
        {
            return Method + " " + PathAndQuery + Environment.NewLine + Headers + Body + Environment.NewLine;
        }
    }

    public class RecordingServer : IDisposable
    {
        private const string Soap11 = "http://schemas.xmlsoap.org/soap/envelope/";
        private const string Soap12 = "http://www.w3.org/2003/05/soap-envelope";
        private readonly HttpListener _listener = new HttpListener();
        private readonly Action<RecordedRequest> _onRequest;

        public RecordingServer(int port, Action<RecordedRequest> onRequest)
        {
            _onRequest = onRequest;
            _listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            _listener.Start();
            new Thread(Listen) { IsBackground = true }.Start();
        }

        private void Listen()
        {
            while (_listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = _listener.GetContext();
                }
                catch (Exception)
                {
                    return;
                }

                HttpListenerRequest request = context.Request;
                RecordedRequest recorded = new RecordedRequest { Method = request.HttpMethod, PathAndQuery = request.Url.PathAndQuery, Headers = new WebHeaderCollection() };
                recorded.Headers.Add(request.Headers);
                using (StreamReader reader = new StreamReader(request.InputStream, Encoding.UTF8))
                {
                    recorded.Body = reader.ReadToEnd();
                }

                string contentType = request.ContentType ?? string.Empty;
                string soapNamespace = contentType.StartsWith("application/soap+xml") ? Soap12 : request.Headers["SOAPAction"] != null ? Soap11 : null;
                byte[] answer = new byte[0];
                if (soapNamespace != null)
                {
                    context.Response.ContentType = contentType;
                    answer = Encoding.UTF8.GetBytes("<s:Envelope xmlns:s=\"" + soapNamespace + "\"><s:Body/></s:Envelope>");
                }

                context.Response.StatusCode = 200;
                context.Response.OutputStream.Write(answer, 0, answer.Length);
                context.Response.Close();
                _onRequest(recorded);
            }
        }

        public void Dispose()
        {
            _listener.Close();
        }

        public static void Main(string[] args)
        {
            int port = int.Parse(args[0]);
            using (new RecordingServer(port, r => Console.WriteLine(r)))
            {
                Console.WriteLine("Recording requests on http://127.0.0.1:" + port + "/");
                Thread.Sleep(Timeout.Infinite);
            }
        }
    }
}
