using System;
using System.IO;
using System.Linq;
using System.Threading;
using DownloadManager.Events;
using DownloadManager.UI.Core;
using DownloadManager.UI.Core.Constant;
using DownloadManager.UI.Core.Helpers;
using DownloadManager.UI.Core.Model;
using DownloadManager.UI.Core.Services;
using DownloadManager.UI.Properties;
using Melraria.AppCore.Services;
using Microsoft.Win32;
using Toqe.Downloader.Business.Contract;
using Xunit;

namespace DownloadManager.Tests
{
    public class DownloadManagerTests : IDisposable
    {
        private readonly string _folder = Path.Combine(Path.GetTempPath(), "downloads-" + Guid.NewGuid().ToString("N"));

        public DownloadManagerTests()
        {
            Directory.CreateDirectory(_folder);
            // The statistics options file's folder must exist before tests write the file.
            Directory.CreateDirectory(Path.GetDirectoryName(AppConstant.StatisticsOptionsFile));
            File.Delete(AppConstant.DownloadItemFilePath);
        }

        public void Dispose()
        {
            Directory.Delete(_folder, true);
            File.Delete(AppConstant.DownloadItemFilePath);
        }

        /// <summary>
        /// Polls up to 200 times, 50 ms apart, or about 10 seconds, then asserts once more, so a
        /// timeout fails with the condition's final value.
        /// </summary>
        private static void WaitFor(Func<bool> condition)
        {
            for (int i = 0; i < 200 && !condition(); i++)
            {
                Thread.Sleep(50);
            }
            Assert.True(condition());
        }

        [Fact]
        public void DownloadRunsToCompletionAndIsRecorded()
        {
            using (FileServer server = new FileServer())
            {
                string filePath = Path.Combine(_folder, "file.bin");
                // Read before the download so the saved count can be checked against count + 1
                // once the download has run.
                int count = Settings.Default.DownloadCount;
                ManualResetEventSlim completed = new ManualResetEventSlim();

                DownloaderService.SaveDownload();
                DownloadItem item = new DownloadItem(server.Url, filePath, DownloaderService.PerformDownload(server.Url, filePath));
                // The handler updates the recorded item before it signals, so when Wait returns
                // the recover file already holds the Completed status.
                item.CurrentDownloadCompleted += (sender, args) =>
                {
                    RecoverDownloadService.Update(item);
                    completed.Set();
                };
                RecoverDownloadService.Add(item);

                Assert.True(completed.Wait(10000));
                Assert.Equal(server.Content, File.ReadAllBytes(filePath));
                Assert.Equal(DownloadStatus.Completed, item.Status);
                Assert.Equal(DownloadStatus.Completed, RecoverDownloadService.RecoverData.Single().Status);
                // Reload reads the saved settings back, so the check is against what was
                // persisted, not only what is in memory.
                Settings.Default.Reload();
                Assert.Equal(count + 1, Settings.Default.DownloadCount);
            }
        }

        [Fact]
        public void StopLeavesPartOfTheFileAndResumeFinishesIt()
        {
            using (FileServer server = new FileServer())
            {
                // With the gate closed, the server sends the first 100000 of the 200000 bytes and
                // then holds the response open.
                server.Gate.Reset();
                string filePath = Path.Combine(_folder, "file.bin");
                IDownload first = DownloaderService.PerformDownload(server.Url, filePath);
                int received = 0;
                // DataReceived fires on the download thread, so the total is added with
                // Interlocked.
                first.DataReceived += (sender, args) => Interlocked.Add(ref received, args.Count);
                DownloadItem item = new DownloadItem(server.Url, filePath, first);
                ManualResetEventSlim completed = new ManualResetEventSlim();
                item.CurrentDownloadCompleted += (sender, args) => completed.Set();

                WaitFor(() => received == server.Half);
                item.Stop();
                // The first half is on disk only once the file reaches 100000 bytes, which is
                // where the resumed download must start.
                WaitFor(() => new FileInfo(filePath).Length == server.Half);
                Assert.Equal(DownloadStatus.Paused, item.Status);

                server.Gate.Set();
                // The new download finds 100000 bytes in the file and asks for "bytes=100000-",
                // which the server answers with 206 and the rest, so the file ends up equal to the
                // content.
                item.Resume(DownloaderService.PerformDownload(server.Url, filePath));

                Assert.True(completed.Wait(10000));
                Assert.Equal("bytes=" + server.Half + "-", server.Ranges.Last());
                Assert.Equal(server.Content, File.ReadAllBytes(filePath));
                Assert.Equal(DownloadStatus.Completed, item.Status);
            }
        }

        [Fact]
        public void RecoverFileRoundTripsItems()
        {
            DownloadItem first = new DownloadItem { Url = "http://127.0.0.1/a.zip", FilePath = @"C:\Temp\a.zip", Status = DownloadStatus.Running };
            RecoverDownloadService.Add(first);
            // This item has the same Url and FilePath as the first, and the count stays at two
            // after three Adds, so it is not recorded again.
            RecoverDownloadService.Add(new DownloadItem { Url = first.Url, FilePath = first.FilePath });
            RecoverDownloadService.Add(new DownloadItem { Url = "http://127.0.0.1/b.zip", FilePath = @"C:\Temp\b.zip" });
            Assert.Equal(2, RecoverDownloadService.RecoverData.Count);

            first.Status = DownloadStatus.Paused;
            RecoverDownloadService.Update(first);
            DownloadItem read = RecoverDownloadService.RecoverData.First();
            Assert.Equal(first, read);
            Assert.Equal(DownloadStatus.Paused, read.Status);

            RecoverDownloadService.Remove(first);
            Assert.Equal("http://127.0.0.1/b.zip", RecoverDownloadService.RecoverData.Single().Url);

            // While the file is held with FileShare.None, Add cannot write it. The exception does
            // not escape, and the file keeps only the b.zip entry.
            using (File.Open(AppConstant.DownloadItemFilePath, FileMode.Open, FileAccess.ReadWrite, FileShare.None))
            {
                RecoverDownloadService.Add(first);
            }
            Assert.Equal("http://127.0.0.1/b.zip", RecoverDownloadService.RecoverData.Single().Url);

            // A recover file that is not valid JSON reads as an empty list rather than throwing.
            File.WriteAllText(AppConstant.DownloadItemFilePath, "{ not json");
            Assert.Empty(RecoverDownloadService.RecoverData);
        }

        [Fact]
        public void DailyAndFirstRunEventsReachTheFlowService()
        {
            // NLog is cleared so that logging is built again, this time with FlowPort pointing at
            // this listener.
            DalveRaTests.ResetNLog();
            using (Loopback flow = new Loopback())
            {
                Settings.Default["FlowPort"] = flow.Port;
                File.WriteAllText(AppConstant.StatisticsOptionsFile, "{\"InstallID\":\"install-31\"}");
                Settings.Default.PartnerName = "partner-5";

                DailyServices.Instance.FirstRunEvent();
                DailyServices.Instance.SendDailyDataReportTimer_Elapsed(null, null);

                // The two events may arrive in either order, so the paths are sorted before they
                // are compared: Daily comes before FirstRun.
                Stubs.RecordedRequest[] requests = { flow.Next(), flow.Next() };
                Assert.Equal(new[] { "/v1/event-stat?eventType=Daily&eventVersion=1", "/v1/event-stat?eventType=FirstRun&eventVersion=1" },
                    requests.Select(r => r.PathAndQuery).OrderBy(p => p));
                foreach (Stubs.RecordedRequest request in requests)
                {
                    Assert.Equal("DownloadManager", request.Headers["ApplicationId"]);
                    // The options file spells the key "InstallID", while the event body carries
                    // the value as "InstallId", followed by the version and the current download
                    // count.
                    Assert.Contains("\"InstallId\":\"install-31\",\"Version\":\"1.0.0.0\",\"TotalDownload\":" + Settings.Default.DownloadCount, request.Body);
                    Assert.Contains("\"PartnerName\":\"partner-5\"", request.Body);
                }
            }
            DalveRaTests.ResetNLog();
            File.Delete(AppConstant.StatisticsOptionsFile);
        }

        [Fact]
        public void FirstInstallTaskWritesShortcutRunValueAndUpgradesSettingsOnce()
        {
            // The Run key is created so that it exists for the install task to write to.
            Registry.CurrentUser.CreateSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Run").Close();
            Settings.Default.RunOnStartup = false;
            Settings.Default.UpgradeRequired = true;

            InstallerService.PerformInstallTask();

            string shortcut = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + @"\Microsoft\Windows\Start Menu\Programs\Calmevik\Download Companion\Download Companion.lnk";
            string exe = AppConstant.GetPathToExe();
            // Shortcuts here are written as Name=value lines, so the shortcut is read back as
            // text: target, "--startmenu", description, and the exe's first icon.
            Assert.Equal(new[] { "TargetPath=" + exe, "Arguments=--startmenu", "Description=Download Companion", "IconLocation=" + exe + ",0" }, File.ReadAllLines(shortcut));
            using (RegistryKey run = Registry.CurrentUser.OpenSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Run"))
            {
                // The startup value is the quoted DownloadManager.exe path next to the test exe,
                // followed by --minimize.
                Assert.Equal("\"" + Path.GetDirectoryName(exe) + @"\DownloadManager.exe"" --minimize", run.GetValue("Download Companion"));
            }
            Settings.Default.Reload();
            Assert.True(Settings.Default.RunOnStartup);
            Assert.False(Settings.Default.UpgradeRequired);
        }

        [Fact]
        public void InstallerSettingsAreReadFromTheInstallerFiles()
        {
            File.Delete(AppConstant.StatisticsOptionsFile);
            // With no options file, the install id is an empty string rather than null or an
            // exception.
            Assert.Equal(string.Empty, InstallService.GetInstallId());

            File.WriteAllText(AppConstant.StatisticsOptionsFile, "{\"InstallID\":\"install-32\"}");
            Assert.Equal("install-32", InstallService.GetInstallId());
            File.Delete(AppConstant.StatisticsOptionsFile);

            string partnerFile = Path.Combine(_folder, "partner.json");
            File.WriteAllText(partnerFile, "{}");
            object partner = InstallService.GetInstallerSettings(typeof(PartnerInfo), partnerFile);
            File.Delete(partnerFile);
            Assert.IsType<PartnerInfo>(partner);
            // The partner file has already been deleted, so the same instance coming back shows
            // the second call uses the cached object and does not read the file again.
            Assert.Same(partner, InstallService.GetInstallerSettings(typeof(PartnerInfo), partnerFile));
        }

        [Fact]
        public void VersionAndMachineIdAreRead()
        {
            // MachineID is written under the local machine hive, which is where
            // GetUserMachineUniqueID is expected to find it.
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Calmevik\Download Companion"))
            {
                key.SetValue("MachineID", "machine-77");
            }

            Assert.Equal(new Version(1, 0, 0, 0), ApplicationService.GetCurrentVersion(typeof(DownloadItem).Assembly));
            Assert.Equal("machine-77", ApplicationService.GetUserMachineUniqueID());
        }
    }
}
