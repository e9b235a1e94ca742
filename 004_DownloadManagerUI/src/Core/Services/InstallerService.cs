/*
 * Performs install-time setup on Windows. It creates a Start Menu shortcut to the app's
 * executable, copies saved user settings forward from a previous version, and adds a per-user Run
 * registry entry so the app starts at login. PerformInstallTask runs these steps in that order and
 * logs any exception instead of throwing. CreateShortcut catches its own failures, so a shortcut
 * error does not stop the later steps. RunOnStartUp also stores the chosen state in user settings,
 * and can be called alone with false to remove the startup entry.
 */
using System;
using System.Linq;
using IWshRuntimeLibrary;
using System.IO;
using System.Windows;
using System.Security.Cryptography.X509Certificates;
using System.Net.Security;
using DownloadManager.UI.Core.Constant;
using System.Reflection;
using log4net;
using Microsoft.Win32;

namespace DownloadManager.UI.Core.Services
{
    public class InstallerService
    {
        static readonly ILog log = LogManager.GetLogger(typeof(InstallerService));
        static string executableLnk
        {
            get
            {
                return "Download Companion.lnk";
            }
        }
        /// <summary>
        /// Create the application settings for the First Install.
        /// </summary>
        public static void PerformInstallTask()
        {
            try
            {
                CreateShortcut();
                UpgradeApplication();
                RunOnStartUp(true);
            }
            catch (Exception ex)
            {
                log.Error(ex.Message, ex);
            }
        }

        #region StartMenu Shortcut and executableAssociation
        /// <summary>
        /// Create Start Menu ShortCut
        /// </summary>
        public static void CreateShortcut()
        {
            // Write to file system. 
            string start_menu = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + @"\Microsoft\Windows\Start Menu\Programs\Calmevik\Download Companion";
            // NT platform version 5 is taken as XP. There the all-users Start Menu sits at a fixed
            // Documents and Settings path rather than under the common application data folder.
            if (IsWindowXP())
            {
                start_menu = @"C:\Documents and Settings\All Users\Start Menu\Programs\Calmevik\Download Companion";
            }

            try
            {
                // CreateDirectory also creates any missing parent folders, such as the vendor
                // folder above the app folder.
                if (!Directory.Exists(start_menu))
                {
                    Directory.CreateDirectory(start_menu);
                }

                string shortcutLocation = System.IO.Path.Combine(start_menu, executableLnk);
                WshShell shell = new WshShell();
                // This only builds the shortcut object in memory; nothing is written to disk until
                // Save is called below.
                IWshShortcut shortcut = (IWshRuntimeLibrary.IWshShortcut)shell.CreateShortcut(shortcutLocation);
                shortcut.Arguments = AppConstant.StartMenuCommand;
                shortcut.Description = "Download Companion";
                shortcut.IconLocation = AppConstant.GetPathToIcon();
                shortcut.TargetPath = AppConstant.GetPathToExe();
                shortcut.Save();
            }
            catch (Exception ex)
            {
                log.Error(ex.ToString());
            }
        }

        /// <summary>
        /// True adds it to the registery otherwise false removes it from the regestery
        /// </summary>
        /// <param name="command"></param>
        /// <param name="appName"></param>
        public static void RunOnStartUp(bool command, string appName = "Download Companion")
        {
            // The key is opened writable under the current user. If it cannot be opened, neither
            // the registry nor the saved RunOnStartup setting is changed.
            using (RegistryKey baseKey = Registry.CurrentUser.OpenSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Run", true))
            {
                if (baseKey != null)
                {
                    if (command)
                    {
                        log.InfoFormat("Setting RunOnStartUp");
                        // Stored value is "<exe folder>\DownloadManager.exe" <MinimizeCmd>, so
                        // Windows starts the app minimized at login. The path is quoted, so a
                        // folder with spaces stays one program path.
                        baseKey.SetValue(appName, String.Join(" ", "\"" + System.IO.Path.GetDirectoryName(
                            Assembly.GetExecutingAssembly().Location) + "\\DownloadManager.exe\"", AppConstant.MinimizeCmd));
                    }
                    else
                    {
                        // Checking first avoids the exception that DeleteValue throws when the
                        // named value does not exist.
                        if (baseKey.GetValue(appName) != null)
                            baseKey.DeleteValue(appName);
                    }
                    // The setting is saved only after the registry has been changed, so it follows
                    // the registry state.
                    Properties.Settings.Default.RunOnStartup = command;
                    Properties.Settings.Default.Save();
                }
            }
        }
        #endregion

        /// <summary>
        /// Used to check for window XP
        /// </summary>
        /// <returns></returns>
        public static bool IsWindowXP()
        {
            // Major version 5 also covers Windows 2000 and Server 2003, so those systems take the
            // same XP path.
            return Environment.OSVersion.Platform == PlatformID.Win32NT && Environment.OSVersion.Version.Major == 5;
        }
        /// <summary>
        /// Just Copy user settings
        /// </summary>
        public static void UpgradeApplication()
        {
            log.Info("Upgrading user settings...");
            // When the flag is set, Upgrade copies the values saved by the previous version.
            // Clearing the flag and saving stops that copy from running again on later starts and
            // overwriting newer changes.
            if (Properties.Settings.Default.UpgradeRequired)
            {
                Properties.Settings.Default.Upgrade();
                Properties.Settings.Default.UpgradeRequired = false;
                Properties.Settings.Default.Save();
                log.Info("user settings upgraded...");
            }
            else
            {
                log.Info("Nothing to update...");
            }
        }
    }
}
