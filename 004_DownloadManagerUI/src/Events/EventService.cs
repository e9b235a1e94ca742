/*
 * Sends usage events through a DalveRa logger configured from the app settings with only the Flow
 * target. The singleton is created lazily under a lock. Every read of FlowLogger asks
 * Logger.GetLogger with a new configuration object. DailyPingEvent builds an anonymous object of
 * machine, install, version and usage fields and logs it at Info with event version 1.
 */
using System.Reflection;
using DalveRa;
using DalveRa.Config;
using DownloadManager.UI.Core.Services;
using DownloadManager.UI.Properties;
using Melraria.AppCore.Services;

namespace DownloadManager.Events
{
    /// <summary>
    /// Sends usage events to the Flow event service through DalveRa's Flow target.
    /// </summary>
    public class EventService
    {
        private const int EventVersion = 1;
        static readonly object _sync = new object();
        static EventService _instance;

        public static EventService Instance
        {
            get
            {
                // The null check runs inside the lock, so concurrent first calls all get one
                // instance.
                lock (_sync)
                {
                    if (_instance == null)
                        _instance = new EventService();
                }
                return _instance;
            }
        }

        private static ILogger FlowLogger
        {
            get
            {
                // Targets lists only FlowNetTarget, at Info, which matches DailyPingEvent logging
                // at Info.
                return Logger.GetLogger("DownloadManager.Events", new CalmevikLoggerConfiguration
                {
                    Targets = "{\"FlowNetTarget\":\"Info\"}",
                    FlowHostSchema = Settings.Default.FlowHostSchema,
                    FlowHostName = Settings.Default.FlowHostName,
                    FlowPort = Settings.Default.FlowPort,
                    FlowApplicationId = Settings.Default.FlowApplicationId
                });
            }
        }

        public void DailyPingEvent(string eventType, int totalDownload, bool runOnStartup, bool securitySetting, string partnerName)
        {
            // Version is null when GetCurrentVersion returns null, through the ?. operator.
            var data = new
            {
                MachineId = ApplicationService.GetUserMachineUniqueID(),
                InstallId = InstallService.GetInstallId(),
                Version = ApplicationService.GetCurrentVersion(Assembly.GetExecutingAssembly())?.ToString(),
                TotalDownload = totalDownload,
                RunOnStartup = runOnStartup,
                SecuritySetting = securitySetting,
                PartnerName = partnerName
            };

            FlowLogger.Info(data, eventType, EventVersion);
        }
    }
}
