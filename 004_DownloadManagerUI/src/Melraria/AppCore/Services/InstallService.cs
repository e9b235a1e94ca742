/*
 * Loads installer-supplied JSON files into PartnerInfo or StaticticsInfo objects and keeps the
 * last object read of each type in a static field. After the first successful read, partner info
 * comes from that cached field; statistics are read from disk again on every call. GetInstallId
 * uses this to get the install ID from the statistics options file, and returns an empty string
 * when nothing could be read.
 */
using DownloadManager.UI.Core.Model;
using System;
using Newtonsoft.Json;
using System.IO;
using log4net;

namespace Melraria.AppCore.Services
{
    public class InstallService
    {
        static readonly ILog log = LogManager.GetLogger(typeof(InstallService));

        static object partnerInfo = null;
        static object statisticsInfo = null;
        static object _lock = new object();

        /// <summary>
        /// Returns null when the file does not exist, the JSON deserializes to null, or the type is
        /// neither of the two handled. Read and parse errors are logged and rethrown.
        /// </summary>
        public static object GetInstallerSettings(Type targetedType, string filePath)
        {
            log.Info(string.Format("reading file:  fileName: {0}", filePath));
            object data = null;

            try
            {
                //check for local cached value
                if (targetedType == typeof(PartnerInfo) && partnerInfo != null)
                    return partnerInfo;

                // A missing PartnerInfo file is not cached, so later calls look for the file
                // again.
                if (File.Exists(filePath))
                {
                    string json = File.ReadAllText(filePath);

                    if (targetedType == typeof(PartnerInfo))
                    {
                        lock (_lock)
                        {
                            data = JsonConvert.DeserializeObject<PartnerInfo>(json);
                            partnerInfo = data;
                        }
                    }

                    // Only one of the two type checks can match. Any other type falls through both
                    // with data still null.
                    if (targetedType == typeof(StaticticsInfo))
                    {
                        lock (_lock)
                        {
                            data = JsonConvert.DeserializeObject<StaticticsInfo>(json);
                            statisticsInfo = data;
                        }
                    }

                }
                else
                {                  
                     log.Error(string.Format("Could not find file. {0} does not exist!...", filePath));
                }
               
            }
            catch (Exception ex)
            {
                log.Error("Error occurred while trying to read the settings provided in:  " +
                                string.Format("Start with param: fileName: {0} ", filePath) + ex);
                throw;
            }

            return data;
           
        }

        /// <summary>
        /// Get Stastics known as InstallID
        /// </summary>
        /// <returns></returns>
        public static string GetInstallId()
        {
            string installId = string.Empty;
            // A null here means the file was missing or deserialized to null; in either case the
            // install ID stays empty.
            var statistics = (StaticticsInfo)InstallService.GetInstallerSettings(typeof(StaticticsInfo), DownloadManager.UI.Core.Constant.AppConstant.StatisticsOptionsFile);
            if (statistics != null)
                installId = statistics.InstallID;

            return installId;
        }
    }
}
