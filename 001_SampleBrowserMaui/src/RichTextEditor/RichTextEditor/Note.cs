using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace SampleBrowser.Maui.RichTextEditor.RichTextEditor
{
    /// <summary>
    /// A note: its title, its HTML content, when it was last saved and whether it is starred.
    /// </summary>
    public class Note : INotifyPropertyChanged
    {
        private string title = string.Empty;
        private string htmlContent = string.Empty;
        private double starValue;
        private DateTime modified;

        /// <inheritdoc/>
        public event PropertyChangedEventHandler? PropertyChanged;

        /// <summary>Gets or sets the title.</summary>
        public string Title
        {
            get => title;
            set => Set(ref title, value);
        }

        /// <summary>Gets or sets the content as HTML.</summary>
        public string HtmlContent
        {
            get => htmlContent;
            set => Set(ref htmlContent, value);
        }

        /// <summary>Gets or sets when the note was last saved.</summary>
        public DateTime Modified
        {
            get => modified;
            set => Set(ref modified, value);
        }

        /// <summary>Gets or sets the note's star: 1 when starred, 0 when not.</summary>
        public double StarValue
        {
            get => starValue;
            set
            {
                Set(ref starValue, value);
                OnPropertyChanged(nameof(StarGlyph));
            }
        }

        /// <summary>Gets the star shown for the note: filled when starred.</summary>
        public string StarGlyph => StarValue > 0 ? "\u2605" : "\u2606";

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

    /// <summary>
    /// Notes listed under one heading on the notes sample's home page.
    /// </summary>
    public class NoteGroup : List<Note>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="NoteGroup"/> class.
        /// </summary>
        /// <param name="name">The heading.</param>
        /// <param name="notes">The notes, newest first.</param>
        public NoteGroup(string name, IEnumerable<Note> notes)
            : base(notes)
        {
            Name = name;
        }

        /// <summary>Gets the heading.</summary>
        public string Name { get; }
    }
}
