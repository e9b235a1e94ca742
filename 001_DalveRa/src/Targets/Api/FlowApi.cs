using System.Collections.Generic;
using DalveRa.Targets.Model;
using DalveRa.Targets.Util;

namespace DalveRa.Targets.Api
{
    /// <summary>
    /// Posts an event's data as JSON to scheme://host:port/endpoint, with the event type and
    /// version in the query and the application id in a header.
    /// </summary>
    public class FlowApi : IFlowApi
    {
        private readonly HttpUtil _httpUtil;
        private readonly string _endPoint;

        public FlowApi(string scheme, string host, int port, string endPoint)
        {
            _httpUtil = new HttpUtil(scheme, host, port);
            _endPoint = endPoint;
        }

        public void Log(EventBody eventBody, string eventType, string applicationId, int eventVersion)
        {
            Dictionary<string, string> queryParams = new Dictionary<string, string>();
            queryParams.Add("eventType", eventType);
            queryParams.Add("eventVersion", eventVersion.ToString());

            Dictionary<string, string> headerParams = new Dictionary<string, string>();
            headerParams.Add("ApplicationId", applicationId);

            _httpUtil.SendAsync(_endPoint, SimpleJson.SerializeDynamic(eventBody.Data), queryParams, headerParams);
        }
    }
}
