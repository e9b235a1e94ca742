/*
 * Sends one install-complete report and one uninstall-complete report to SOAP tracking endpoints
 * on 127.0.0.1. It uses generated clients over a plain BasicHttpBinding, and the port comes from
 * the first argument or defaults to 8080.
 */
using System;
using System.ServiceModel;
using DownloadManager.Installer.InstallTrackingService;
using DownloadManager.Installer.UninstallTrackingService;

namespace Installer.Example
{
    /// <summary>
    /// Sends one install report and one uninstall report to the tracking stub on 127.0.0.1 at the
    /// port given on the command line (8080 by default).
    /// </summary>
    public class Program
    {
        public static void Main(string[] args)
        {
            // The port argument is joined into the address unparsed, so an argument of 9000 puts
            // both services under port 9000.
            string baseAddress = "http://127.0.0.1:" + (args.Length > 0 ? args[0] : "8080") + "/";

            InstallServiceSoapClient install = new InstallServiceSoapClient(new BasicHttpBinding(), new EndpointAddress(baseAddress + "InstallService.asmx"));
            // CreateDate is sent as UTC DateTime ticks, which count 100-nanosecond intervals.
            install.Complete(new CompleteInstallRequest { MachineId = "example-machine", InstallId = "example-install", Version = "1.0.0.0", CreateDate = DateTime.UtcNow.Ticks });
            install.Close();
            Console.WriteLine("Install Complete sent");

            UninstallServiceSoapClient uninstall = new UninstallServiceSoapClient(new BasicHttpBinding(), new EndpointAddress(baseAddress + "UninstallService.asmx"));
            uninstall.Complete(new CompleteUninstallRequest { MachineId = "example-machine", InstallId = "example-install", Version = "1.0.0.0", CreateDate = DateTime.UtcNow.Ticks });
            uninstall.Close();
            Console.WriteLine("Uninstall Complete sent");
        }
    }
}
