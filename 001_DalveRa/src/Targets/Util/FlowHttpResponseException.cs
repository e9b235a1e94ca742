/*
 * Carries a failed Flow request's HTTP status, request URI, posted body and flattened header text,
 * and passes the error text on as the exception message.
 */
using System;
using System.Net;

namespace DalveRa.Targets.Util
{
    public class FlowHttpResponseException : Exception
    {
        public HttpStatusCode StatusCode { get; private set; }

        public string Uri { get; private set; }

        public string Body { get; private set; }

        public string HeaderParams { get; private set; }

        public FlowHttpResponseException(HttpStatusCode statusCode, string content, string uri, string body, string headerParams) : base(content)
        {
            StatusCode = statusCode;
            Uri = uri;
            Body = body;
            HeaderParams = headerParams;
        }
    }
}
