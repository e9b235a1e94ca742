using System;
using NLog;
using NLog.Targets;
using NLog.Config;
using DalveRa.Targets.Model;

namespace DalveRa.Targets
{
    /// <summary>
    /// NLog target that sends log events to the Flow event service
    /// </summary>
    [Target("FlowNet")]
    public class FlowNetTarget : TargetWithLayout
    {
        private const int DEFAULT_VERSION = 1;

        /// <summary>
        /// Gets or sets the endpoint address. Flow webservice address
        /// </summary>
        [RequiredParameter]
        public string HostName { get; set; }

        /// <summary>
        /// Gets or sets the protocol used to connect to Flow (default & recommended value = https)
        /// </summary>
        public string HostSchema { get; set; } = "https";

        /// <summary>
        /// Gets or sets the flow webservice port
        /// </summary>
        public int Port { get; set; }

        /// <summary>
        /// Gets or sets the endpoint (default = v1/event-stat)
        /// </summary>
        public string EndPoint { get; set; } = "v1/event-stat";

        /// <summary>
        /// Gets or sets the application ID (Application specific ID, used to distinguish between applications).
        /// </summary>
        [RequiredParameter]
        public string ApplicationId { get; set; }

        /// <summary>
        /// Indicates whether to include the NLog layout info into a new data parameter. If set to true and there's already a data object parameter specified, new layout data will override the value provided in data object (default = false).
        /// </summary>
        public bool IncludeLayout { get; set; }

        /// <summary>
        /// Creates an instance of class <see cref="FlowNetTarget"/>.
        /// </summary>
        public FlowNetTarget()
        {
            
        }

        /// <summary>
        /// Creates an instance of class <see cref="FlowNetTarget"/>.
        /// </summary>
        /// <param name="name">The new target name.</param>
        /// <example>
        /// This example shows how the target can be created programmatically.
        /// <code>
        /// using NLog;
        /// using NLog.Config;
        /// using NLog.Targets;
        /// using DalveRa.Targets;
        /// 
        /// class MainClass
        /// {
        /// 	public static void Main (string[] args)
        /// 	{
        /// 		var cfg = new LoggingConfiguration ();
        /// 
        /// 		var flowTarget = new FlowNetTarget ("flow") {
        /// 			HostSchema = "https",
        /// 			HostName = "flow.example",
        /// 			Port = 443,
        /// 			EndPoint = "v1/event-stat",
        /// 			ApplicationId = "YOUR_APPLICATION_ID",
        /// 			IncludeLayout = true,
        /// 			Layout = "${longdate} ${level} ${message} ${exception} ${stacktrace}"
        /// 		};
        /// 
        /// 		cfg.AddTarget(flowTarget);
        /// 
        /// 		cfg.AddRuleForOneLevel (LogLevel.Info, flowTarget, "*");
        /// 
        /// 		LogManager.Configuration = cfg;
        /// 
        /// 		LogManager.GetLogger (typeof(MainClass).Name).Info ("This is MQ logger");
        /// 	}
        /// }
        /// </code>
        /// </example>
        public FlowNetTarget(string name) : this()
        {
            Name = name;
        }

        ~FlowNetTarget()
        {
            if (Environment.HasShutdownStarted)
                LogManager.Shutdown();
        }

        /// <summary>
        /// See <seealso cref="NLog.Targets.Target.Write(NLog.LogEventInfo)"/>.
        /// </summary>
        /// <param name="logEvent">Current log event.</param>
        protected override void Write(LogEventInfo logEvent)
        {
            Log(logEvent);
        }

        /// <summary>
        /// Works on no copy: it writes data, eventType and eventVersion back into the
        /// event's own properties, so other targets handling the same event afterwards see these
        /// values.
        /// </summary>
        private void Log(LogEventInfo logEvent)
        {
            if (logEvent.Properties.ContainsKey ("data")) {
                if ( IncludeLayout && !string.IsNullOrEmpty (logEvent.FormattedMessage)) {
                    // With IncludeLayout, existing data is wrapped together with the rendered
                    // layout rather than replaced, so the payload becomes {Data, Layout}.
                    logEvent.Properties["data"] = new { Data = logEvent.Properties["data"], Layout = Layout.Render (logEvent) };
                }
            } else if (IncludeLayout && !string.IsNullOrEmpty (logEvent.FormattedMessage)) {
                // Without caller data, the rendered layout alone becomes the payload; if
                // IncludeLayout is off or the message is empty, no data is set and the index on
                // Properties["data"] below throws.
                logEvent.Properties ["data"] = new { Layout = Layout.Render (logEvent) };
            }

            if (!logEvent.Properties.ContainsKey("eventType"))
            {
                // Fallback event type from the call site and level, e.g.
                // "OrderService.Save.ERROR".
                logEvent.Properties["eventType"] = logEvent.CallerClassName + "." + logEvent.CallerMemberName + "." + logEvent.Level.Name.ToUpper();
            }

            if (!logEvent.Properties.ContainsKey("eventVersion"))
            {
                logEvent.Properties["eventVersion"] = DEFAULT_VERSION;
            }

            EventBody body = new EventBody();
            body.Data = logEvent.Properties["data"];

            FlowEventLogger flowEventLogger = new FlowEventLogger(new FlowProviderConfiguration
            {
                FlowHostSchema = HostSchema,
                FlowHostName = HostName,
                FlowPort = Port,
                EndPoint = EndPoint,
                FlowApplicationId = ApplicationId
            });

            // The cast needs an int; the Logger stores an int? that boxes to int, and the default
            // here is an int, so both unbox.
            flowEventLogger.Log(body, logEvent.Properties["eventType"].ToString(), (int) logEvent.Properties["eventVersion"]);
        }
    }
}
