/*
 * Holds the logger settings as settable properties behind the read-only interface, so a caller can
 * set only the values it needs in an object initializer and keep the rest of the defaults. Left
 * unchanged, Targets names a console and a file target, the file rolls into numbered archives, and
 * the Flow and mail settings stay empty or at fixed values.
 */
using NLog.Targets;

namespace DalveRa.Config
{
    /// <summary>
    /// Logger settings with defaults that give a console and file logger on their own.
    /// </summary>
    public class CalmevikLoggerConfiguration : ICalmevikLoggerConfiguration
    {
        /// <summary>
        /// The default JSON lists Info through Fatal for both targets and leaves out Trace and
        /// Debug.
        /// </summary>
        public string Targets { get; set; } = "{\"ConsoleTarget\":\"Info,Warn,Error,Fatal\",\"FileTarget\":\"Info,Warn,Error,Fatal\"}";

        public string FlowHostSchema { get; set; } = "https";

        public string FlowHostName { get; set; }

        public int FlowPort { get; set; }

        public string FlowEndPoint { get; set; } = "v1/event-stat";

        public string FlowApplicationId { get; set; }

        public bool IncludeLayout { get; set; }

        public string SimpleLayout { get; set; } = "${longdate} ${level} ${callsite} ${message}";

        public string VerboseLayout { get; set; } = "${longdate} ${level} ${message} ${exception} ${stacktrace}";

        public string FileName { get; set; } = "${basedir}/logs/log.txt";

        public bool KeepFileOpen { get; set; }

        public string ArchiveFileName { get; set; } = "${basedir}/logs/archive/log.{#}.txt";

        public ArchiveNumberingMode ArchiveNumbering { get; set; } = ArchiveNumberingMode.Rolling;

        /// <summary>
        /// 10485760 bytes is 10 × 1024 × 1024, so the file is archived once it grows past 10 MiB.
        /// </summary>
        public long ArchiveAboveSize { get; set; } = 10485760;

        public int MaxArchiveFiles { get; set; } = 10;

        public string SmtpServer { get; set; }

        public int SmtpPort { get; set; } = 25;

        public string SmtpUsername { get; set; }

        public string SmtpPassword { get; set; }

        public SmtpAuthenticationMode SmtpAuthentication { get; set; } = SmtpAuthenticationMode.None;

        public bool EnableSsl { get; set; }

        public string MailFrom { get; set; }

        public string MailTo { get; set; }

        public string MailSubject { get; set; }

        public string DisableLoggingForLevel { get; set; }
    }
}
