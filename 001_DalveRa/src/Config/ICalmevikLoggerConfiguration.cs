using NLog.Targets;

namespace DalveRa.Config
{
    /// <summary>
    /// Settings Logger reads to build its NLog targets and rules.
    /// </summary>
    public interface ICalmevikLoggerConfiguration
    {
        /// <summary>
        /// JSON map of target class names to the levels wanted, e.g. {"FileTarget":"Info,Error"}.
        /// </summary>
        string Targets { get; }

        string FlowHostSchema { get; }

        string FlowHostName { get; }

        int FlowPort { get; }

        string FlowEndPoint { get; }

        string FlowApplicationId { get; }

        bool IncludeLayout { get; }

        string SimpleLayout { get; }

        string VerboseLayout { get; }

        string FileName { get; }

        bool KeepFileOpen { get; }

        string ArchiveFileName { get; }

        ArchiveNumberingMode ArchiveNumbering { get; }

        long ArchiveAboveSize { get; }

        int MaxArchiveFiles { get; }

        string SmtpServer { get; }

        int SmtpPort { get; }

        string SmtpUsername { get; }

        string SmtpPassword { get; }

        SmtpAuthenticationMode SmtpAuthentication { get; }

        bool EnableSsl { get; }

        string MailFrom { get; }

        string MailTo { get; }

        string MailSubject { get; }

        /// <summary>
        /// Level names switched off on every target, e.g. "Debug,Trace".
        /// </summary>
        string DisableLoggingForLevel { get; }
    }
}
