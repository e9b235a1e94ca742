using System;
using System.Reflection;

namespace DownloadManager.UI.Core.Constant
{
    public class AppConstant
    {
        /// <summary>
        /// Command-line switch of the Start menu shortcut.
        /// </summary>
        public const string StartMenuCommand = "--startmenu";

        /// <summary>
        /// Command-line switch that starts the window minimized, as at login.
        /// </summary>
        public const string MinimizeCmd = "--minimize";

        /// <summary>
        /// The recover file of unfinished downloads.
        /// </summary>
        public static string DownloadItemFilePath
        {
            get
            {
                return Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\Calmevik\Download Companion\DownloadItems.json";
            }
        }

        /// <summary>
        /// The statistics file the installer leaves, holding the install id.
        /// </summary>
        public static string StatisticsOptionsFile
        {
            get
            {
                return Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + @"\Calmevik\Download Companion\statistics.json";
            }
        }

        public static string GetPathToExe()
        {
            return Assembly.GetExecutingAssembly().Location;
        }

        /// <summary>
        /// The icon embedded in the program file.
        /// </summary>
        public static string GetPathToIcon()
        {
            return GetPathToExe() + ",0";
        }
    }
}
