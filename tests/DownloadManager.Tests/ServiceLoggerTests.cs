/*
 * Checks that both service logger setup methods put one rolling file appender and one memory
 * appender on the log4net root. Every level must reach the expected file in a fixed line format
 * and stay in memory, and memory keeps at most a thousand events. The constructor and Dispose
 * reset log4net so each test starts unconfigured.
 */
using System;
using System.IO;
using System.Linq;
using log4net;
using log4net.Appender;
using log4net.Core;
using log4net.Repository.Hierarchy;
using Xunit;
using ServiceLogger = DCAssistant.Service.Logger.Logger;

namespace DownloadManager.Tests
{
    public class ServiceLoggerTests : IDisposable
    {
        public ServiceLoggerTests()
        {
            LogManager.ResetConfiguration();
        }

        public void Dispose()
        {
            LogManager.ResetConfiguration();
        }

        [Fact]
        public void SetupWritesEveryLevelToTheServiceLogAndHoldsIt()
        {
            AssertEveryLevelIsWrittenAndHeld(ServiceLogger.Setup, "/WindowsService/DCAssistantServiceLog.log");
        }

        [Fact]
        public void SetupWcfLogWritesEveryLevelToTheWcfLogAndHoldsIt()
        {
            AssertEveryLevelIsWrittenAndHeld(ServiceLogger.SetupWcfLog, "/WindowsService/Wcf.log");
        }

        [Fact]
        public void SetupHoldsAtMostAThousandEventsInMemory()
        {
            ServiceLogger.Setup();
            MemoryAppender memory = ((Hierarchy)LogManager.GetRepository()).Root.Appenders.OfType<MemoryAppender>().Single();

            ILog log = LogManager.GetLogger(typeof(ServiceLoggerTests));
            // Logs 1001 events, one past the cap, and then requires the newest to be kept, so the
            // oldest must be dropped.
            for (int i = 0; i <= 1000; i++)
            {
                log.Debug("event " + i);
            }

            LoggingEvent[] held = memory.GetEvents();
            Assert.InRange(held.Length, 1, 1000);
            Assert.Equal("event 1000", held.Last().RenderedMessage);
        }

        private static void AssertEveryLevelIsWrittenAndHeld(Action setup, string fileName)
        {
            setup();
            Hierarchy hierarchy = (Hierarchy)LogManager.GetRepository();
            RollingFileAppender file = hierarchy.Root.Appenders.OfType<RollingFileAppender>().Single();
            MemoryAppender memory = hierarchy.Root.Appenders.OfType<MemoryAppender>().Single();
            string path = file.File;
            // Backslashes become slashes so the suffix check also matches Windows paths.
            Assert.EndsWith(fileName, path.Replace('\\', '/'));
            // The file may already hold lines from earlier runs, so reading starts at this offset
            // to see only this test's output.
            long start = new FileInfo(path).Length;

            ILog log = LogManager.GetLogger(typeof(ServiceLoggerTests));
            // A fresh 32-digit hex message keeps these lines apart from any other output.
            string message = Guid.NewGuid().ToString("N");
            log.Debug(message);
            log.Info(message);
            log.Warn(message);
            log.Error(message);
            log.Fatal(message);
            LoggingEvent[] held = memory.GetEvents();
            // Resetting closes the appenders, so the file is flushed and released before it is
            // opened for reading.
            LogManager.ResetConfiguration();

            string written;
            using (FileStream stream = File.OpenRead(path))
            {
                stream.Seek(start, SeekOrigin.Begin);
                written = new StreamReader(stream).ReadToEnd();
            }
            Assert.Equal(new[] { Level.Debug, Level.Info, Level.Warn, Level.Error, Level.Fatal }, held.Select(e => e.Level));
            // Each expected line is the level name padded to five characters, the event's
            // timestamp, an en dash and the message, for example "WARN " followed by the time.
            Assert.Equal(held.Select(e => string.Format("{0,-5}{1:yyyy-MM-dd HH:mm:ss} – {2}", e.Level.Name, e.TimeStamp, message)),
                written.Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries));
        }
    }
}
