/*
 * Starts the WPF application. It configures log4net, takes the URL to download from the command
 * line, and runs the install steps when the settings say an upgrade is required. It then starts
 * the daily report timer, shows the main window and opens a local HTTP endpoint through which a
 * URL can be handed to that window. On exit the endpoint is closed only if it reached the Opened
 * state.
 */
using System;
using System.Linq;
using System.ServiceModel;
using System.ServiceModel.Web;
using System.Windows;
using DownloadManager.UI.Core.Constant;
using DownloadManager.UI.Core.Services;
using DownloadManager.UI.Properties;
using DownloadManager.UI.ViewModels;
using DownloadManager.UI.WcfLocalhostService;
using log4net;
using log4net.Config;

namespace DownloadManager.UI
{
    /// <summary>
    /// Start: DownloadManager.exe [url] [--minimize] [--startmenu].
    /// </summary>
    public partial class App : Application
    {
        static readonly ILog log = LogManager.GetLogger(typeof(App));
        private WebServiceHost _localHost;

        /// <summary>
        /// The URL to download given on the command line, if any.
        /// </summary>
        public static string FileDownloadUrl { get; private set; }

        public static MainWindow MainWin { get; private set; }

        protected override void OnStartup(StartupEventArgs e)
        {
            // Configures log4net before any step below can log.
            XmlConfigurator.Configure();
            base.OnStartup(e);
            // The first argument that is none of the three switches is taken as the URL. With the
            // args "--minimize" and "file-url" this gives "file-url"; with "--minimize" alone it
            // gives null.
            FileDownloadUrl = e.Args.FirstOrDefault(a => a != AppConstant.MinimizeCmd && a != AppConstant.StartMenuCommand && a != "--demo");

            if (Settings.Default.UpgradeRequired)
            {
                InstallerService.PerformInstallTask();
                // A failure in the first-run event is logged and swallowed, so the window still
                // opens.
                try
                {
                    DailyServices.Instance.FirstRunEvent();
                }
                catch (Exception ex)
                {
                    log.Error(ex.Message, ex);
                }
            }
            DailyServices.Instance.SendDailyDataReportTimer.Start();

            MainWin = new MainWindow();
            MainWin.DataContext = new MainWindowViewModel();
            if (e.Args.Contains(AppConstant.MinimizeCmd))
            {
                MainWin.WindowState = WindowState.Minimized;
            }
            MainWin.Show();

            // Any hosting failure is only logged, and the app runs on without the endpoint; OnExit
            // then skips Close because _localHost is null or not Opened.
            try
            {
                _localHost = new WebServiceHost(typeof(LocalyHostedService), new Uri("http://localhost:" + Settings.Default.LocalServicePort + "/"));
                _localHost.AddServiceEndpoint(typeof(ILocalyHostedService), new WebHttpBinding(), "");
                _localHost.Open();
            }
            catch (Exception ex)
            {
                log.Error(ex.Message, ex);
            }
        }

        protected override void OnExit(ExitEventArgs e)
        {
            if (_localHost != null && _localHost.State == CommunicationState.Opened)
            {
                _localHost.Close();
            }
            base.OnExit(e);
        }
    }
}
