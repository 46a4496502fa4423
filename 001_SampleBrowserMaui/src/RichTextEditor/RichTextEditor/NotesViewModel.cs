using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows.Input;
using Syncfusion.Maui.RichTextEditor;

namespace SampleBrowser.Maui.RichTextEditor.RichTextEditor
{
    /// <summary>
    /// The notes sample's state: the notes, listed starred first on the home page, and the note
    /// open in the editor.
    /// </summary>
    public class NotesViewModel : INotifyPropertyChanged
    {
        private bool isHomePage = true;
        private Note? selectedNote;
        private string selectedNoteTitle = string.Empty;
        private string selectedHtmlNoteContent = string.Empty;

        /// <summary>
        /// Initializes a new instance of the <see cref="NotesViewModel"/> class.
        /// </summary>
        public NotesViewModel()
        {
            Notes = new ObservableCollection<Note>
            {
                new Note { Title = "Groceries", HtmlContent = "<ul><li>Milk</li><li>Bread</li><li>Apples</li></ul>", Modified = DateTime.Today.AddDays(-1), StarValue = 1 },
                new Note { Title = "Meeting notes", HtmlContent = "<p>Review the <b>release plan</b> and share the notes by Friday.</p>", Modified = DateTime.Today.AddDays(-2) },
            };
            ShowAddNotePopupCommand = new Command(() => Open(null));
            OpenNoteCommand = new Command<Note>(Open);
            AddNoteCommand = new Command<ButtonCommandParameter>(Save);
            StarCommand = new Command(ToggleStar);
            GroupedNotes = Group();
        }

        /// <inheritdoc/>
        public event PropertyChangedEventHandler? PropertyChanged;

        /// <summary>Gets the notes, in the order they were added.</summary>
        public ObservableCollection<Note> Notes { get; }

        /// <summary>Gets the notes grouped for the home page: starred notes, then the others, each newest first.</summary>
        public IReadOnlyList<NoteGroup> GroupedNotes { get; private set; }

        /// <summary>Gets or sets a value indicating whether the home page, rather than a note, is shown.</summary>
        public bool IsHomePage
        {
            get => isHomePage;
            set => Set(ref isHomePage, value);
        }

        /// <summary>Gets or sets the note open in the editor; null for a new note.</summary>
        public Note? SelectedNote
        {
            get => selectedNote;
            set => Set(ref selectedNote, value);
        }

        /// <summary>Gets or sets the title in the editor.</summary>
        public string SelectedNoteTitle
        {
            get => selectedNoteTitle;
            set => Set(ref selectedNoteTitle, value);
        }

        /// <summary>Gets or sets the content in the editor, as HTML.</summary>
        public string SelectedHtmlNoteContent
        {
            get => selectedHtmlNoteContent;
            set => Set(ref selectedHtmlNoteContent, value);
        }

        /// <summary>Gets the command that opens the editor on a new, empty note.</summary>
        public ICommand ShowAddNotePopupCommand { get; }

        /// <summary>Gets the command that opens a note in the editor.</summary>
        public ICommand OpenNoteCommand { get; }

        /// <summary>
        /// Gets the command that saves the note in the editor, from its title entry and content
        /// editor, and goes back to the home page. A note left with no title and no content is not
        /// kept.
        /// </summary>
        public ICommand AddNoteCommand { get; }

        /// <summary>Gets the command that stars or unstars the note open in the editor.</summary>
        public ICommand StarCommand { get; }

        private void Open(Note? note)
        {
            SelectedNote = note;
            SelectedNoteTitle = note?.Title ?? string.Empty;
            SelectedHtmlNoteContent = note?.HtmlContent ?? string.Empty;
            IsHomePage = false;
        }

        private void Save(ButtonCommandParameter parameter)
        {
            var title = ((parameter?.Reference1 as Entry)?.Text ?? SelectedNoteTitle).Trim();
            var content = (parameter?.Reference2 as SfRichTextEditor)?.HtmlText ?? SelectedHtmlNoteContent;
            var note = SelectedNote;
            if (note == null && (title.Length > 0 || !string.IsNullOrWhiteSpace(content)))
            {
                note = new Note();
                Notes.Add(note);
            }

            if (note != null)
            {
                note.Title = title;
                note.HtmlContent = content ?? string.Empty;
                note.Modified = DateTime.Now;
            }

            SelectedNote = null;
            IsHomePage = true;
            Regroup();
        }

        private void ToggleStar()
        {
            if (SelectedNote != null)
            {
                SelectedNote.StarValue = SelectedNote.StarValue > 0 ? 0 : 1;
                Regroup();
            }
        }

        private void Regroup()
        {
            GroupedNotes = Group();
            OnPropertyChanged(nameof(GroupedNotes));
        }

        private IReadOnlyList<NoteGroup> Group()
        {
            return Notes.OrderByDescending(note => note.Modified)
                .GroupBy(note => note.StarValue > 0 ? "Starred" : "Notes")
                .OrderBy(group => group.Key == "Starred" ? 0 : 1)
                .Select(group => new NoteGroup(group.Key, group))
                .ToList();
        }

        private void Set<T>(ref T field, T value, [CallerMemberName] string? name = null)
        {
            if (!EqualityComparer<T>.Default.Equals(field, value))
            {
                field = value;
                OnPropertyChanged(name);
            }
        }

        private void OnPropertyChanged(string? name) => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
    }
}
