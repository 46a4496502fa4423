/*
 * Serves as the binding source for the selection sample: it builds a fixed list of 45 DocumentInfo
 * items when constructed and exposes it beside the selection state IsAllSelected, HeaderInfo and
 * SelectedItems. Each setter compares the new value with the stored one and only on a change
 * stores it and raises PropertyChanged through OnPropertyRaised, which takes the property name
 * from its caller. Per-item selection flags live on the DocumentInfo objects themselves and are
 * set from outside this class.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace SampleBrowser.Maui.ListView.SfListView
{
    public class ListViewSelectionViewModel : INotifyPropertyChanged
    {
        #region Fields

        /// <summary>
        /// Backing field for HeaderInfo; it stays null until the property is assigned.
        /// </summary>
        private string? _headerInfo;
       
        /// <summary>
        /// Nullable so the state can be true, false or null; the converters in this folder give
        /// each of the three a different result.
        /// </summary>
        private bool? _isAllSelected;

        /// <summary>
        /// Filled by the constructor, so it is non-null after construction unless the setter later
        /// assigns null.
        /// </summary>
        private ObservableCollection<DocumentInfo> documentInfo;

        /// <summary>
        /// Holds items typed as object rather than DocumentInfo; null until assigned.
        /// </summary>
        private ObservableCollection<object>? selectedItems;

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets a value indicating whether all items are selected.
        /// </summary>
        public bool? IsAllSelected
        {
            get
            {
                return this._isAllSelected;
            }
            set
            {
                // Comparing first keeps a repeated assignment silent, e.g. setting null while the
                // value is already null raises no event.
                if (this._isAllSelected != value)
                {
                    this._isAllSelected = value;
                    OnPropertyRaised();
                }
            }
        }

        /// <summary>
        /// Get or set header info.
        /// </summary>
        public string? HeaderInfo
        {
            get
            {
                return this._headerInfo;
            }
            set
            {
                // String inequality compares text, so assigning equal text in a new string
                // instance is also a no-op.
                if (this._headerInfo != value)
                {
                    this._headerInfo = value;
                    OnPropertyRaised();
                }
            }
        }

        /// <summary>
        /// Gets or sets the collection of document.
        /// </summary>
        public ObservableCollection<DocumentInfo> DocumentInfo
        {
            get
            {
                return this.documentInfo;
            }
            set
            {
                // Reference comparison: assigning a different collection raises the notification,
                // but adding or removing items in the current one never passes through here and
                // surfaces only through the collection's own CollectionChanged event.
                if (this.documentInfo != value)
                {
                    this.documentInfo = value;
                    OnPropertyRaised();
                }
            }
        }

        /// <summary>
        /// Gets or sets the value to property changed
        /// </summary>
        public event PropertyChangedEventHandler? PropertyChanged;

        /// <summary>
        /// Gets or sets the collection of selected items.
        /// </summary>
        public ObservableCollection<object>? SelectedItems
        {
            get => selectedItems;
            set
            {
                // As with DocumentInfo, only replacing the collection instance raises
                // PropertyChanged here; changes to its contents do not.
                if (selectedItems != value)
                {
                    selectedItems = value;
                    OnPropertyRaised();
                }
            }
        }

        #endregion

        #region Constructor

        public ListViewSelectionViewModel()
        {
            // No handler can be subscribed yet during construction, so the PropertyChanged raised
            // by this assignment reaches nobody; the list is simply present when a binding first
            // reads it.
            DocumentInfo = GenerateDocuments();
        }

        #endregion

        #region Methods

        /// <summary>
        /// Called when property changed.
        /// </summary>
        /// <param name="propertyName">The property name.</param>
        void OnPropertyRaised([CallerMemberName] string propertyname = null)
        {
            // With no subscriber, the null-conditional call does nothing; CallerMemberName
            // supplies the name, so a setter calling with no argument reports its own property.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyname));
        }

        /// <summary>
        /// Builds a new collection on every call, so each view model owns its own DocumentInfo
        /// instances.
        /// </summary>
        private static ObservableCollection<DocumentInfo> GenerateDocuments()
        {
            // The collection expression creates an empty ObservableCollection that the calls below
            // fill in the order listed.
            ObservableCollection<DocumentInfo> document = [];
            // DocumentImage holds a bare file name such as pptx.png, the kind of string
            // DocumentImageSourceConverter turns into an image, and DocumentSize is display text
            // with its parentheses, not a number.
            document.Add(new DocumentInfo { DocumentImage = "pptx.png", DocumentName = "ContosoEssentialJS2", DocumentSize = "(85 MB)" });
            document.Add(new DocumentInfo { DocumentImage = "mp3.png", DocumentName = "ContosoEssentialUIKit", DocumentSize = "(68 MB)" });
            document.Add(new DocumentInfo { DocumentImage = "txt.png", DocumentName = "lICENSE", DocumentSize = "(99 KB)" });
            document.Add(new DocumentInfo { DocumentImage = "pptx.png", DocumentName = "PresentationSoftware", DocumentSize = "(56 MB)" });
            document.Add(new DocumentInfo { DocumentImage = "mp4.png", DocumentName = "Presentation", DocumentSize = "(72 MB)" });
            document.Add(new DocumentInfo { DocumentImage = "mp3.png", DocumentName = "XlsIOExstensions", DocumentSize = "(85 KB)" });
            document.Add(new DocumentInfo { DocumentImage = "mp4.png", DocumentName = "XlsIO", DocumentSize = "(96 MB)" });
            document.Add(new DocumentInfo { DocumentImage = "gif.png", DocumentName = "Editing", DocumentSize = "(65 MB)" });
            document.Add(new DocumentInfo { DocumentImage = "txt.png", DocumentName = "Library.NET", DocumentSize = "(85 KB)" });
            document.Add(new DocumentInfo { DocumentImage = "pptx.png", DocumentName = "AcroForms", DocumentSize = "(85 MB)" });
            document.Add(new DocumentInfo { DocumentImage = "png.png", DocumentName = "Annotations", DocumentSize = "(58 MB)" });
            document.Add(new DocumentInfo { DocumentImage = "png.png", DocumentName = "NETSDK", DocumentSize = "(43 MB)" });
            document.Add(new DocumentInfo { DocumentImage = "dll.png", DocumentName = "iOSDocuments", DocumentSize = "(52 MB)" });
            document.Add(new DocumentInfo { DocumentImage = "js.png", DocumentName = "ConversionFiles", DocumentSize = "(25 MB)" });
            document.Add(new DocumentInfo { DocumentImage = "msi.png", DocumentName = "AndroidDocumentPages", DocumentSize = "(108 MB)" });
            document.Add(new DocumentInfo { DocumentImage = "pptx.png", DocumentName = "EssentialStudio", DocumentSize = "(85 MB)" });
            document.Add(new DocumentInfo { DocumentImage = "mp4.png", DocumentName = "iOSDocuments", DocumentSize = "(68 MB)" });
            document.Add(new DocumentInfo { DocumentImage = "txt.png", DocumentName = "EssentialJS2", DocumentSize = "(99 KB)" });
            document.Add(new DocumentInfo { DocumentImage = "pptx.png", DocumentName = "EssentialViewChart", DocumentSize = "(56 MB)" });
            document.Add(new DocumentInfo { DocumentImage = "mp4.png", DocumentName = "Essential", DocumentSize = "(72 MB)" });
            document.Add(new DocumentInfo { DocumentImage = "mp3.png", DocumentName = "EssentialUIKit", DocumentSize = "(85 KB)" });
            document.Add(new DocumentInfo { DocumentImage = "mp4.png", DocumentName = "Nuget", DocumentSize = "(96 MB)" });
            document.Add(new DocumentInfo { DocumentImage = "gif.png", DocumentName = "Library", DocumentSize = "(65 MB)" });
            document.Add(new DocumentInfo { DocumentImage = "txt.png", DocumentName = "Edit.NET", DocumentSize = "(85 KB)" });
            // Names repeat, as AcroForms does here and at the earlier entry, and likewise
            // iOSDocuments, EssentialStudio and Library. Each entry is still a separate object,
            // and the selection behavior matches items by reference, so duplicates are selected
            // independently.
            document.Add(new DocumentInfo { DocumentImage = "pptx.png", DocumentName = "AcroForms", DocumentSize = "(85 MB)" });
            document.Add(new DocumentInfo { DocumentImage = "png.png", DocumentName = "AndroidDocuments", DocumentSize = "(58 MB)" });
            document.Add(new DocumentInfo { DocumentImage = "png.png", DocumentName = "ContosoNet", DocumentSize = "(43 MB)" });
            document.Add(new DocumentInfo { DocumentImage = "dll.png", DocumentName = "iOSandroid", DocumentSize = "(52 MB)" });
            document.Add(new DocumentInfo { DocumentImage = "js.png", DocumentName = "Windowsfiles", DocumentSize = "(25 MB)" });
            document.Add(new DocumentInfo { DocumentImage = "msi.png", DocumentName = "XlsIOapp", DocumentSize = "(108 MB)" });
            document.Add(new DocumentInfo { DocumentImage = "pptx.png", DocumentName = "EssentialJSEdition", DocumentSize = "(85 MB)" });
            document.Add(new DocumentInfo { DocumentImage = "mp4.png", DocumentName = "Windows", DocumentSize = "(68 MB)" });
            document.Add(new DocumentInfo { DocumentImage = "txt.png", DocumentName = "XlsIOEssential", DocumentSize = "(99 KB)" });
            document.Add(new DocumentInfo { DocumentImage = "pptx.png", DocumentName = "IOSAndroidEssential", DocumentSize = "(56 MB)" });
            document.Add(new DocumentInfo { DocumentImage = "mp4.png", DocumentName = "Portable", DocumentSize = "(72 MB)" });
            document.Add(new DocumentInfo { DocumentImage = "mp3.png", DocumentName = "Library", DocumentSize = "(85 KB)" });
            document.Add(new DocumentInfo { DocumentImage = "mp4.png", DocumentName = "EssentialStudioQT", DocumentSize = "(96 MB)" });
            document.Add(new DocumentInfo { DocumentImage = "gif.png", DocumentName = "ThemeStudio", DocumentSize = "(65 MB)" });
            document.Add(new DocumentInfo { DocumentImage = "txt.png", DocumentName = "EssentialTrial", DocumentSize = "(85 KB)" });
            document.Add(new DocumentInfo { DocumentImage = "pptx.png", DocumentName = "EssentialStudio", DocumentSize = "(85 MB)" });
            document.Add(new DocumentInfo { DocumentImage = "png.png", DocumentName = "UsersGuide", DocumentSize = "(58 MB)" });
            document.Add(new DocumentInfo { DocumentImage = "png.png", DocumentName = "ReleaseNotes", DocumentSize = "(43 MB)" });
            document.Add(new DocumentInfo { DocumentImage = "dll.png", DocumentName = "DesignerPackage ", DocumentSize = "(52 MB)" });
            document.Add(new DocumentInfo { DocumentImage = "js.png", DocumentName = "TypeScriptDefinitions", DocumentSize = "(25 MB)" });
            document.Add(new DocumentInfo { DocumentImage = "msi.png", DocumentName = "XlsIOPackage", DocumentSize = "(108 MB)" });

            return document;
        }
        #endregion
    }

}
