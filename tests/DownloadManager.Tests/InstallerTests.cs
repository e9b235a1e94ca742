/*
 * Checks that the install and uninstall tracking SOAP clients send each operation to a loopback
 * listener with the right action and with the request's field values in the body. Each client uses
 * a BasicHttpBinding pointed at the listener, the calls are made one after another, and
 * AssertCallsReached reads the recorded requests back in the same order and checks each against
 * its expected action and values.
 */
using System.ServiceModel;
using DownloadManager.Installer.InstallTrackingService;
using DownloadManager.Installer.UninstallTrackingService;
using Xunit;

namespace DownloadManager.Tests
{
    public class InstallerTests
    {
        /// <summary>
        /// Each call: its SOAP action, then two values its request must carry.
        /// </summary>
        private static void AssertCallsReached(Loopback service, string[][] calls)
        {
            foreach (string[] call in calls)
            {
                Stubs.RecordedRequest request = service.Next();
                Assert.Equal("\"http://tempuri.org/" + call[0] + "\"", request.Headers["SOAPAction"]);
                // Values are matched as substrings of the body. Numbers and booleans are written
                // as ">3<" or ">true<" so they match an element's content rather than a stray
                // character elsewhere in the envelope.
                Assert.Contains(call[1], request.Body);
                Assert.Contains(call[2], request.Body);
            }
        }

        [Fact]
        public void InstallClientSendsEachCallWithItsActionAndValues()
        {
            using (Loopback service = new Loopback())
            {
                InstallServiceSoapClient client = new InstallServiceSoapClient(new BasicHttpBinding(), new EndpointAddress(service.Url + "InstallService.asmx"));

                client.Download(new DownloadInstallRequest { PartnerID = "partner-7", ClickId = "click-1" });
                client.Progress(new ProgressInstallRequest { Step = "unpack", NanoStepId = 3 });
                client.Error(new ErrorInstallRequest { Step = "copy", ErrorDescription = "disk full" });
                client.Cancel(new CancelInstallRequest { Step = "consent", InstallId = "inst-1" });
                client.Complete(new CompleteInstallRequest { MachineId = "machine-1", Version = "2.1.0.0" });

                string[][] expected =
                {
                    new[] { "Download", "partner-7", "click-1" },
                    new[] { "Progress", "unpack", ">3<" },
                    new[] { "Error", "copy", "disk full" },
                    new[] { "Cancel", "consent", "inst-1" },
                    new[] { "Complete", "machine-1", "2.1.0.0" }
                };
                // Requests are compared in call order, so the expected rows must list the calls in
                // the order they were made.
                AssertCallsReached(service, expected);
            }
        }

        [Fact]
        public void UninstallClientSendsEachCallWithItsActionAndValues()
        {
            using (Loopback service = new Loopback())
            {
                UninstallServiceSoapClient client = new UninstallServiceSoapClient(new BasicHttpBinding(), new EndpointAddress(service.Url + "UninstallService.asmx"));

                client.Error(new ErrorUninstallRequest { Step = "remove", ErrorDescription = "in use" });
                client.Cancel(new CancelUninstallRequest { Step = "survey", IsSearchRestore = true });
                client.Complete(new CompleteUninstallRequest { InstallId = "inst-2", IsHomepageRestore = true });

                string[][] expected =
                {
                    new[] { "Error", "remove", "in use" },
                    new[] { "Cancel", "survey", ">true<" },
                    new[] { "Complete", "inst-2", ">true<" }
                };
                // Both boolean fields are sent as true, and each is matched as element content
                // ">true<".
                AssertCallsReached(service, expected);
            }
        }
    }
}
