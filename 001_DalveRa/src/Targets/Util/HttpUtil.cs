/*
 * Posts a JSON string to a URI built from a fixed scheme, host and port plus a per-call path and
 * query, using WebClient's asynchronous upload, with a UTF-8 JSON Content-Type added before the
 * caller's headers. SendAsync keeps the last URI, body and headers in fields, which
 * WebClient_UploadStringCompleted reads to turn an upload error into a FlowHttpResponseException;
 * each call overwrites those fields.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Text;

namespace DalveRa.Targets.Util
{
    class HttpUtil
    {
        private readonly Dictionary<String, String> _defaultHeaderMap;
        private Dictionary<String, String> _headerParams;
        private readonly String _scheme;
        private readonly String _hostName;
        private readonly int _port;
        private Uri _uri;
        private String _postBody;

        public HttpUtil(String scheme, String hostName, int port)
        {
            _scheme = scheme;
            _hostName = hostName;
            _port = port;
            _defaultHeaderMap = new Dictionary<String, String>();
            _defaultHeaderMap.Add("Content-Type", "application/json;charset=utf-8");
        }

        /// <summary>
        /// queryParams and headerParams must not be null; pass empty dictionaries when there are
        /// none.
        /// </summary>
        public void SendAsync(String path, String postBody, Dictionary<String, String> queryParams,
            Dictionary<String, String> headerParams)
        {
            _uri = this.BuildUri(path, queryParams);
            _postBody = postBody;
            _headerParams = headerParams;
            using (WebClient webClient = new WebClient())
            {
                foreach (var headerParam in this._defaultHeaderMap)
                {
                    webClient.Headers.Add(headerParam.Key, headerParam.Value);
                }

                foreach (var headerParam in headerParams)
                {
                    webClient.Headers.Add(headerParam.Key, headerParam.Value);
                }

                webClient.UploadStringAsync(_uri, _postBody);
            }
        }

        private void WebClient_UploadStringCompleted(object sender, UploadStringCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                // Headers are flattened into key:value; pairs, so {X-Id: 7} gives "X-Id:7; ".
                String headerString = "";
                foreach (var headerParam in this._headerParams)
                {
                    headerString = headerString + headerParam.Key + ":" + headerParam.Value + "; ";
                }

                // BadRequest stands for a failure that got no HTTP response, such as an unreachable host.
                HttpWebResponse response = (e.Error as WebException)?.Response as HttpWebResponse;
                throw new FlowHttpResponseException(response?.StatusCode ?? HttpStatusCode.BadRequest, e.Error.Message, _uri.ToString(), _postBody,
                    headerString);
            }
        }

        /// <summary>
        /// Joins the query pairs as key=value with &amp; and drops the trailing &amp;, so {a:1,
        /// b:2} gives a=1&amp;b=2, with keys and values left unencoded. An empty scheme or host and
        /// a zero port leave UriBuilder's own defaults in place: http, localhost and the scheme's
        /// default port.
        /// </summary>
        private Uri BuildUri(String path, Dictionary<String, String> queryParams)
        {
            StringBuilder queryText = new StringBuilder("");
            foreach (var queryParam in queryParams)
            {
                queryText.Append(queryParam.Key + "=" + queryParam.Value + "&");
            }

            if (queryText.Length > 0)
            {
                queryText.Remove(queryText.Length - 1, 1);
            }

            UriBuilder builder = new UriBuilder();
            if (!String.IsNullOrEmpty(_scheme))
                builder.Scheme = _scheme;
            if (!String.IsNullOrEmpty(_hostName))
                builder.Host = _hostName;
            if (_port != 0)
                builder.Port = _port;
            if (!String.IsNullOrEmpty(path))
                builder.Path = path;
            if (!String.IsNullOrEmpty(queryText.ToString()))
                builder.Query = queryText.ToString();

            return builder.Uri;
        }
    }
}
