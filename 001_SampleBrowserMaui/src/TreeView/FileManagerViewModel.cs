using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows.Input;

namespace SampleBrowser.Maui.TreeView
{
    /// <summary>
    /// ViewModel class provides data for the TreeView control.
    /// </summary>
    public class FileManagerViewModel : INotifyPropertyChanged
    {
        private ObservableCollection<Folder>? folders;

        private bool? sortingOptions;

        /// <summary>
        /// Initializes a new instance of FileManagerViewModel.
        /// </summary>
        public FileManagerViewModel()
        {
            // The command runs OnDragEnded, which does nothing.
            this.ItemSelectedCommand = new TreeViewCommand(OnDragEnded);
            // Loads the sample data at construction, so Folders is filled before the view binds to
            // it.
            this.OnAppearing();
        }
        /// <summary>
        /// Gets or sets the collection of folders.
        /// </summary>
        public ObservableCollection<Folder>? Folders
        {
            get
            {
                return this.folders;
            }

            set
            {
                this.folders = value;
                this.RaisePropertyChanged("Folders");
            }
        }
        /// <summary>
        /// Gets or sets whether the files are sorted by name ascending (true) or descending
        /// (false); null while they are not sorted.
        /// </summary>
        public bool? SortingOptions
        {
            get
            {
                return this.sortingOptions;
            }

            set
            {
                this.sortingOptions = value;
                this.RaisePropertyChanged("SortingOptions");
            }
        }

        /// <summary>
        /// Builds one root folder holding the files; it is the only top-level item.
        /// </summary>
        private void OnAppearing()
        {
            var folders = new ObservableCollection<Folder>();
            folders.Add(new Folder() { FolderName = "Root Folder", Image = "RootFolder.png", FilesInfo = PopulateFiles(7) });
            this.Folders = folders;
        }

        /// <summary>
        /// The count argument is not used; the list always holds the same ten files.
        /// </summary>
        private ObservableCollection<File> PopulateFiles(int count)
        {
            ObservableCollection<File> fileInfos = new ObservableCollection<File>();

            // Image holds a short type name with no file extension, unlike the folder's image.
            fileInfos.Add(new File { FileName = "Test window", Image = "CPP"} );
            fileInfos.Add(new File { FileName = "Test console", Image = "CS" });
            fileInfos.Add(new File { FileName = "HotKey", Image = "CPP" });
            fileInfos.Add(new File { FileName = "Manual",Image = "PDF" });
            fileInfos.Add(new File { FileName = "GIF animator", Image = "PNG" });
            fileInfos.Add(new File { FileName = "New FileManager Application",Image = "CPP" });
            fileInfos.Add(new File { FileName = "Title Bar Test", Image = "CS" });
            fileInfos.Add(new File { FileName = "Wordpad Test", Image = "CS" });
            fileInfos.Add(new File { FileName = "WPF Test Application", Image = "CPP" });
            fileInfos.Add(new File { FileName = "Word", Image = "PDF" });

            return fileInfos;
        }

        #region Drag and Drop

        public ICommand ItemSelectedCommand { get; set; }

        void OnDragEnded(object? param)
        {

        }
        #endregion

        #region INotifyPropertyChanged

        /// <summary>
        /// Occurs when property is changed.
        /// </summary>
        public event PropertyChangedEventHandler? PropertyChanged;

        /// <summary>
        /// Raises when property is changed.
        /// </summary>
        /// <param name="propertyName">Property name.</param>
        private void RaisePropertyChanged(string propertyName)
        {
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #endregion
    }
}
