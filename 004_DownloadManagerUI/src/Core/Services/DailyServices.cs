/*
 * Sends a usage ping every 24 hours. Each timer firing starts a new thread that reports the
 * download count, the startup, security and partner settings, and an event type through
 * EventService. Instance creates the object lazily as a singleton, so the timer is armed on first
 * access. FirstRunEvent sends the same fields with a different event type on the caller's thread.
 */
using DownloadManager.Events;
using log4net;
using System;
using System.Timers;

namespace DownloadManager.UI.Core.Services
{
    public class DailyServices
    {
        static readonly ILog log = LogManager.GetLogger(typeof(DailyServices));
        Timer sendDailyDataReportTimer;
        static object _sync = new object();
        static DailyServices _instance;
        static readonly string FirstRunEventType = "FirstRun";
        static readonly string DailyPingEventType = "Daily";

        public Timer SendDailyDataReportTimer
        {
            get
            {
                return sendDailyDataReportTimer;
            }
            set
            {
                sendDailyDataReportTimer = value;
            }
        }

        public DailyServices()
        {
            // The interval is 86,400,000 ms. With AutoReset the timer keeps firing once a day, so
            // the first daily report comes a full day after construction, not at start.
            sendDailyDataReportTimer = new Timer(TimeSpan.FromHours(24).TotalMilliseconds);
            SendDailyDataReportTimer.AutoReset = true;
            SendDailyDataReportTimer.Elapsed += new ElapsedEventHandler(SendDailyDataReportTimer_Elapsed);
            SendDailyDataReportTimer.Start();
        }


        public static DailyServices Instance
        {
            get
            {
                // Double-checked locking. The outer check skips the lock once the instance exists.
                // The inner check stops two threads that both saw null from each building an
                // instance and starting a second timer.
                if (_instance == null){
                    lock (_sync)
                    {
                        if (_instance == null)
                            _instance = new DailyServices();
                         
                    }
                }
                return _instance;
            }
        }


        /// <summary>
        /// These read saved user settings on every call, so each report carries the values current
        /// at send time.
        /// </summary>
        public int TotalDownload
        {
            get
            {
                return Properties.Settings.Default.DownloadCount;
            }
        }

        public bool RunOnStartup
        {
            get
            {
                return Properties.Settings.Default.RunOnStartup;
            }
        }

        public bool SecuritySetting
        {
            get
            {
                return Properties.Settings.Default.SecuritySetting;
            }
        }

        public string PartnerName
        {
            get
            {
                return Properties.Settings.Default.PartnerName;
            }
        }

        internal void SendDailyDataReportTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            // Running the report on its own thread lets the timer callback return at once.
            // Exceptions there are caught and logged in SendDailyReportOnNewThread.
            System.Threading.Thread thread = new System.Threading.Thread(new System.Threading.ThreadStart(SendDailyReportOnNewThread));
            thread.Start();
        }

        internal void SendDailyReportOnNewThread()
        {
            try
            {
                EventService.Instance.DailyPingEvent(DailyPingEventType, TotalDownload, RunOnStartup, SecuritySetting, PartnerName);
            }
            catch (Exception ex)
            {
                log.Error(ex.Message, ex);
            }
        }

        /// <summary>
        /// Unlike the daily report, this has no try/catch, so an exception from EventService
        /// reaches the caller.
        /// </summary>
        internal void FirstRunEvent()
        {
            EventService.Instance.DailyPingEvent(FirstRunEventType, TotalDownload, RunOnStartup, SecuritySetting, PartnerName);
        }
    }
}
