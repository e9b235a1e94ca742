/*
 * A base for view models; NotifyPropertyChanged raises PropertyChanged with the given name and
 * does nothing when no one is subscribed.
 */
using System.ComponentModel;

namespace DownloadManager.UI.ViewModels
{
    public class BaseViewModel : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected void NotifyPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
