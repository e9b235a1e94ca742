using System;

namespace DalveRa.Targets.Model
{
    /// <summary>
    /// Where and as which application FlowEventLogger sends its events.
    /// </summary>
    public class FlowProviderConfiguration
    {
        public string FlowHostSchema { get; set; }

        public string FlowHostName { get; set; }

        public int FlowPort { get; set; }

        public string EndPoint { get; set; }

        public string FlowApplicationId { get; set; }

        public Action<string> FlowErrorLogAction { get; set; }
    }
}
