/*
 * Builds the views used by the notes sample's templates: the star of the open note, a note's card
 * and a group's heading. The star's text and the card's tap command bind with an explicit source:
 * the page's BindingContext as it is when the method runs. All other bindings resolve against the
 * item the template is showing. A later change of the page's binding context does not reach views
 * already built.
 */
namespace SampleBrowser.Maui.RichTextEditor.RichTextEditor
{
    /// <content>
    /// The views that the notes sample's templates build: the star of the open note, a note's
    /// card and a group's heading.
    /// </content>
    public partial class NotesSample
    {
        private object CreateStarButtonContent()
        {
            var star = new Label
            {
                FontSize = 24,
                HorizontalTextAlignment = TextAlignment.Center,
                VerticalTextAlignment = TextAlignment.Center,
            };
            // The source is the page's context, not the template item, so the star follows
            // SelectedNote rather than any one note.
            star.SetBinding(Label.TextProperty, new Binding("SelectedNote.StarGlyph", source: BindingContext));
            // Sets one color for the light theme and another for the dark theme, and switches
            // between them when the theme changes.
            star.SetAppThemeColor(Label.TextColorProperty, Color.FromArgb("#FFA500"), Color.FromArgb("#FFD700"));
            return star;
        }

        private object CreateNoteItem()
        {
            var title = new Label { FontSize = 16, FontAttributes = FontAttributes.Bold, LineBreakMode = LineBreakMode.TailTruncation };
            title.SetBinding(Label.TextProperty, nameof(Note.Title));
            // TextType.Html renders the note's HtmlContent as formatted text, and MaxLines limits
            // the preview to four lines.
            var content = new Label { FontSize = 12, MaxLines = 4, TextType = TextType.Html };
            content.SetBinding(Label.TextProperty, nameof(Note.HtmlContent));
            var modified = new Label { FontSize = 10 };
            // The format prints the day without a leading zero, the month's abbreviated name and
            // the four-digit year.
            modified.SetBinding(Label.TextProperty, new Binding(nameof(Note.Modified), stringFormat: "{0:d MMM yyyy}"));

            var card = new Border
            {
                Padding = 10,
                StrokeShape = new Microsoft.Maui.Controls.Shapes.RoundRectangle { CornerRadius = 10 },
                Content = new VerticalStackLayout { Spacing = 4, Children = { title, content, modified } },
            };
            var open = new TapGestureRecognizer();
            // The command comes from the page's view model, while "." makes the parameter the
            // card's own context, so tapping a card passes its note to OpenNoteCommand.
            open.SetBinding(TapGestureRecognizer.CommandProperty, new Binding(nameof(NotesViewModel.OpenNoteCommand), source: BindingContext));
            open.SetBinding(TapGestureRecognizer.CommandParameterProperty, ".");
            card.GestureRecognizers.Add(open);
            return card;
        }

        /// <summary>
        /// Static because it uses nothing from the page; the heading binds only to the group's
        /// Name.
        /// </summary>
        private static object CreateGroupHeader()
        {
            var header = new Label { FontSize = 14, FontAttributes = FontAttributes.Bold, Margin = new Thickness(5, 10, 5, 5) };
            header.SetBinding(Label.TextProperty, nameof(NoteGroup.Name));
            return header;
        }
    }
}
