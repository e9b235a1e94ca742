/*
 * Code-behind for the add-download control. It only registers dependency properties that a parent
 * view binds: three RelayCommand slots for cancel, download and folder picking, plus bindable URL,
 * file name and file location strings. The control holds no logic of its own; the bound commands
 * and the parent's data decide what happens.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using DownloadManager.UI.Commands;

namespace DownloadManager.UI.Views
{
    public partial class AddItemView : UserControl
    {
        #region CancelClickProperty

        /// <summary>
        /// Command slots default to null until a parent binds a command to them.
        /// </summary>
        public static readonly DependencyProperty CancelClickProperty =
            DependencyProperty.Register("CancelClick", typeof(RelayCommand), typeof(AddItemView), new UIPropertyMetadata(null));

        public RelayCommand CancelClick
        {
            get { return (RelayCommand)GetValue(CancelClickProperty); }
            set { SetValue(CancelClickProperty, value); }
        }

        #endregion

        #region DownloadClick

        public static readonly DependencyProperty DownloadClickProperty =
            DependencyProperty.Register("DownloadClick", typeof(RelayCommand), typeof(AddItemView), new UIPropertyMetadata(null));

        public RelayCommand DownloadClick
        {
            get { return (RelayCommand)GetValue(DownloadClickProperty); }
            set { SetValue(DownloadClickProperty, value); }
        }

        #endregion

        #region OpenFolderPickerClick

        public static readonly DependencyProperty OpenFolderPickerClickProperty =
            DependencyProperty.Register("OpenFolderPickerClick", typeof(RelayCommand), typeof(AddItemView), new UIPropertyMetadata(null));

        public RelayCommand OpenFolderPickerClick
        {
            get { return (RelayCommand)GetValue(OpenFolderPickerClickProperty); }
            set { SetValue(OpenFolderPickerClickProperty, value); }
        }

        #endregion

        #region FileLocation

        /// <summary>
        /// String properties default to an empty string instead of null, so the fields start blank
        /// before any binding supplies a value.
        /// </summary>
        public static readonly DependencyProperty FileLocationProperty =
            DependencyProperty.Register("FileLocation", typeof(string), typeof(AddItemView), new PropertyMetadata(string.Empty));

        /// <summary>
        /// Marking the property bindable lets design tools offer it as a data-binding target.
        /// </summary>
        [Bindable(true)]
        public string FileLocation
        {
            get { return (string)GetValue(FileLocationProperty); }
            set { SetValue(FileLocationProperty, value); }
        }

        #endregion

        #region FileName

        public static readonly DependencyProperty FileNameProperty =
            DependencyProperty.Register("FileName", typeof(string), typeof(AddItemView), new PropertyMetadata(string.Empty));

        [Bindable(true)]
        public string FileName
        {
            get { return (string)GetValue(FileNameProperty); }
            set { SetValue(FileNameProperty, value); }
        }

        #endregion

        #region Url

        public static readonly DependencyProperty UrlProperty =
            DependencyProperty.Register("Url", typeof(string), typeof(AddItemView), new PropertyMetadata(string.Empty));

        [Bindable(true)]
        public string Url
        {
            get { return (string)GetValue(UrlProperty); }
            set { SetValue(UrlProperty, value); }
        }

        #endregion

        /// <summary>
        /// InitializeComponent loads the XAML markup that goes with this class.
        /// </summary>
        public AddItemView()
        {
            InitializeComponent();
        }
    }
}
