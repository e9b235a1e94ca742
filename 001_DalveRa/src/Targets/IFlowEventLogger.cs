using DalveRa.Targets.Model;

namespace DalveRa.Targets
{
    /// <summary>
    /// Sends events to the Flow event service.
    /// </summary>
    public interface IFlowEventLogger
    {
        /// <summary>
        /// Sends one event; a failed send is tried once more.
        /// </summary>
        /// <param name="eventBody">The event, whose Data is required.</param>
        /// <param name="eventType">The event type, required.</param>
        /// <param name="eventVersion">The version of the event type.</param>
        void Log(EventBody eventBody, string eventType, int eventVersion);
    }
}
