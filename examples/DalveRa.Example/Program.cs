using System;
using System.Threading;
using DalveRa;
using DalveRa.Config;

namespace DalveRa.Example
{
    /// <summary>
    /// Logs to the console and, through the Flow target, to the Flow stub on 127.0.0.1 at the port
    /// given on the command line (8080 by default).
    /// </summary>
    public class Program
    {
        public static void Main(string[] args)
        {
            Logger logger = Logger.GetLogger("DalveRa.Example", new CalmevikLoggerConfiguration
            {
                Targets = "{\"ConsoleTarget\":\"Info,Warn,Error,Fatal\",\"FlowNetTarget\":\"Info\"}",
                FlowHostSchema = "http",
                FlowHostName = "127.0.0.1",
                FlowPort = args.Length > 0 ? int.Parse(args[0]) : 8080,
                FlowApplicationId = "DalveRa.Example"
            });

            logger.Info(new { OrderId = 42, Total = 9.5 }, "OrderSaved", 2, "Order 42 saved");
            logger.Warn("Console only: the Flow target takes Info alone");

            // The Flow target posts asynchronously; give the post time to finish before exiting.
            Thread.Sleep(2000);
        }
    }
}
