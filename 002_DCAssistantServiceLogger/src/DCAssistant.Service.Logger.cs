/*
 * Sets up log4net logging for a Windows service by attaching appenders to the shared root logger.
 * Setup and SetupWcfLog each build a timestamped layout, add a size-limited file appender and a
 * bounded in-memory appender, and open the root to every level. Appenders are only added, never
 * removed, so each call adds to those already attached.
 */
using System;
using System.IO;
using log4net; using log4net.Appender; using log4net.Core; using log4net.Layout; using log4net.Repository.Hierarchy;

namespace DCAssistant.Service.Logger {
    public class Logger {
        public static void Setup() {
            string logFilePath = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + @"\Adaware\Download Companion\Logs\" + @"WindowsService\DCAssistantServiceLog.log";

            Hierarchy logHierarchy = (Hierarchy)LogManager.GetRepository();
            PatternLayout layout = new PatternLayout();
            // %-5p pads the level to five characters with no separator, so "INFO" becomes "INFO "
            // directly followed by the timestamp.
            layout.ConversionPattern = @"%-5p%d{yyyy-MM-dd HH:mm:ss} – %m%n";
            layout.ActivateOptions();

            RollingFileAppender fileappender = new RollingFileAppender();
            fileappender.AppendToFile = true;
            fileappender.File = logFilePath;
            fileappender.Layout = layout;
            // With size rolling and zero backups, a file that passes 10MB is truncated in place,
            // so only one file is kept.
            fileappender.MaxSizeRollBackups = 0;
            fileappender.MaximumFileSize = "10MB";
            fileappender.RollingStyle = RollingFileAppender.RollingMode.Size;
            fileappender.StaticLogFileName = true;
            // ActivateOptions opens the file, so it must follow every property assignment above.
            fileappender.ActivateOptions();
            logHierarchy.Root.AddAppender(fileappender);

            MemoryAppender appender = new BoundedMemoryAppender();
            appender.ActivateOptions();
            logHierarchy.Root.AddAppender(appender);

            logHierarchy.Root.Level = Level.All;
            // Marking the hierarchy configured stops log4net from treating this programmatic setup
            // as missing configuration.
            logHierarchy.Configured = true;
        }

        public static void SetupWcfLog() {
            // Both methods target the same root, so calling both sends every event to both files.
            string logFilePath = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + @"\Adaware\Download Companion\Logs\" + @"WindowsService\Wcf.log";

            Hierarchy logHierarchy = (Hierarchy)LogManager.GetRepository();
            PatternLayout layout = new PatternLayout();
            layout.ConversionPattern = @"%-5p%d{yyyy-MM-dd HH:mm:ss} – %m%n";
            layout.ActivateOptions();

            RollingFileAppender fileappender = new RollingFileAppender();
            fileappender.AppendToFile = true;
            fileappender.File = logFilePath;
            fileappender.Layout = layout;
            fileappender.MaxSizeRollBackups = 0;
            fileappender.MaximumFileSize = "10MB";
            fileappender.RollingStyle = RollingFileAppender.RollingMode.Size;
            fileappender.StaticLogFileName = true;
            fileappender.ActivateOptions();
            logHierarchy.Root.AddAppender(fileappender);

            MemoryAppender appender = new BoundedMemoryAppender();
            appender.ActivateOptions();
            logHierarchy.Root.AddAppender(appender);

            logHierarchy.Root.Level = Level.All;
            logHierarchy.Configured = true;
        }
    }

    /// <summary>
    /// Memory appender for the long-running service: on reaching MaxEvents it is cleared, as the
    /// log file is truncated at its size limit, so it never grows without bound.
    /// </summary>
    class BoundedMemoryAppender : MemoryAppender {
        const int MaxEvents = 1000;

        protected override void Append(LoggingEvent loggingEvent) {
            // When the list holds 1000 events, the 1001st clears it first, leaving a list of one.
            if (m_eventsList.Count >= MaxEvents) {
                Clear();
            }
            base.Append(loggingEvent);
        }
    }
}
