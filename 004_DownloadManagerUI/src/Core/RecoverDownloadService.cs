using System;
using System.Collections.Generic;
using System.Linq;
using log4net;
using DownloadManager.UI.Core.Constant;
using DownloadManager.UI.Core.Model;
using System.IO;
using System.Runtime.CompilerServices;
using Newtonsoft.Json;

namespace DownloadManager.UI.Core
{
    /// <summary>
    /// Keeps unfinished downloads in one JSON file; every public call reads the whole file, changes
    /// the list and writes it back, one call at a time, so concurrent calls lose no change.
    /// </summary>
    public class RecoverDownloadService
    {
        private static readonly ILog Log = log4net.LogManager.GetLogger(typeof(RecoverDownloadService));

        /// <summary>
        /// Get Data from the Content file
        /// </summary>
        /// <returns></returns>
        public static List<DownloadItem> RecoverData
        {
            get
            {
                // Rereads and parses the file on every access, so each caller gets a fresh list
                // and changes to it are not saved until SaveToFile.
                return GetDataFromContent(GetRecoverFileContent());
            }
        }

        /// <summary>
        /// FilePath for the Json Content.
        /// </summary>
        private static string RecoverFilePath
        {
            get
            {
                return AppConstant.DownloadItemFilePath;
            }
        }

        /// <summary>
        /// Add Item to the File path.
        /// </summary>
        /// <param name="item"></param>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public static void Add(DownloadItem item)
        {
            try
            {
                // Duplicates are judged by Url and FilePath together; an item with the same Url
                // but a different FilePath is added as a new entry.
                var downloadItems = RecoverData;
                //verify if the item is already in the list
                if (!downloadItems.Any(a => a.Url == item.Url &&
                         a.FilePath == item.FilePath))
                {
                    downloadItems.Add(item);
                    SaveToFile(downloadItems);
                }

            }
            catch (Exception ex)
            {
                // Failures are only logged, so callers cannot tell whether the item reached the
                // file.
                Log.Error(ex.Message, ex);
            }

        }

        /// <summary>
        /// Remove the item
        /// </summary>
        /// <param name="item"></param>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public static void Remove(DownloadItem item)
        {
            try
            {
                var downloadItems = RecoverData;
                // SingleOrDefault throws if two stored items are Equal to the argument; the
                // exception is caught and logged and nothing is removed.
                var itemToRemove = downloadItems.SingleOrDefault(a => a.Equals(item));
                if (itemToRemove != null)
                {
                    downloadItems.Remove(itemToRemove);
                    SaveToFile(downloadItems);
                }

            }
            catch (Exception ex)
            {
                Log.Error(ex.Message, ex);
            }

        }
        /// <summary>
        /// Update Th item
        /// </summary>
        /// <param name="item"></param>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public static void Update(DownloadItem item)
        {
            try
            {
                var downloadItems = RecoverData;
                // Matches through Equals, not by Url and FilePath as Add does; when nothing
                // matches, the item is not added and the file is left unchanged.
                var index = downloadItems.FindIndex(a => a.Equals(item));
                if (index >= 0)
                {
                    downloadItems[index] = item;
                    SaveToFile(downloadItems);
                }
            }
            catch (Exception ex)
            {
                Log.Error(ex.Message, ex);
            }

        }

        #region ~ private methods
        /// <summary>
        /// Converts Json to C#
        /// </summary>
        /// <param name="content"></param>
        /// <returns></returns>
        private static List<DownloadItem> GetDataFromContent(string content)
        {
            List<DownloadItem> data = new List<DownloadItem>();
            try
            {
                // An empty string, from a missing file, makes the deserializer
                // return null rather than throw; the null check below turns that into an empty
                // list.
                data = JsonConvert.DeserializeObject<List<DownloadItem>>(content);
            }
            catch (Exception ex)
            {
                Log.Error(ex.Message, ex);
                // A corrupt file yields an empty list, and the next save overwrites the corrupt
                // content with that list.
                data = new List<DownloadItem>();
            }

            return data ?? new List<DownloadItem>();

        }

        /// <summary>
        /// Get Content from the file.
        /// </summary>
        /// <returns></returns>
        private static string GetRecoverFileContent()
        {
            string contents = string.Empty;
            try
            {
                //check if the file exists then read
                if (File.Exists(RecoverFilePath))
                {
                    contents = File.ReadAllText(RecoverFilePath);
                }
            }
            catch (Exception ex)
            {
                // A file that is there but cannot be read is not taken as empty, so no caller
                // saves over the downloads it holds.
                Log.Error(ex.Message, ex);
                throw;
            }
            return contents;
        }
        /// <summary>
        /// Save the Data To File
        /// </summary>
        /// <param name="data"></param>
        private static void SaveToFile(List<DownloadItem> data)
        {
            // Loops in object references are skipped instead of throwing, so a back-reference in
            // DownloadItem does not stop the save.
            string jsonData = JsonConvert.SerializeObject(data, Formatting.None, new JsonSerializerSettings() { ReferenceLoopHandling = ReferenceLoopHandling.Ignore });

            //check directory exist, if not just create the directory
            FileInfo fileInfo = new FileInfo(RecoverFilePath);
            // Create does nothing when the folder already exists, so it is fine to call before
            // every write.
            fileInfo.Directory.Create();

            // Overwrites the whole file; exceptions here are not caught in this method and reach
            // the catch in the public caller.
            File.WriteAllText(RecoverFilePath, jsonData);
        }
        #endregion


    }
}
