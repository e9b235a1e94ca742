/*
 * These are the states a DownloadItem moves through; Stop sets Paused.
 */
namespace DownloadManager.UI.Core.Model
{
    public enum DownloadStatus
    {
        Running,
        Paused,
        Completed
    }
}
