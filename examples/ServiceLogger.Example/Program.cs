using System;
using log4net;
using log4net.Appender;

namespace ServiceLogger.Example
{
    /// <summary>
    /// Sets up the service log, writes one line and shows where the file is.
    /// </summary>
    public class Program
    {
        public static void Main(string[] args)
        {
            DCAssistant.Service.Logger.Logger.Setup();

            LogManager.GetLogger(typeof(Program)).Info("Service logger example started");

            foreach (IAppender appender in LogManager.GetRepository().GetAppenders())
            {
                if (appender is FileAppender)
                {
                    Console.WriteLine("Service log: " + ((FileAppender)appender).File);
                }
            }
        }
    }
}
