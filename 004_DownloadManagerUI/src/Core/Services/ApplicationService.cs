/*
 * Reads two identity values for the running application: the file version stamped on a given
 * assembly, and a machine identifier stored under a local-machine registry key.
 */
using Microsoft.Win32;
using System;
using System.Diagnostics;
using System.Reflection;
using System.Windows;
using DownloadManager.UI.Core.Constant;

namespace DownloadManager.UI.Core.Services
{
    public class ApplicationService
    {
        /// <summary>
        /// Verify the current version of the application.
        /// </summary>
        /// <param name="assembly"></param>
        /// <returns></returns>
        public static Version GetCurrentVersion(Assembly assembly)
        {
            // Stays null when the assembly's location or file version cannot be read or parsed.
            // The error is written to the console and not thrown, so callers must handle a null
            // result.
            Version result = null;
            try
            {
                FileVersionInfo info = FileVersionInfo.GetVersionInfo(assembly.Location);

                string fileVersion = info.FileVersion;
                result = new Version(fileVersion);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
            }

            return result;
        }

        /// <summary>
        /// Get Current Machine Id From the Registry
        /// </summary>
        /// <returns></returns>
        public static string GetUserMachineUniqueID()
        {
            string id = string.Empty;

            // The key is opened read-only. If the key is absent, the id stays empty; if the
            // MachineID value is missing, the default passed to GetValue also gives an empty
            // string.
            using (RegistryKey baseKey = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Calmevik\Download Companion", false))
            {
                if (baseKey != null)
                    id = baseKey.GetValue("MachineID", string.Empty).ToString();
            }
            return id;
        }
    }
}
