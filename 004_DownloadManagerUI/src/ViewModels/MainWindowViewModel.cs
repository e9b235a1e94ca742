/*
 * Runs the main download window: it restores saved downloads, offers an add-download popup for a
 * URL given at startup or when the window is shown again, and exposes commands to add, pause,
 * resume and delete items. A new item goes from the popup fields through unique file naming into
 * CreateDownloadItem, which pairs a downloader from DownloaderService with a DownloadItem.
 * CreateDownloadItem also records the item in RecoverDownloadService, which is kept in step with
 * DownloadItemList on add, completion and delete. Visibility and opacity properties switch the
 * view between the main list, the settings pane and the dimmed popup.
 */
namespace DownloadManager.UI.ViewModels
{
    using Commands;
    using Core;
    using Core.Helpers;
    using Core.Model;
    using Microsoft.Win32;
    using Properties;
    using log4net;
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Diagnostics;
    using System.IO;
    using System.Linq;
    using System.Windows;

    public class MainWindowViewModel : BaseViewModel
    {
        #region Fields

        private static readonly ILog Log = LogManager.GetLogger(typeof(MainWindowViewModel));

        private Visibility _mainContentIsVisible;
        private double _opacity;
        private string _popupFileLocation;
        private string _popupFileName;
        private Visibility _popupIsVisible;
        private string _popupUrl;
        private Visibility _settingIsVisible;
        private string _requestedFileDownloadUrl;
        private bool _launchDownloadOnComplete;
        /// <summary>
        /// Holds the items shown in the list; delete replaces the whole collection, so the setter
        /// raises a change notification for bindings to pick up the new instance.
        /// </summary>
        private ObservableCollection<DownloadItem> _downloadItemList = new ObservableCollection<DownloadItem>();

        #endregion

        #region Constructors

        public MainWindowViewModel()
        {
            try
            {
                // SkipConsent is read before InitializeUi because that call may start a download
                // at once instead of showing the popup.
                RequestedFileDownloadUrl = App.FileDownloadUrl;
                LaunchDownloadOnComplete = Settings.Default.AutoLaunchDownloads;
                SkipConsent = Settings.Default.SkipDownloadConsent;

                App.MainWin.ShowWindowTriggered += MainWin_ShowWindowTriggered;

                // Saved items are restored before the UI is set up, so the duplicate check in
                // GiveUniqueNameToDownloadFile already sees them when a startup URL is downloaded
                // without consent. Any exception is only logged, which can leave the view model
                // partly set up.
                InitializeDownloads();
                InitializeUi(App.FileDownloadUrl);
            }
            catch (Exception ex)
            {
                Log.Error(ex.Message, ex);
            }
        }

        /// <summary>
        /// Runs when the garbage collector reclaims the view model and stops every item that has
        /// not completed.
        /// </summary>
        ~MainWindowViewModel()
        {
            PauseAllItemsBeforeReleaseObject();
        }

        #endregion

        #region Methods

        private void PauseAllItemsBeforeReleaseObject()
        {
            if (DownloadItemList == null)
            {
                return;
            }

            var pendingItems = DownloadItemList.Where(a => a.Status != DownloadStatus.Completed);
            // The filter is copied with ToList before each item is stopped.
            pendingItems.ToList().ForEach(item =>
            {
                item.Stop();
            });
        }

        #endregion

        #region Properties

        /// <summary>
        /// Each command getter builds a new RelayCommand on every read, pairing an action with the
        /// predicate that decides whether it is enabled.
        /// </summary>
        public RelayCommand BackCommand
        {
            get { return new RelayCommand(BackClick, CanBackClick); }
        }

        public RelayCommand CancelCommand
        {
            get { return new RelayCommand(CancelClick, CanCancelClick); }
        }

        public RelayCommand DeleteItemCommand
        {
            get { return new RelayCommand(DeleteItemClick, CanDeleteItemClick); }
        }

        public RelayCommand DownloadCommand
        {
            get { return new RelayCommand(DownloadClick, CanDownloadClick); }
        }

        public ObservableCollection<DownloadItem> DownloadItemList
        {
            get { return _downloadItemList; }
            set
            {
                _downloadItemList = value;
                NotifyPropertyChanged("DownloadItemList");
            }
        }

        public Visibility MainContentIsVisible
        {
            get { return _mainContentIsVisible; }
            set
            {
                _mainContentIsVisible = value;
                NotifyPropertyChanged("MainContentIsVisible");
            }
        }

        public RelayCommand NewDownloadCommand
        {
            get { return new RelayCommand(NewDownloadClick, CanNewDownloadClick); }
        }

        public double Opacity
        {
            get { return _opacity; }
            set
            {
                _opacity = value;
                NotifyPropertyChanged("Opacity");
            }
        }

        public RelayCommand OpenFolderPickerCommand
        {
            get { return new RelayCommand(OpenFolderPicker, CanOpenFolderPicker); }
        }

        public RelayCommand PauseItemCommand
        {
            get { return new RelayCommand(PauseItemClick, CanPauseItemClick); }
        }

        public string PopupFileLocation
        {
            get { return _popupFileLocation; }
            set
            {
                _popupFileLocation = value;
                NotifyPropertyChanged("PopupFileLocation");
            }
        }

        public string PopupFileName
        {
            get { return _popupFileName; }
            set
            {
                _popupFileName = value;
                NotifyPropertyChanged("PopupFileName");
            }
        }

        public Visibility PopupIsVisible
        {
            get { return _popupIsVisible; }
            set
            {
                _popupIsVisible = value;
                NotifyPropertyChanged("PopupIsVisible");
            }
        }

        public string PopupUrl
        {
            get { return _popupUrl; }
            set
            {
                _popupUrl = value;
                NotifyPropertyChanged("PopupUrl");
            }
        }

        public RelayCommand ResumeItemCommand
        {
            get { return new RelayCommand(ResumeItemDownloadClick, CanResumeItemDownloadClick); }
        }

        public Visibility SettingIsVisible
        {
            get { return _settingIsVisible; }
            set
            {
                _settingIsVisible = value;
                NotifyPropertyChanged("SettingIsVisible");
            }
        }

        public RelayCommand SettingItemCommand
        {
            get { return new RelayCommand(SettingItemClick, CanSettingItemClick); }
        }

        /// <summary>
        /// Plain state with no change notification; it is set from the startup URL or from the
        /// show-window event.
        /// </summary>
        public string RequestedFileDownloadUrl
        {
            get { return _requestedFileDownloadUrl; }
            set { _requestedFileDownloadUrl = value; }
        }

        /// <summary>
        /// Read inside each item's completion handler at the moment it completes, so a later change
        /// also applies to downloads already running.
        /// </summary>
        public bool LaunchDownloadOnComplete
        {
            get { return _launchDownloadOnComplete; }
            set { _launchDownloadOnComplete = value; }
        }

        /// <summary>
        /// Set only in the constructor from settings; when true, a requested URL is downloaded
        /// without showing the popup.
        /// </summary>
        public bool SkipConsent { get; private set; }

        #endregion

        #region Methods

        /// <summary>
        /// Restores full opacity once the popup closes.
        /// </summary>
        public void HidePopup()
        {
            PopupIsVisible = Visibility.Collapsed;
            Opacity = 1;
        }

        /// <summary>
        /// Dims the main content to 0.2 while the popup is open.
        /// </summary>
        public void ShowPopup()
        {
            PopupIsVisible = Visibility.Visible;
            Opacity = 0.2;
        }

        private void BackClick(object obj)
        {
            MainContentIsVisible = Visibility.Visible;
            SettingIsVisible = Visibility.Collapsed;
        }

        private bool CanBackClick(object sender)
        {
            return true;
        }

        private bool CanCancelClick(object sender)
        {
            return true;
        }

        /// <summary>
        /// Clears the popup fields so the next popup starts empty and the Download command is
        /// disabled again.
        /// </summary>
        private void CancelClick(object sender)
        {
            PopupUrl = string.Empty;
            PopupFileLocation = string.Empty;
            PopupFileName = string.Empty;

            HidePopup();
        }

        /// <summary>
        /// Enabled only when at least one selected item has completed; the delete action itself
        /// removes every selected item.
        /// </summary>
        private bool CanDeleteItemClick(object arg)
        {
            return DownloadItemList.Any(a => a.IsSelected && a.Status == DownloadStatus.Completed);
        }

        /// <summary>
        /// Download needs all three popup fields to be non-empty.
        /// </summary>
        private bool CanDownloadClick(object sender)
        {
            return !string.IsNullOrEmpty(PopupUrl) &&
                   !string.IsNullOrEmpty(PopupFileLocation) &&
                   !string.IsNullOrEmpty(PopupFileName);
        }

        private bool CanNewDownloadClick(object arg)
        {
            return true;
        }

        private bool CanOpenFolderPicker(object arg)
        {
            return true;
        }

        /// <summary>
        /// Enabled when a selected item is running; the pause action then stops every selected item
        /// that is not completed.
        /// </summary>
        private bool CanPauseItemClick(object arg)
        {
            return DownloadItemList.Any(a => a.IsSelected && a.Status == DownloadStatus.Running);
        }

        private bool CanResumeItemDownloadClick(object arg)
        {
            return DownloadItemList.Any(a => a.IsSelected && a.Status == DownloadStatus.Paused);
        }

        private bool CanSettingItemClick(object arg)
        {
            return true;
        }

        /// <summary>
        /// Gets a downloader for the URL and target path, wraps it in a DownloadItem, then adds the
        /// item to the list and to the recovery store. If anything throws, the error is logged and
        /// no item is added.
        /// </summary>
        private void CreateDownloadItem(string url, string filePath)
        {
            Toqe.Downloader.Business.Contract.IDownload downloader;

            try
            {
                downloader = DownloaderService.PerformDownload(url, filePath);
                DownloadItem item = new DownloadItem(url, filePath, downloader);
                // On completion the file path is handed to Process.Start when auto-launch is on,
                // then the stored record is updated. Errors are logged so a failed launch does not
                // escape the event.
                item.CurrentDownloadCompleted += (sender, args) =>
                {
                    try
                    {
                        if (LaunchDownloadOnComplete)
                        {
                            Process.Start(item.FilePath);
                        }
                        
                        RecoverDownloadService.Update(item);
                    }
                    catch (Exception e)
                    {
                        Log.Error(e.Message, e);
                    }
                };

                DownloadItemList.Add(item);
                RecoverDownloadService.Add(item);
            }
            catch (Exception ex)
            {
                Log.Error(ex.Message, ex);
            }
        }

        /// <summary>
        /// Stops each selected item, rebuilds the list without them, then drops their stored
        /// records so they are not restored at the next start.
        /// </summary>
        private void DeleteItemClick(object obj)
        {
            var items = DownloadItemList.Where(a => a.IsSelected).ToList();
            items.ForEach(item => item.Stop());

            DownloadItemList = new ObservableCollection<DownloadItem>(DownloadItemList.Where(a => !a.IsSelected));
            items.ForEach(RecoverDownloadService.Remove);
        }

        /// <summary>
        /// The name is made unique first so the path combined below is the final one. SaveDownload
        /// runs before the item is created.
        /// </summary>
        private void DownloadClick(object sender)
        {
            Log.Info("Starting download for newly added item");
            GiveUniqueNameToDownloadFile();
            DownloaderService.SaveDownload();
            CreateDownloadItem(PopupUrl, Path.Combine(PopupFileLocation, PopupFileName));
            HidePopup();
        }

        /// <summary>
        /// Appends " (n)" before the extension until the combined path names no existing file. For
        /// example, if report.zip exists, the first pass gives "report (1).zip"; if that also
        /// exists, the second pass strips " (1).zip" and gives "report (2).zip".
        /// </summary>
        private void GiveUniqueNameToDownloadFile()
        {
            DownloadItem existingItem = DownloadItemList.SingleOrDefault(a => a.Url == PopupUrl && a.FilePath == Path.Combine(PopupFileLocation, PopupFileName));
            if (existingItem != null || File.Exists(Path.Combine(PopupFileLocation, PopupFileName)))
            {
                //Rename file if similar file(with same name) exists
                int i = 0;
                while (File.Exists(Path.Combine(PopupFileLocation, PopupFileName)))
                {
                    i = i + 1;

                    string fileName;
                    if (i == 1)
                    {
                        fileName = Path.GetFileNameWithoutExtension(PopupFileName);
                    }
                    else
                    {
                        // Removes the suffix added in the previous pass so suffixes do not pile up
                        // as "report (1) (2).zip".
                        var previousSuffix = $" ({i - 1}){Path.GetExtension(PopupFileName)}";
                        fileName = PopupFileName.Replace(previousSuffix, "");
                    }

                    PopupFileName = $"{fileName} ({i}){Path.GetExtension(PopupFileName)}";
                }
            }
        }

        /// <summary>
        /// Starts from a per-user value under the registry key Explorer uses for shell folders. The
        /// configured default folder replaces it only when saving to that folder is switched on and
        /// the folder is not empty.
        /// </summary>
        private string GetDownloadFolderPath()
        {
            string downloadFolder = Registry.GetValue(@"HKEY_CURRENT_USER\Software\Microsoft\Windows\CurrentVersion\Explorer\Shell Folders",
                                                      "{374DE290-123F-4565-9164-39C4925E467B}",
                                                      string.Empty).ToString();

            if (Settings.Default.SaveDownloadsToFolder && !string.IsNullOrEmpty(Settings.Default.DefaultSavingFolder))
            {
                downloadFolder = Settings.Default.DefaultSavingFolder;
            }

            return downloadFolder;
        }

        /// <summary>
        /// With the --demo argument, it deletes fixed files and the stored item file, then queues
        /// three fixed downloads into C:\Temp. Items from the recovery store are then added unless
        /// an equal item is already listed.
        /// </summary>
        private void InitializeDownloads()
        {
            string[] commandLineArgs = Environment.GetCommandLineArgs();
            if (commandLineArgs.Contains("--demo"))
            {
                //For test purpose
                if (File.Exists(@"C:\Temp\100MB.zip"))
                {
                    File.Delete(@"C:\Temp\100MB.zip");
                }
                if (File.Exists(@"C:\Temp\200MB.zip"))
                {
                    File.Delete(@"C:\Temp\200MB.zip");
                }
                if (File.Exists(@"C:\Temp\FileZilla_3.33.0_win64-setup.exe"))
                {
                    File.Delete(@"C:\Temp\FileZilla_3.33.0_win64-setup.exe");
                }
                if (File.Exists(Core.Constant.AppConstant.DownloadItemFilePath))
                {
                    File.Delete(Core.Constant.AppConstant.DownloadItemFilePath);
                }

                CreateDownloadItem(@"http://ipv4.download.thinkbroadband.com/100MB.zip", @"C:\Temp\100MB.zip");
                CreateDownloadItem(@"http://ipv4.download.thinkbroadband.com/200MB.zip", @"C:\Temp\200MB.zip");
                CreateDownloadItem(@"https://dl3.cdn.filezilla-project.org/client/FileZilla_3.33.0_win64-setup.exe",
                    @"C:\Temp\FileZilla_3.33.0_win64-setup.exe");
            }

            foreach (var item in RecoverDownloadService.RecoverData)
            {
                if (!DownloadItemList.Any(a => a.Equals(item)))
                {
                    DownloadItemList.Add(item);

                    // Completed items are only listed; an unfinished item gets a fresh downloader
                    // for its URL and path and resumes with it.
                    if (item.Status != DownloadStatus.Completed)
                    {
                        Toqe.Downloader.Business.Contract.IDownload downloader = DownloaderService.PerformDownload(item.Url, item.FilePath);
                        item.Resume(downloader);
                    }
                }
            }
        }

        /// <summary>
        /// Resets the view to the main list. With a URL, it fills the popup and either downloads at
        /// once or asks first; without one, it hides the popup.
        /// </summary>
        private void InitializeUi(string downloadUrl)
        {
            SettingIsVisible = Visibility.Collapsed;
            MainContentIsVisible = Visibility.Visible;

            PopupUrl = downloadUrl;
            if (!string.IsNullOrEmpty(PopupUrl))
            {
                PopupFileName = Path.GetFileName(PopupUrl.Split('?', '#')[0]);
                PopupFileLocation = GetDownloadFolderPath();

                if (SkipConsent)
                {
                    DownloadClick(this);
                }
                else
                {
                    ShowPopup();
                }
            }
            else
            {
                HidePopup();
            }
        }

        /// <summary>
        /// Fires when the main window is asked to show again; it takes the new URL and launch flag
        /// from the event arguments and reruns the UI setup, so the request is handled like a
        /// startup URL.
        /// </summary>
        private void MainWin_ShowWindowTriggered(object sender, EventArgs e)
        {
            WindowEventArgs wea = (WindowEventArgs)e;

            if (wea != null)
            {
                RequestedFileDownloadUrl = wea.FileDownloadUrl;
                LaunchDownloadOnComplete = wea.LaunchDownloads;

                InitializeUi(RequestedFileDownloadUrl);
            }
        }

        private void NewDownloadClick(object obj)
        {
            ShowPopup();
        }

        /// <summary>
        /// The dialog opens at the current download folder; the popup location changes only when
        /// the user confirms with OK.
        /// </summary>
        private void OpenFolderPicker(object obj)
        {
            using (var fbd = new System.Windows.Forms.FolderBrowserDialog())
            {
                fbd.SelectedPath = GetDownloadFolderPath();

                var result = fbd.ShowDialog();

                if (result == System.Windows.Forms.DialogResult.OK)
                {
                    PopupFileLocation = fbd.SelectedPath;
                }
            }
        }

        /// <summary>
        /// Each stopped item shows "Paused" as its speed text and is deselected, so the commands
        /// re-evaluate against a cleared selection.
        /// </summary>
        private void PauseItemClick(object obj)
        {
            List<DownloadItem> selectedItemList = DownloadItemList.Where(a => a.IsSelected && a.Status != DownloadStatus.Completed).ToList();
            selectedItemList.ForEach(item =>
            {
                item.Stop();
                item.Speed = "Paused";
                item.IsSelected = false;
            });
        }

        /// <summary>
        /// A paused item cannot restart its old downloader, so each one gets a new downloader for
        /// the same URL and path before it resumes; it is then deselected.
        /// </summary>
        private void ResumeItemDownloadClick(object obj)
        {
            List<DownloadItem> selectedItemList = DownloadItemList.Where(a => a.IsSelected && a.Status == DownloadStatus.Paused).ToList();
            selectedItemList.ForEach(item =>
            {
                Toqe.Downloader.Business.Contract.IDownload downloader = DownloaderService.PerformDownload(item.Url, item.FilePath);
                item.Resume(downloader);
                item.IsSelected = false;
            });
        }

        /// <summary>
        /// Swaps the main list for the settings pane; BackClick reverses this.
        /// </summary>
        private void SettingItemClick(object obj)
        {
            MainContentIsVisible = Visibility.Collapsed;
            SettingIsVisible = Visibility.Visible;
        }

        #endregion
    }
}
