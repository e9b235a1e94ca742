/*
 * Tests how the DalveRa Logger turns a CalmevikLoggerConfiguration into NLog rules and targets:
 * the JSON target map, level filtering, a file target with archiving, an SMTP mail target and the
 * Flow HTTP target. Each test gets its own temporary folder and clears NLog's process-wide
 * configuration before and after, so no test sees rules another one built. Mail and Flow tests
 * point the logger at loopback listeners and assert on what actually arrives on the wire, taking
 * Flow requests one at a time from Loopback.Next in the order they were sent.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using DalveRa;
using DalveRa.Config;
using DalveRa.Targets;
using NLog;
using NLog.Config;
using NLog.Targets;
using Xunit;
using Logger = DalveRa.Logger;

namespace DownloadManager.Tests
{
    public class DalveRaTests : IDisposable
    {
        /// <summary>
        /// xUnit creates a new instance for every test, so each test gets a fresh folder, which
        /// Dispose deletes with everything in it.
        /// </summary>
        private readonly string _folder = Path.Combine(Path.GetTempPath(), "dalvera-" + Guid.NewGuid().ToString("N"));

        public DalveRaTests()
        {
            // Clearing the configuration first means the GetLogger call in the test builds rules
            // from that test's settings alone.
            ResetNLog();
            Directory.CreateDirectory(_folder);
        }

        public void Dispose()
        {
            ResetNLog();
            Directory.Delete(_folder, true);
        }

        /// <summary>
        /// Logger builds NLog's configuration once per process; each test starts from none.
        /// </summary>
        internal static void ResetNLog()
        {
            LogManager.Configuration = null;
        }

        /// <summary>
        /// Walks NLog's levels in order, Trace to Fatal, and keeps each level that some rule
        /// writing to the named target enables. For example, rules for "console" enabling Info and
        /// Error give [Info, Error]. LogManager.Configuration must be set, or the call throws.
        /// </summary>
        private static LogLevel[] LevelsOf(string targetName)
        {
            return LogLevel.AllLoggingLevels.Where(level => LogManager.Configuration.LoggingRules
                .Any(rule => rule.Targets.Any(t => t.Name == targetName) && rule.IsLoggingEnabledForLevel(level))).ToArray();
        }

        [Fact]
        public void TargetMapGivesEachTargetExactlyTheLevelsNamed()
        {
            // Keys of the map name the targets and values list their levels. The assertions show
            // the file target gets exactly Warn and Fatal, not the range between them, so Error is
            // left out.
            Logger.GetLogger("tests", new CalmevikLoggerConfiguration { Targets = "{\"ConsoleTarget\":\"Info,Error\",\"FileTarget\":\"Warn,Fatal\"}", FileName = Path.Combine(_folder, "log.txt") });

            Assert.Equal(new[] { LogLevel.Info, LogLevel.Error }, LevelsOf("console"));
            Assert.Equal(new[] { LogLevel.Warn, LogLevel.Fatal }, LevelsOf("file"));
        }

        [Fact]
        public void DisableLoggingForLevelAndEnableSslReachTheTargets()
        {
            // DisableLoggingForLevel removes Error from every target's list, so "Info,Error"
            // leaves only Info on both the console and mail targets.
            Logger.GetLogger("tests", new CalmevikLoggerConfiguration { Targets = "{\"ConsoleTarget\":\"Info,Error\",\"MailTarget\":\"Info,Error\"}", EnableSsl = true, DisableLoggingForLevel = "Error" });

            Assert.Equal(new[] { LogLevel.Info }, LevelsOf("console"));
            Assert.Equal(new[] { LogLevel.Info }, LevelsOf("mail"));
            Assert.True(LogManager.Configuration.AllTargets.OfType<MailTarget>().Single().EnableSsl);
        }

        [Fact]
        public void TargetsThatAreNotAMapLeaveNLogUnconfigured()
        {
            // A plain string rather than a JSON object builds no configuration, and GetLogger
            // still returns without throwing.
            Logger.GetLogger("tests", new CalmevikLoggerConfiguration { Targets = "ConsoleTarget=Info" });

            Assert.Null(LogManager.Configuration);
        }

        [Fact]
        public void FileTargetWritesTheVerboseLayoutAndKeepsAtMostMaxArchiveFiles()
        {
            string logFile = Path.Combine(_folder, "log.txt");
            // Sixty warnings in the verbose layout come to well over 2000 bytes, so the log rolls
            // over more than twice, and MaxArchiveFiles = 2 must leave exactly two numbered files
            // in the archive folder.
            Logger logger = Logger.GetLogger("tests", new CalmevikLoggerConfiguration
            {
                Targets = "{\"FileTarget\":\"Warn\"}",
                FileName = logFile,
                ArchiveFileName = Path.Combine(_folder, "archive", "log.{#}.txt"),
                ArchiveAboveSize = 2000,
                MaxArchiveFiles = 2
            });

            for (int i = 0; i < 60; i++)
            {
                logger.Warn("line {0}", i);
            }
            // Flushing makes sure every queued write is in the file before it is read back.
            LogManager.Flush();

            string last = File.ReadAllLines(logFile).Last();
            Assert.Contains(" Warn line 59 ", last);
            // The verbose layout carries the calling class and method, so the last line must name
            // this test method.
            Assert.Contains("DalveRaTests.FileTargetWritesTheVerboseLayoutAndKeepsAtMostMaxArchiveFiles", last);
            Assert.Equal(2, Directory.GetFiles(Path.Combine(_folder, "archive")).Length);
        }

        [Fact]
        public void ACollectedLoggerOrFlowTargetLeavesLoggingOn()
        {
            string logFile = Path.Combine(_folder, "log.txt");
            Logger logger = Logger.GetLogger("tests", new CalmevikLoggerConfiguration { Targets = "{\"FileTarget\":\"Warn\"}", FileName = logFile });

            // A Logger and a FlowNetTarget are created and dropped, then collected and finalized.
            // A later warning from the live logger must still reach the file, so finalizing one
            // instance must not take down shared logging.
            DropLoggerAndFlowTarget();
            GC.Collect();
            GC.WaitForPendingFinalizers();
            logger.Warn("still logging");
            LogManager.Flush();

            Assert.Contains(" Warn still logging ", File.ReadAllText(logFile));
        }

        /// <summary>
        /// NoInlining keeps the dropped objects in their own frame, so no local of the calling test
        /// keeps them reachable when GC.Collect runs.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void DropLoggerAndFlowTarget()
        {
            new Logger("dropped");
            new FlowNetTarget("dropped");
        }

        [Fact]
        public void MailTargetSendsAnErrorWithTheConfiguredSender()
        {
            // Port 0 lets the system pick a free port, and LocalEndpoint reads it back for
            // SmtpPort.
            TcpListener smtp = new TcpListener(IPAddress.Loopback, 0);
            smtp.Start();
            // The session runs on its own task so accepting the connection does not block the
            // Error call that sends the mail.
            Task<string> session = Task.Run(() => SmtpSession(smtp));
            Logger logger = Logger.GetLogger("tests", new CalmevikLoggerConfiguration
            {
                Targets = "{\"MailTarget\":\"Error\"}",
                SmtpServer = "127.0.0.1",
                SmtpPort = ((IPEndPoint)smtp.LocalEndpoint).Port,
                MailFrom = "logger@example.test",
                MailTo = "ops@example.test",
                MailSubject = "Download manager error"
            });

            logger.Error("The disk is full");
            LogManager.Flush();

            // The wait is bounded at 10 seconds; if it returns false, no SMTP session reached QUIT
            // or a closed connection.
            Assert.True(session.Wait(10000), "no mail reached the SMTP listener");
            string mail = session.Result;
            smtp.Stop();
            Assert.Contains("MAIL FROM:<logger@example.test>", mail);
            Assert.Contains("RCPT TO:<ops@example.test>", mail);
            Assert.Contains("Subject: Download manager error", mail);
        }

        /// <summary>
        /// Takes one SMTP session, answers every command, and returns what the client sent.
        /// </summary>
        private static string SmtpSession(TcpListener smtp)
        {
            // Accepts a single connection and records every line the client sends, headers and
            // body included, which lets the caller look for the Subject header.
            StringBuilder received = new StringBuilder();
            using (TcpClient client = smtp.AcceptTcpClient())
            using (StreamReader reader = new StreamReader(client.GetStream()))
            using (StreamWriter writer = new StreamWriter(client.GetStream()) { AutoFlush = true, NewLine = "\r\n" })
            {
                // An SMTP client waits for a 220 greeting before it sends its first command.
                writer.WriteLine("220 localhost");
                bool data = false;
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    received.AppendLine(line);
                    // After DATA, every line belongs to the message until a line holding only ".",
                    // which ends it and gets 250.
                    if (data)
                    {
                        if (line == ".")
                        {
                            data = false;
                            writer.WriteLine("250 queued");
                        }
                    }
                    else if (line.StartsWith("DATA"))
                    {
                        data = true;
                        writer.WriteLine("354 go on");
                    }
                    else if (line.StartsWith("QUIT"))
                    {
                        writer.WriteLine("221 bye");
                        break;
                    }
                    else
                    {
                        // Every other command, such as EHLO, MAIL FROM or RCPT TO, is accepted
                        // with 250.
                        writer.WriteLine("250 ok");
                    }
                }
            }
            return received.ToString();
        }

        [Fact]
        public void FlowTargetPostsEventsToTheFlowService()
        {
            using (Loopback flow = new Loopback())
            {
                Logger logger = Logger.GetLogger("tests", new CalmevikLoggerConfiguration
                {
                    Targets = "{\"FlowNetTarget\":\"Info,Warn\"}",
                    FlowHostSchema = "http",
                    FlowHostName = "127.0.0.1",
                    FlowPort = flow.Port,
                    FlowApplicationId = "app-17",
                    IncludeLayout = true
                });

                // Data, event type and version become a POST to /v1/event-stat with
                // eventType=OrderSaved and eventVersion=2 in the query, the application id in a
                // header, and the data serialized as JSON for the body.
                logger.Info(new { OrderId = 42 }, "OrderSaved", 2);
                Stubs.RecordedRequest saved = flow.Next();
                Assert.Equal("POST", saved.Method);
                Assert.Equal("/v1/event-stat?eventType=OrderSaved&eventVersion=2", saved.PathAndQuery);
                Assert.Equal("app-17", saved.Headers["ApplicationId"]);
                Assert.Equal("{\"OrderId\":42}", saved.Body);

                // With a message and IncludeLayout set, the body wraps the data under "Data" and
                // adds the rendered layout under "Layout".
                logger.Info(new { OrderId = 43 }, "OrderSaved", 2, "Order 43 saved");
                Assert.StartsWith("{\"Data\":{\"OrderId\":43},\"Layout\":\"", flow.Next().Body);

                logger.Warn("Disk nearly full");
                Stubs.RecordedRequest warning = flow.Next();
                // A plain warning has no event type, so the type is built from the calling class
                // and method plus the level in capitals, here ending in ".WARN", with version 1.
                Assert.Equal("/v1/event-stat?eventType=DownloadManager.Tests.DalveRaTests.FlowTargetPostsEventsToTheFlowService.WARN&eventVersion=1", warning.PathAndQuery);
                Assert.Contains("Disk nearly full", warning.Body);
            }
        }

        [Fact]
        public void FlowTargetOutlivesAnUnreachableFlowService()
        {
            // FreePort gives a port that nothing is listening on, so the post to Flow cannot
            // connect.
            Logger logger = Logger.GetLogger("tests", new CalmevikLoggerConfiguration
            {
                Targets = "{\"FlowNetTarget\":\"Info\"}",
                FlowHostSchema = "http",
                FlowHostName = "127.0.0.1",
                FlowPort = Loopback.FreePort(),
                FlowApplicationId = "app-19"
            });

            logger.Info(new { OrderId = 44 }, "OrderSaved", 2);
            // The test only requires that nothing throws. The pause gives any send still in
            // progress time to fail while the test is running.
            Thread.Sleep(1000);
        }

        [Fact]
        public void FlowTargetLoadsFromAnNLogConfigFile()
        {
            using (Loopback flow = new Loopback())
            {
                string configFile = Path.Combine(_folder, "NLog.config");
                // The extensions element loads the DalveRa assembly so that xsi:type "FlowNet"
                // resolves, and the target's attributes set the same host, port and application id
                // the configuration object would.
                File.WriteAllText(configFile,
                    "<nlog xmlns=\"http://www.nlog-project.org/schemas/NLog.xsd\" xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\">" +
                    "<extensions><add assembly=\"DalveRa\" /></extensions>" +
                    "<targets><target xsi:type=\"FlowNet\" name=\"flow\" hostSchema=\"http\" hostName=\"127.0.0.1\" port=\"" + flow.Port + "\" applicationId=\"app-18\" /></targets>" +
                    "<rules><logger name=\"*\" minlevel=\"Info\" writeTo=\"flow\" /></rules></nlog>");
                LogManager.Configuration = new XmlLoggingConfiguration(configFile);

                // GetLogger with only a name keeps the configuration loaded from the file, as the
                // request reaching this listener shows.
                Logger.GetLogger("tests").Info(new { Size = 5 }, "FileSaved", 3);

                Stubs.RecordedRequest request = flow.Next();
                Assert.Equal("/v1/event-stat?eventType=FileSaved&eventVersion=3", request.PathAndQuery);
                Assert.Equal("app-18", request.Headers["ApplicationId"]);
                Assert.Equal("{\"Size\":5}", request.Body);
            }
        }
    }
}
