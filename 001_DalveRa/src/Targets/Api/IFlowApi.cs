using DalveRa.Targets.Model;

namespace DalveRa.Targets.Api
{
    /// <summary>
    /// The Flow event service's HTTP API.
    /// </summary>
    public interface IFlowApi
    {
        void Log(EventBody eventBody, string eventType, string applicationId, int eventVersion);
    }
}
