using System.Collections.ObjectModel;
using System.ComponentModel;

namespace SampleBrowser.Maui.TreeView
{
    #region Models

    /// <summary>
    /// Model class represents properties of folder
    /// </summary>
    public class Folder : INotifyPropertyChanged
    {
        #region Fields

        private string? image;

        private ObservableCollection<File>? filesInfo;

        private string? folderName;

        private ObservableCollection<Folder>? subFolders;

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets or sets the image URI.
        /// </summary>
        public string? Image
        {
            get
            {
                return this.image;
            }

            set
            {
                this.image = value;
                this.RaisePropertyChanged("Image");
            }
        }

        /// <summary>
        /// Gets or sets the collection of files and folders.
        /// </summary>
        public ObservableCollection<File>? FilesInfo
        {
            get
            {
                return this.filesInfo;
            }

            set
            {
                this.filesInfo = value;
                RaisePropertyChanged("FilesInfo");
            }
        }

        /// <summary>
        /// Gets or sets the folder text.
        /// </summary>
        public string? FolderName
        {
            get
            {
                return this.folderName;
            }

            set
            {
                this.folderName = value;
                this.RaisePropertyChanged("FolderName");
            }
        }

        /// <summary>
        /// Gets or sets the sub-folders.
        /// </summary>
        public ObservableCollection<Folder>? SubFolders
        {
            get
            {
                return this.subFolders;
            }

            set
            {
                this.subFolders = value;
                this.RaisePropertyChanged("SubFolders");
            }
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
            // The null check avoids a NullReferenceException when no one is listening.
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #endregion
    }

    /// <summary>
    /// Model class represents properties of file
    /// </summary>
    public class File : INotifyPropertyChanged
    {
        #region Fields

        private string? fileName;

        private string? image;

        #endregion

        #region Public Properties
        /// <summary>
        /// Gets or sets the image of the file
        /// </summary>
        public string? Image 
        {
            get
            {
                return this.image;
            }
            set
            {
                this.image = value;
                this.RaisePropertyChanged("Image");
            }
        }

        /// <summary>
        /// Gets or sets the file name.
        /// </summary>
        public string? FileName
        {
            get
            {
                return this.fileName;
            }

            set
            {
                this.fileName = value;
                this.RaisePropertyChanged("FileName");
            }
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

    #endregion
}
