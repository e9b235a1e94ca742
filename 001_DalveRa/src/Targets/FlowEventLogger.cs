/*
 * Sends one Flow event through a FlowApi built from the given configuration, rejecting a missing
 * event type or payload and making at most two attempts: the first failure of any kind triggers
 * one repeat, and a failure on the repeat propagates to the caller.
 */
using System;
using DalveRa.Targets.Api;
using DalveRa.Targets.Model;

namespace DalveRa.Targets
{
    /// <inheritdoc />
    public class FlowEventLogger : IFlowEventLogger
    {
        private IFlowApi _flowApi;
        private readonly string _flowApplicationId;
        private Action<string> _flowErrorLogAction;

        public FlowEventLogger(FlowProviderConfiguration config)
        {
            _flowApi = new FlowApi(config.FlowHostSchema, config.FlowHostName, config.FlowPort, config.EndPoint);
            _flowApplicationId = config.FlowApplicationId;
            _flowErrorLogAction = config.FlowErrorLogAction;
        }

        /// <inheritdoc />
        public void Log(EventBody eventBody, string eventType, int eventVersion)
        {
            if (eventType == null || eventBody.Data == null)
            {
                throw new ArgumentNullException();
            }

            Log(eventBody, eventType, eventVersion, true);
        }

        /// <summary>
        /// retry is true only on the public path, so the recursion stops after one repeat, and
        /// throw; rethrows the second failure with its stack trace intact.
        /// </summary>
        private void Log(EventBody eventBody, string eventType, int eventVersion, bool retry)
        {
            try
            {
                _flowApi.Log(eventBody, eventType, _flowApplicationId, eventVersion);
            }
            catch (Exception)
            {
                if (retry)
                {
                    Log(eventBody, eventType, eventVersion, false);
                    return;
                }

                throw;
            }
        }
    }
}
