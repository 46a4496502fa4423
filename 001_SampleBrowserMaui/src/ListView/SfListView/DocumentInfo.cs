using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace SampleBrowser.Maui.ListView.SfListView
{
    /// <summary>
    /// One row of the list; IsSelected is not touched by the list view itself and is set by
    /// SfListViewSelectionBehavior.
    /// </summary>
    public class DocumentInfo : INotifyPropertyChanged
    {
        #region Fields

        /// <summary>
        /// Field member for document image.
        /// </summary>
        private string documentImage;

        /// <summary>
        /// Field member for document name.
        /// </summary>
        private string documentName;

        /// <summary>
        /// Field member for document size.
        /// </summary>
        private string documentSize;

        private bool isSelected;

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the document image.
        /// </summary>
        public string DocumentImage
        {
            get
            {
                return this.documentImage;
            }
            // Equal values are ignored so bindings are not refreshed needlessly; the same pattern
            // holds for the other setters.
            set
            {
                if (this.documentImage != value)
                {
                    this.documentImage = value;
                    OnPropertyRaised();
                }
            }
        }

        /// <summary>
        /// Gets or sets the document name.
        /// </summary>
        public string DocumentName
        {
            get
            {
                return this.documentName;
            }
            set
            {
                if (this.documentName != value)
                {
                    this.documentName = value;
                    OnPropertyRaised();
                }
            }
        }

        /// <summary>
        /// Gets or sets the document size.
        /// </summary>
        public string DocumentSize
        {
            get
            {
                return this.documentSize;
            }
            set
            {
                if (this.documentSize != value)
                {
                    this.documentSize = value;
                    OnPropertyRaised();
                }
            }
        }

        /// <summary>
        /// Get or set a value indicating whether the item is selected or not.
        /// </summary>
        public bool IsSelected
        {
            get
            {
                return isSelected;
            }
            // Raising a change here is what updates the row's check icon and colour through the
            // two converters.
            set
            {
                if (isSelected != value)
                {
                    isSelected = value;

                    OnPropertyRaised();
                }
            }
        }

        public event PropertyChangedEventHandler? PropertyChanged;

        #endregion

        #region Methods

        /// <summary>
        /// Called when property changed.
        /// </summary>
        /// <param name="propertyName">The property name.</param>
        void OnPropertyRaised([CallerMemberName] string propertyname = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyname));
        }

        #endregion
    }
}
