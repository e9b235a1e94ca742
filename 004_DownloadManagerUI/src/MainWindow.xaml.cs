/*
 * Code-behind for the main window. ShowWindow raises ShowWindowTriggered with the URL and the
 * launch flag, then restores a minimized window and brings it to the front. Two handlers save the
 * settings and set run-on-startup from a check box.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using DownloadManager.UI.Core.Services;
using DownloadManager.UI.Properties;

namespace DownloadManager.UI
{
    public partial class MainWindow : Window
    {
        public MainWindow()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Raised with a WindowEventArgs when the window is asked to show a URL to download.
        /// </summary>
        public event EventHandler ShowWindowTriggered;

        public void ShowWindow(string fileDownloadUrl, bool launchDownloads)
        {
            // Subscribers run before the window is restored and activated; with no subscribers,
            // nothing is raised.
            ShowWindowTriggered?.Invoke(this, new WindowEventArgs { FileDownloadUrl = fileDownloadUrl, LaunchDownloads = launchDownloads });

            if (WindowState == WindowState.Minimized)
            {
                WindowState = WindowState.Normal;
            }
            Show();
            Activate();
        }

        private void SaveSettings(object sender, RoutedEventArgs e)
        {
            Settings.Default.Save();
        }

        private void RunOnStartup_Click(object sender, RoutedEventArgs e)
        {
            // IsChecked is a nullable bool, and comparing it to true turns the indeterminate null
            // state into false.
            InstallerService.RunOnStartUp(((CheckBox)sender).IsChecked == true);
        }
    }
}
