/*
 * Turns a JSON map of target names to level lists into an NLog configuration, and routes every
 * level-specific call through one NLog logger held in a static field. GetLogger creates the shared
 * Logger on first use. Only while NLog has no configuration does it build one:
 * GetDefaultConfiguration merges the caller's settings over the defaults, then
 * GetLoggingConfiguration adds a target for each recognised key and a one-level rule for each
 * level name found in that key's value. Each Trace, Debug, Info, Warn, Error and Fatal overload
 * forwards to LogInfo, which adds optional data, eventType and eventVersion properties to the
 * event before logging it. Both static fields are filled once, so the first logger name used is
 * the name every later event carries.
 */
using System;
using System.Collections.Generic;
using NLog;
using NLog.Config;
using NLog.Targets;
using DalveRa.Config;
using DalveRa.Targets;
using DalveRa.Targets.Util;

namespace DalveRa
{
    /// <summary>
    /// Both fields are static, so every Logger instance, however obtained, logs through the same
    /// NLog logger and holds no state of its own.
    /// </summary>
    public class Logger : ILogger
    {
        /// <summary>
        /// Returned by every GetLogger call once created; the loggerName passed to later calls is
        /// ignored.
        /// </summary>
        private static Logger instance;
        /// <summary>
        /// The constructor fills this only when it is empty, so a Logger built later with new and a
        /// different name still writes under the first name.
        /// </summary>
        private static NLog.Logger _logger;

        public Logger(string loggerName)
        {
            if (_logger == null)
                _logger = LogManager.GetLogger(loggerName);
        }

        /// <summary>
        /// NLog is shut down only when the process ends, so a Logger collected earlier leaves the
        /// loggers other instances hold writing.
        /// </summary>
        ~Logger()
        {
            // LogManager.Shutdown flushes and closes every NLog target, not only those used
            // through this instance.
            if (Environment.HasShutdownStarted)
                LogManager.Shutdown();
        }

        /// <summary>
        /// Passes a fresh CalmevikLoggerConfiguration, so which targets appear depends entirely on
        /// that type's default Targets JSON.
        /// </summary>
        public static Logger GetLogger(string loggerName)
        {
            return GetLogger(loggerName, new CalmevikLoggerConfiguration());
        }

        /// <summary>
        /// The config argument matters only on a call that finds NLog unconfigured; later calls
        /// return the same instance and ignore both arguments.
        /// </summary>
        public static Logger GetLogger(string loggerName, ICalmevikLoggerConfiguration config)
        {
            if (instance == null)
            {
                instance = new Logger(loggerName);
            }

            // Any configuration NLog already holds is kept. If GetLoggingConfiguration returns
            // null, null is assigned, and a later call that again finds null builds from its own
            // config.
            if (LogManager.Configuration == null)
            {
                // Assigning LogManager.Configuration makes NLog apply the new rules to the loggers
                // it has already handed out, including the shared one.
                LogManager.Configuration = GetLoggingConfiguration(config);
            }

            return instance;
        }

        /// <summary>
        /// Builds the configuration in three passes: create a target for each key present in the
        /// Targets JSON, add one rule for each level named in that key's value, then switch off, on
        /// every rule, the levels named in DisableLoggingForLevel. Example: Targets
        /// {"ConsoleTarget":"Info,Error"} with DisableLoggingForLevel "Error" gives one target
        /// named console with an Info rule and an Error rule; the Error rule is then disabled, so
        /// only Info reaches the console.
        /// </summary>
        private static LoggingConfiguration GetLoggingConfiguration(ICalmevikLoggerConfiguration config)
        {
            LoggingConfiguration cfg = new LoggingConfiguration();

            // Keys must equal the NLog target class names exactly, because the rule pass below
            // looks each target up by its runtime type name; values are free text that is searched
            // for level names.
            Dictionary<string, string> targets = SimpleJson.DeserializeObject<Dictionary<string, string>>(config.Targets);

            // Returning here skips the default merge and every target, and GetLogger then assigns
            // null.
            if (targets == null)
            {
                return null;
            }

            // The merge runs after the JSON check and replaces config, so every target below reads
            // merged values: null strings and settings left at their defaults fall back to those
            // of a fresh CalmevikLoggerConfiguration.
            config = GetDefaultConfiguration(config);

            // Only the Flow target uses SimpleLayout; the console, colored console, file and mail
            // targets use VerboseLayout.
            if (targets.ContainsKey("FlowNetTarget"))
            {
                // Target names are fixed per type (flow, console, coloredConsole, file, mail), so
                // at most one target of each kind exists.
                Target flowTarget = new FlowNetTarget("flow")
                {
                    HostSchema = config.FlowHostSchema,
                    HostName = config.FlowHostName,
                    Port = config.FlowPort,
                    EndPoint = config.FlowEndPoint,
                    ApplicationId = config.FlowApplicationId,
                    IncludeLayout = config.IncludeLayout,
                    Layout = config.SimpleLayout
                };

                cfg.AddTarget(flowTarget);
            }

            if (targets.ContainsKey("ConsoleTarget"))
            {
                Target consoleTarget = new ConsoleTarget("console")
                {
                    Layout = config.VerboseLayout
                };

                cfg.AddTarget(consoleTarget);
            }

            if (targets.ContainsKey("ColoredConsoleTarget"))
            {
                Target coloredConsoleTarget = new ColoredConsoleTarget("coloredConsole")
                {
                    Layout = config.VerboseLayout
                };

                cfg.AddTarget(coloredConsoleTarget);
            }

            if (targets.ContainsKey("FileTarget"))
            {
                Target fileTarget = new FileTarget("file")
                {
                    FileName = config.FileName,
                    KeepFileOpen = config.KeepFileOpen,
                    ArchiveFileName = config.ArchiveFileName,
                    ArchiveNumbering = config.ArchiveNumbering,
                    ArchiveAboveSize = config.ArchiveAboveSize,
                    MaxArchiveFiles = config.MaxArchiveFiles,
                    Layout = config.VerboseLayout
                };

                cfg.AddTarget (fileTarget);
            }

            if (targets.ContainsKey("MailTarget"))
            {
                // AddNewLines and Html are set to true here rather than read from config, so no
                // configuration can change them.
                Target mailTarget = new MailTarget("mail")
                {
                    SmtpServer = config.SmtpServer,
                    SmtpPort = config.SmtpPort,
                    SmtpUserName = config.SmtpUsername,
                    EnableSsl = config.EnableSsl,
                    SmtpPassword = config.SmtpPassword,
                    SmtpAuthentication = config.SmtpAuthentication,
                    From = config.MailFrom,
                    To = config.MailTo,
                    Subject = config.MailSubject,
                    Layout = config.VerboseLayout,
                    AddNewLines = true,
                    Html = true
                };
 
                cfg.AddTarget(mailTarget);
            }

            // Each target in cfg was added above only because its type name is a key, so the
            // dictionary lookups in this loop always find an entry.
            foreach (Target target in cfg.AllTargets)
            {
                // For example, a FileTarget yields "FileTarget", the same key that caused it to be
                // added.
                string targetType = target.GetType().Name;

                // Contains is an ordinal, case-sensitive substring test against NLog's level names
                // Trace, Debug, Info, Warn, Error and Fatal: "Info,Warn" adds two rules, "info"
                // adds none, and any separator or surrounding text works.
                if (targets[targetType].Contains(LogLevel.Trace.Name))
                {
                    // AddRuleForOneLevel creates a rule that enables only this level for loggers
                    // matching *, so a target gets one separate rule per level found.
                    cfg.AddRuleForOneLevel(LogLevel.Trace, target, "*");
                }

                if (targets[targetType].Contains(LogLevel.Debug.Name))
                {
                    cfg.AddRuleForOneLevel (LogLevel.Debug, target, "*");
                }
 
                if (targets[targetType].Contains(LogLevel.Info.Name))
                {
                    cfg.AddRuleForOneLevel (LogLevel.Info, target, "*");
                }
                    
                if (targets[targetType].Contains(LogLevel.Warn.Name))
                {
                    cfg.AddRuleForOneLevel(LogLevel.Warn, target, "*");
                }

                if (targets[targetType].Contains(LogLevel.Error.Name))
                {
                    cfg.AddRuleForOneLevel (LogLevel.Error, target, "*");
                }

                if (targets[targetType].Contains(LogLevel.Fatal.Name))
                {
                    cfg.AddRuleForOneLevel (LogLevel.Fatal, target, "*");
                }
            }

            // Applies to every rule, whatever target it serves, so a level named here is silenced
            // everywhere even where a target's value names it; the same case-sensitive substring
            // test is used.
            if (!string.IsNullOrEmpty(config.DisableLoggingForLevel))
            {
                // Each rule enables one level, so disabling a level changes only the rule that
                // enabled it, and the other rules are left as they were.
                foreach (LoggingRule rule in cfg.LoggingRules) 
                {
                    if (config.DisableLoggingForLevel.Contains(LogLevel.Trace.Name))
                    {
                        rule.DisableLoggingForLevel (LogLevel.Trace);
                    }

                    if (config.DisableLoggingForLevel.Contains(LogLevel.Debug.Name))
                    {
                        rule.DisableLoggingForLevel (LogLevel.Debug);
                    }

                    if (config.DisableLoggingForLevel.Contains(LogLevel.Info.Name))
                    {
                        rule.DisableLoggingForLevel(LogLevel.Info);
                    }

                    if (config.DisableLoggingForLevel.Contains(LogLevel.Warn.Name))
                    {
                        rule.DisableLoggingForLevel(LogLevel.Warn);
                    }

                    if (config.DisableLoggingForLevel.Contains(LogLevel.Error.Name))
                    {
                        rule.DisableLoggingForLevel(LogLevel.Error);
                    }

                    if (config.DisableLoggingForLevel.Contains(LogLevel.Fatal.Name))
                    {
                        rule.DisableLoggingForLevel(LogLevel.Fatal);
                    }
                }
            }

            return cfg;
        }

        /// <summary>
        /// Produces a fresh CalmevikLoggerConfiguration and copies each caller value over its
        /// default: reference settings when they are not null, value settings when they differ from
        /// the default, and ArchiveAboveSize and SmtpPort only when they are not zero. An empty
        /// string is not null and so does replace a default.
        /// </summary>
        private static ICalmevikLoggerConfiguration GetDefaultConfiguration(ICalmevikLoggerConfiguration config)
        {
            CalmevikLoggerConfiguration newConfig = new CalmevikLoggerConfiguration();

            if (config.FlowHostSchema != null)
            {
                newConfig.FlowHostSchema = config.FlowHostSchema;
            }
            if (config.FlowHostName != null)
            {
                newConfig.FlowHostName = config.FlowHostName;
            }
            if (config.FlowPort != newConfig.FlowPort)
            {
                newConfig.FlowPort = config.FlowPort;
            }
            if (config.FlowEndPoint != null)
            {
                newConfig.FlowEndPoint = config.FlowEndPoint;
            }
            if (config.FlowApplicationId != null)
            {
                newConfig.FlowApplicationId = config.FlowApplicationId;
            }
            if (config.IncludeLayout != newConfig.IncludeLayout)
            {
                newConfig.IncludeLayout = config.IncludeLayout;
            }
            if (config.SimpleLayout != null)
            {
                newConfig.SimpleLayout = config.SimpleLayout;
            }
            if (config.VerboseLayout != null)
            {
                newConfig.VerboseLayout = config.VerboseLayout;
            }
            if (config.FileName != null)
            {
                newConfig.FileName = config.FileName;
            }
            if (config.KeepFileOpen != newConfig.KeepFileOpen)
            {
                newConfig.KeepFileOpen = config.KeepFileOpen;
            }
            if (config.ArchiveFileName != null)
            {
                newConfig.ArchiveFileName = config.ArchiveFileName;
            }
            if (config.ArchiveNumbering != newConfig.ArchiveNumbering)
            {
                newConfig.ArchiveNumbering = config.ArchiveNumbering;
            }
            // Zero is treated as unset here instead of being compared with the default, so a
            // caller's ArchiveAboveSize of 0 means the default threshold stays.
            if (config.ArchiveAboveSize != 0)
            {
                newConfig.ArchiveAboveSize = config.ArchiveAboveSize;
            }
            if (config.MaxArchiveFiles != newConfig.MaxArchiveFiles)
            {
                newConfig.MaxArchiveFiles = config.MaxArchiveFiles;
            }
            if (config.VerboseLayout != null)
            {
                newConfig.VerboseLayout = config.VerboseLayout;
            }
            if (config.SmtpServer != null)
            {
                newConfig.SmtpServer = config.SmtpServer;
            }
            // Same rule as ArchiveAboveSize: an SmtpPort of 0 keeps the default port, and any
            // other value replaces it.
            if (config.SmtpPort != 0)
            {
                newConfig.SmtpPort = config.SmtpPort;
            }
            if (config.SmtpUsername != null)
            {
                newConfig.SmtpUsername = config.SmtpUsername;
            }
            if (config.SmtpPassword != null)
            {
                newConfig.SmtpPassword = config.SmtpPassword;
            }
            if (config.SmtpAuthentication != newConfig.SmtpAuthentication)
            {
                newConfig.SmtpAuthentication = config.SmtpAuthentication;
            }
            if (config.EnableSsl != newConfig.EnableSsl)
            {
                newConfig.EnableSsl = config.EnableSsl;
            }
            if (config.MailFrom != null)
            {
                newConfig.MailFrom = config.MailFrom;
            }
            if (config.MailTo != null)
            {
                newConfig.MailTo = config.MailTo;
            }
            if (config.MailSubject != null)
            {
                newConfig.MailSubject = config.MailSubject;
            }

            // Null keeps the default; GetLoggingConfiguration skips the disabling pass only when
            // the merged value is null or empty.
            if (config.DisableLoggingForLevel != null)
            {
                newConfig.DisableLoggingForLevel = config.DisableLoggingForLevel;
            }

            // Copied even when null. The dictionary that decides the targets was parsed from the
            // caller's config before the merge, not from this copy.
            newConfig.Targets = config.Targets;

            return newConfig;
        }

        /// <summary>
        /// Each level has the same eleven overloads. The message-only ones pass null data,
        /// eventType and eventVersion, so LogInfo adds no properties, and a FlowNetTarget then
        /// builds eventType from the call site and uses version 1.
        /// </summary>
        public void Trace(string message)
        {
            LogInfo(LogLevel.Trace, null, null, null, null, message, null, null);
        }

        public void Trace(string message, IFormatProvider formatProvider)
        {
            LogInfo(LogLevel.Trace, null, null, null, null, message, formatProvider, null);
        }

        /// <summary>
        /// args go to NLog as message parameters, so the message acts as a format string: "Order
        /// {0} failed" with args {42} renders as "Order 42 failed".
        /// </summary>
        public void Trace(string message, params object[] args)
        {
            LogInfo(LogLevel.Trace, null, null, null, null, message, null, args);
        }

        public void Trace(string message, IFormatProvider formatProvider, params object[] args)
        {
            LogInfo(LogLevel.Trace, null, null, null, null, message, formatProvider, args);
        }

        /// <summary>
        /// The exception is stored in the event's Exception field rather than in the message, so a
        /// layout shows it only if it renders the exception.
        /// </summary>
        public void Trace(Exception exception, string message)
        {
            LogInfo(LogLevel.Trace, null, null, null, exception, message, null, null);
        }

        public void Trace(Exception exception, string message, IFormatProvider formatProvider)
        {
            LogInfo(LogLevel.Trace, null, null, null, exception, message, formatProvider, null);
        }

        public void Trace(Exception exception, string message, params object[] args)
        {
            LogInfo(LogLevel.Trace, null, null, null, exception, message, null, args);
        }

        public void Trace(Exception exception, string message, IFormatProvider formatProvider, params object[] args)
        {
            LogInfo(LogLevel.Trace, null, null, null, exception, message, formatProvider, args);
        }

        /// <summary>
        /// Data overloads pass no message. eventVersion is boxed from a non-null int, which lets
        /// FlowNetTarget cast the stored property straight back to int.
        /// </summary>
        public void Trace(object data, string eventType, int eventVersion)
        {
            LogInfo(LogLevel.Trace, data, eventType, eventVersion, null, null, null, null);
        }

        public void Trace(object data, string eventType, int eventVersion, string message)
        {
            LogInfo(LogLevel.Trace, data, eventType, eventVersion, null, message, null, null);
        }

        public void Trace(object data, string eventType, int eventVersion, Exception exception, string message)
        {
            LogInfo(LogLevel.Trace, data, eventType, eventVersion, exception, message, null, null);
        }

        /// <summary>
        /// Debug overloads match the Trace ones shape for shape; events reach only targets whose
        /// Targets value contains Debug and whose rules have not had Debug disabled.
        /// </summary>
        public void Debug(string message)
        {
            LogInfo(LogLevel.Debug, null, null, null, null, message, null, null);
        }

        public void Debug(string message, IFormatProvider formatProvider)
        {
            LogInfo(LogLevel.Debug, null, null, null, null, message, formatProvider, null);
        }

        public void Debug(string message, params object[] args)
        {
            LogInfo(LogLevel.Debug, null, null, null, null, message, null, args);
        }

        public void Debug(string message, IFormatProvider formatProvider, params object[] args)
        {
            LogInfo(LogLevel.Debug, null, null, null, null, message, formatProvider, args);
        }

        public void Debug(Exception exception, string message)
        {
            LogInfo(LogLevel.Debug, null, null, null, exception, message, null, null);
        }

        public void Debug(Exception exception, string message, IFormatProvider formatProvider)
        {
            LogInfo(LogLevel.Debug, null, null, null, exception, message, formatProvider, null);
        }

        public void Debug(Exception exception, string message, params object[] args)
        {
            LogInfo(LogLevel.Debug, null, null, null, exception, message, null, args);
        }

        public void Debug(Exception exception, string message, IFormatProvider formatProvider, params object[] args)
        {
            LogInfo(LogLevel.Debug, null, null, null, exception, message, formatProvider, args);
        }

        public void Debug(object data, string eventType, int eventVersion)
        {
            LogInfo(LogLevel.Debug, data, eventType, eventVersion, null, null, null, null);
        }

        public void Debug(object data, string eventType, int eventVersion, string message)
        {
            LogInfo(LogLevel.Debug, data, eventType, eventVersion, null, message, null, null);
        }

        public void Debug(object data, string eventType, int eventVersion, Exception exception, string message)
        {
            LogInfo(LogLevel.Debug, data, eventType, eventVersion, exception, message, null, null);
        }

        /// <summary>
        /// Info overloads follow the same pattern, reaching targets whose Targets value contains
        /// Info.
        /// </summary>
        public void Info(string message)
        {
            LogInfo(LogLevel.Info, null, null, null, null, message, null, null);
        }

        public void Info(string message, IFormatProvider formatProvider)
        {
            LogInfo(LogLevel.Info, null, null, null, null, message, formatProvider, null);
        }

        public void Info(string message, params object[] args)
        {
            LogInfo(LogLevel.Info, null, null, null, null, message, null, args);
        }

        public void Info(string message, IFormatProvider formatProvider, params object[] args)
        {
            LogInfo(LogLevel.Info, null, null, null, null, message, formatProvider, args);
        }

        public void Info(Exception exception, string message)
        {
            LogInfo(LogLevel.Info, null, null, null, exception, message, null, null);
        }

        public void Info(Exception exception, string message, IFormatProvider formatProvider)
        {
            LogInfo(LogLevel.Info, null, null, null, exception, message, formatProvider, null);
        }

        public void Info(Exception exception, string message, params object[] args)
        {
            LogInfo(LogLevel.Info, null, null, null, exception, message, null, args);
        }

        public void Info(Exception exception, string message, IFormatProvider formatProvider, params object[] args)
        {
            LogInfo(LogLevel.Info, null, null, null, exception, message, formatProvider, args);
        }

        public void Info(object data, string eventType, int eventVersion)
        {
            LogInfo(LogLevel.Info, data, eventType, eventVersion, null, null, null, null);
        }

        public void Info(object data, string eventType, int eventVersion, string message)
        {
            LogInfo(LogLevel.Info, data, eventType, eventVersion, null, message, null, null);
        }

        public void Info(object data, string eventType, int eventVersion, Exception exception, string message)
        {
            LogInfo(LogLevel.Info, data, eventType, eventVersion, exception, message, null, null);
        }

        /// <summary>
        /// Warn overloads follow the same pattern, reaching targets whose Targets value contains
        /// Warn.
        /// </summary>
        public void Warn(string message)
        {
            LogInfo(LogLevel.Warn, null, null, null, null, message, null, null);
        }

        public void Warn(string message, IFormatProvider formatProvider)
        {
            LogInfo(LogLevel.Warn, null, null, null, null, message, formatProvider, null);
        }

        public void Warn(string message, params object[] args)
        {
            LogInfo(LogLevel.Warn, null, null, null, null, message, null, args);
        }

        public void Warn(string message, IFormatProvider formatProvider, params object[] args)
        {
            LogInfo(LogLevel.Warn, null, null, null, null, message, formatProvider, args);
        }

        public void Warn(Exception exception, string message)
        {
            LogInfo(LogLevel.Warn, null, null, null, exception, message, null, null);
        }

        public void Warn(Exception exception, string message, IFormatProvider formatProvider)
        {
            LogInfo(LogLevel.Warn, null, null, null, exception, message, formatProvider, null);
        }

        public void Warn(Exception exception, string message, params object[] args)
        {
            LogInfo(LogLevel.Warn, null, null, null, exception, message, null, args);
        }

        public void Warn(Exception exception, string message, IFormatProvider formatProvider, params object[] args)
        {
            LogInfo(LogLevel.Warn, null, null, null, exception, message, formatProvider, args);
        }

        public void Warn(object data, string eventType, int eventVersion)
        {
            LogInfo(LogLevel.Warn, data, eventType, eventVersion, null, null, null, null);
        }

        public void Warn(object data, string eventType, int eventVersion, string message)
        {
            LogInfo(LogLevel.Warn, data, eventType, eventVersion, null, message, null, null);
        }

        public void Warn(object data, string eventType, int eventVersion, Exception exception, string message)
        {
            LogInfo(LogLevel.Warn, data, eventType, eventVersion, exception, message, null, null);
        }

        /// <summary>
        /// Error overloads follow the same pattern, reaching targets whose Targets value contains
        /// Error.
        /// </summary>
        public void Error(string message)
        {
            LogInfo(LogLevel.Error, null, null, null, null, message, null, null);
        }

        public void Error(string message, IFormatProvider formatProvider)
        {
            LogInfo(LogLevel.Error, null, null, null, null, message, formatProvider, null);
        }

        public void Error(string message, params object[] args)
        {
            LogInfo(LogLevel.Error, null, null, null, null, message, null, args);
        }

        public void Error(string message, IFormatProvider formatProvider, params object[] args)
        {
            LogInfo(LogLevel.Error, null, null, null, null, message, formatProvider, args);
        }

        public void Error(Exception exception, string message)
        {
            LogInfo(LogLevel.Error, null, null, null, exception, message, null, null);
        }

        public void Error(Exception exception, string message, IFormatProvider formatProvider)
        {
            LogInfo(LogLevel.Error, null, null, null, exception, message, formatProvider, null);
        }

        public void Error(Exception exception, string message, params object[] args)
        {
            LogInfo(LogLevel.Error, null, null, null, exception, message, null, args);
        }

        public void Error(Exception exception, string message, IFormatProvider formatProvider, params object[] args)
        {
            LogInfo(LogLevel.Error, null, null, null, exception, message, formatProvider, args);
        }

        public void Error(object data, string eventType, int eventVersion)
        {
            LogInfo(LogLevel.Error, data, eventType, eventVersion, null, null, null, null);
        }

        public void Error(object data, string eventType, int eventVersion, string message)
        {
            LogInfo(LogLevel.Error, data, eventType, eventVersion, null, message, null, null);
        }

        public void Error(object data, string eventType, int eventVersion, Exception exception, string message)
        {
            LogInfo(LogLevel.Error, data, eventType, eventVersion, exception, message, null, null);
        }

        /// <summary>
        /// Fatal overloads follow the same pattern, reaching targets whose Targets value contains
        /// Fatal.
        /// </summary>
        public void Fatal(string message)
        {
            LogInfo(LogLevel.Fatal, null, null, null, null, message, null, null);
        }

        public void Fatal(string message, IFormatProvider formatProvider)
        {
            LogInfo(LogLevel.Fatal, null, null, null, null, message, formatProvider, null);
        }

        public void Fatal(string message, params object[] args)
        {
            LogInfo(LogLevel.Fatal, null, null, null, null, message, null, args);
        }

        public void Fatal(string message, IFormatProvider formatProvider, params object[] args)
        {
            LogInfo(LogLevel.Fatal, null, null, null, null, message, formatProvider, args);
        }

        public void Fatal(Exception exception, string message)
        {
            LogInfo(LogLevel.Fatal, null, null, null, exception, message, null, null);
        }

        public void Fatal(Exception exception, string message, IFormatProvider formatProvider)
        {
            LogInfo(LogLevel.Fatal, null, null, null, exception, message, formatProvider, null);
        }

        public void Fatal(Exception exception, string message, params object[] args)
        {
            LogInfo(LogLevel.Fatal, null, null, null, exception, message, null, args);
        }

        public void Fatal(Exception exception, string message, IFormatProvider formatProvider, params object[] args)
        {
            LogInfo(LogLevel.Fatal, null, null, null, exception, message, formatProvider, args);
        }

        public void Fatal(object data, string eventType, int eventVersion)
        {
            LogInfo(LogLevel.Fatal, data, eventType, eventVersion, null, null, null, null);
        }

        public void Fatal(object data, string eventType, int eventVersion, string message)
        {
            LogInfo(LogLevel.Fatal, data, eventType, eventVersion, null, message, null, null);
        }

        public void Fatal(object data, string eventType, int eventVersion, Exception exception, string message)
        {
            LogInfo(LogLevel.Fatal, data, eventType, eventVersion, exception, message, null, null);
        }

        /// <summary>
        /// Builds one LogEventInfo under the shared logger's name and stores data, eventType and
        /// eventVersion as properties only when they are supplied, so targets can tell an absent
        /// value from a set one with ContainsKey, as FlowNetTarget does.
        /// </summary>
        private void LogInfo(LogLevel logLevel, object data, string eventType, int? eventVersion, Exception ex, string message, IFormatProvider formatProvider, object[] args)
        {
            LogEventInfo logEvent = new LogEventInfo(logLevel, _logger.Name, formatProvider, message, args, ex);

            if (data != null)
            {
                logEvent.Properties["data"] = data;
            }
            if (eventType != null)
            {
                logEvent.Properties["eventType"] = eventType;
            }
            // eventVersion is int? so the message-only overloads can pass no version at all; zero
            // is treated as a real version and is stored.
            if (eventVersion != null)
            {
                logEvent.Properties["eventVersion"] = eventVersion;
            }

            // Passing typeof(Logger) as the wrapper type makes NLog skip this class's frames when
            // it resolves the call site, so CallerClassName and CallerMemberName name the code
            // that called Trace, Debug and the other level methods; FlowNetTarget builds its
            // default eventType from those names.
            _logger.Log(typeof(Logger), logEvent);
        }
    }
}
