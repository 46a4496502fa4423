/*
 * Exercises the rich text editor samples through the host platform by playing the editor's web
 * page. Open starts a window, opens a sample and waits until the editor has sent its theme script
 * to the host's web view; the test then taps toolbar items, picks combo items or calls editor
 * methods. Each test checks page.Scripts for the exact scripts the editor sent. Where the page
 * must reply, page.Answer sets the reply for one exact script, and Post delivers a page message as
 * a rtebridge:message navigation. Results that may come later are polled by WaitUntil, every 20 ms
 * for at most 15 seconds.
 */
using System.Globalization;
using System.Text.Json;
using SampleBrowser.Maui.Base;
using SampleBrowser.Maui.Host;
using SampleBrowser.Maui.RichTextEditor.RichTextEditor;
using Syncfusion.Maui.Buttons;
using Syncfusion.Maui.Core;
using Syncfusion.Maui.Core.Internals;
using Syncfusion.Maui.Inputs;
using Syncfusion.Maui.Popup;
using Syncfusion.Maui.RichTextEditor;
using Syncfusion.Maui.Toolbar;
using Xunit;

namespace SampleBrowser.Maui.Tests
{
    // The editor's page runs in a web view, and there is none here: the host's web view stand-in
    // keeps the scripts the editor sends, and each test plays the page where a job needs it, giving
    // its answers and posting its messages as the page would.
    public class RichTextEditorTests
    {
        [Fact]
        public void TheToolbarIsBuiltFromTheDefaultItemsTheSamplesItemsAndTheToolbarSettings()
        {
            // Names shows each separator as "|", so this sample's primary toolbar holds fifteen
            // entries, four of them separators.
            var (_, mail, _) = Open("GettingStartedMobile");
            Assert.Equal(
                new[] { "Bold", "Italic", "Underline", "|", "FontFamily", "FontSize", "|", "BulletList", "NumberList", "|", "Alignment", "HeadingStyle", "|", "Hyperlink", "Image" },
                Names(PrimaryToolbar(mail)));
            // A FontFamilies collection set after the toolbar is built still reaches the
            // FontFamily combo, and Assert.Same shows the combo holds this same instance as its
            // ItemsSource.
            var fonts = new System.Collections.ObjectModel.ObservableCollection<RichTextEditorFontStyle> { new RichTextEditorFontStyle("Georgia", string.Empty) };
            mail.FontFamilies = fonts;
            Assert.Same(fonts, Combo(mail, "FontFamily").ItemsSource);

            var (_, notes, _) = Open("NotesSample");
            Assert.Equal(
                new[] { "Bold", "Italic", "|", "Underline", "Strikethrough", "Subscript", "Superscript", "|", "NumberList" },
                Names(PrimaryToolbar(notes)));

            // Replacing ToolbarSettings restyles the toolbar, which is fetched again afterwards:
            // every item's first label takes the text colour and every separator takes the stroke
            // thickness.
            notes.ToolbarSettings = new RichTextEditorToolbarSettings { TextColor = Colors.Red, SeparatorThickness = 3 };
            var toolbar = PrimaryToolbar(notes);
            Assert.All(toolbar.Items.OfType<SfToolbarItem>(), item => Assert.Equal(Colors.Red, Icon(item).TextColor));
            Assert.All(toolbar.Items.OfType<SeparatorToolbarItem>(), separator => Assert.Equal(3, separator.StrokeThickness));
        }

        [Fact]
        public void BoldSendsItsScriptAndTheToolbarFollowsTheFormatThePageReports()
        {
            var (_, editor, page) = Open("GettingStartedMobile");
            var changes = new List<RichTextEditorFormatChangedEventArgs>();
            editor.FormatChanged += (sender, e) => changes.Add(e);

            Tap(editor, "Bold");
            Assert.Contains("window.RichTextEditorFormatting.formatBold();", page.Scripts);

            // The report uses the page's units: fontSize "18px" shows as "18 pt", blockType "h2"
            // with headingLevel 2 shows as "Heading 2", and listType "ul" selects BulletList.
            Post(page, "formatChanged", new { isBold = true, isItalic = false, fontSize = "18px", paragraphAlignment = "center", blockType = "h2", headingLevel = 2, listType = "ul" });
            var format = Assert.Single(changes).NewFormat;
            Assert.True(format.IsBold);
            Assert.Equal(RichTextEditorParagraphFormat.Heading2, format.ParagraphFormat);
            Assert.True(Item(editor, "Bold").View is SfEffectsView { IsSelected: true });
            Assert.True(Item(editor, "BulletList").View is SfEffectsView { IsSelected: true });
            Assert.Equal("18 pt", Combo(editor, "FontSize").Text);
            Assert.Equal("Heading 2", Combo(editor, "HeadingStyle").Text);

            // An identical report raises no second FormatChanged, so the event fires only when the
            // reported format differs from the last one.
            Post(page, "formatChanged", new { isBold = true, isItalic = false, fontSize = "18px", paragraphAlignment = "center", blockType = "h2", headingLevel = 2, listType = "ul" });
            Assert.Single(changes);
            // A report missing most fields still counts as a change, and isBold false clears the
            // Bold item's selection.
            Post(page, "formatChanged", new { isBold = false, isSuperscript = true });
            Assert.Equal(2, changes.Count);
            Assert.False(Item(editor, "Bold").View is SfEffectsView { IsSelected: true });
        }

        [Fact]
        public void EachFormattingCommandSendsTheScriptItsCodeBuilds()
        {
            var (_, editor, page) = Open("GettingStartedMobile");

            Tap(editor, "Italic");
            Tap(editor, "Underline");
            Tap(editor, "BulletList");
            Tap(editor, "NumberList");
            Select(Combo(editor, "FontFamily"), "Courier New");
            Select(Combo(editor, "FontSize"), "24 pt");
            Select(Combo(editor, "HeadingStyle"), "Heading 3");
            var alignment = Combo(editor, "Alignment");
            // Alignment is chosen by position; the third item of its source gives
            // setAlignment('right') in the expected scripts.
            alignment.SelectedItem = alignment.ItemsSource!.Cast<object>().ElementAt(2);
            // A colour's alpha reaches the page with a period in a culture that writes a comma.
            var culture = CultureInfo.CurrentCulture;
            CultureInfo.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                // With alpha 255 written as 1.00 and 128 as 0.50 (128 / 255 ≈ 0.502), the alpha
                // goes out with two decimals.
                editor.ApplyTextColor(Colors.Red);
                editor.ApplyHighlightColor(Color.FromRgba(0, 0, 255, 128));
            }
            finally
            {
                CultureInfo.CurrentCulture = culture;
            }

            // Scripts are matched exactly, so quotes, spacing and semicolons count: the list and
            // block commands carry no trailing semicolon while the others do.
            var expected = new[]
            {
                "window.RichTextEditorFormatting.formatItalic();",
                "window.RichTextEditorFormatting.formatUnderline();",
                "window.insertUnorderedList(null)",
                "window.insertOrderedList(null)",
                "window.setFontFamily(\"Courier New\");",
                "window.setFontSize(\"24px\");",
                "window.formatBlock('h3')",
                "window.setAlignment('right')",
                "window.RichTextEditorFormatting.formatTextColor(\"rgba(255, 0, 0, 1.00)\");",
                "window.RichTextEditorFormatting.formatBackgroundColor(\"rgba(0, 0, 255, 0.50)\");",
            };
            // Only presence is checked, not the order the scripts were sent in.
            Assert.All(expected, script => Assert.Contains(script, page.Scripts));
        }

        [Fact]
        public void AParagraphChangeThePageConfirmsUpdatesTheToolbarFromThePagesFormat()
        {
            var (_, editor, page) = Open("GettingStartedMobile");
            // The page's replies are set before the call: "true" confirms the block change, and
            // the JSON from getCurrentBlockFormat, headingLevel 4, is what the HeadingStyle combo
            // then shows.
            page.Answer("window.formatBlock('h4')", "true");
            page.Answer("JSON.stringify(window.getCurrentBlockFormat())", "{\"headingLevel\":4}");
            editor.ApplyParagraphFormat(RichTextEditorParagraphFormat.Heading4);
            // The combo updates after the page's reply, not when ApplyParagraphFormat returns,
            // hence the polling.
            WaitUntil(() => Combo(editor, "HeadingStyle").Text == "Heading 4");

            page.Answer("window.setAlignment('center')", "true");
            editor.AlignCenter();
            var alignment = Combo(editor, "Alignment");
            // Center is the second item of the alignment source; an alignment change leaves the
            // heading combo at Heading 4.
            WaitUntil(() => alignment.SelectedItem == alignment.ItemsSource!.Cast<object>().ElementAt(1));
            Assert.Equal("Heading 4", Combo(editor, "HeadingStyle").Text);
        }

        [Fact]
        public void AHyperlinkTypedInTheLinkDialogIsInsertedWithItsAddressCompletedAndItsTextEscaped()
        {
            var (_, editor, page) = Open("GettingStartedMobile");

            Tap(editor, "Hyperlink");
            // The link dialog is looked up among the open popups by its header and polled until it
            // appears.
            var dialog = WaitFor(() => SfPopup.OpenPopups.LastOrDefault(popup => popup.HeaderTitle == "Insert Link"));
            var entries = dialog.Content!.GetVisualTreeDescendants().OfType<Entry>().ToList();
            entries[0].Text = "Tom & Jerry";
            // With display text but no URL, a visible "URL is required." label is shown.
            Assert.Contains(dialog.Content.GetVisualTreeDescendants().OfType<Label>(), label => label.IsVisible && label.Text == "URL is required.");
            entries[1].Text = "example.com/docs";
            dialog.SendAccept();

            WaitUntil(() => page.Scripts.Contains("window.RichTextEditorHyperlink.insertHyperlink('https://example.com/docs', 'Tom &amp; Jerry')"));
            Assert.False(dialog.IsOpen);

            // A link is edited by its old address, or at the cursor when no old address is given.
            editor.EditHyperlink("Docs", "https://example.com/docs", "https://example.com/help");
            // The expected strings are exact, including the spacing between the arguments.
            WaitUntil(() => page.Scripts.Contains("window.RichTextEditorHyperlink.replaceHyperlinkByTextOrUrl('Docs', 'https://example.com/docs','https://example.com/help')"));
            editor.EditHyperlink("Help", string.Empty, "https://example.com/help");
            // With an empty old address the editor sends editHyperlink, with the new address first
            // and the text second.
            WaitUntil(() => page.Scripts.Contains("window.RichTextEditorHyperlink.editHyperlink('https://example.com/help', 'Help')"));
        }

        [Fact]
        public void TheImageItemInsertsThePickedPictureAndACancelledPickInsertsNothing()
        {
            var (_, editor, page) = Open("GettingStartedMobile");
            // A file with a .png extension in the temp folder; its bytes reach the page
            // base64-encoded in a data URL.
            var png = Path.Combine(Path.GetTempPath(), "picked.png");
            var bytes = new byte[] { 0x89, 0x50, 0x4E, 0x47, 0x0D, 0x0A, 0x1A, 0x0A };
            File.WriteAllBytes(png, bytes);
            try
            {
                // A null choice plays a cancelled pick for the first tap; the second tap picks the
                // file.
                HostFilePicker.Chosen = null;
                Tap(editor, "Image");
                HostFilePicker.Chosen = png;
                Tap(editor, "Image");
            }
            finally
            {
                // Chosen is static, so it is reset in finally, even if a tap throws.
                HostFilePicker.Chosen = null;
            }

            var inserted = $"insertImageAtCursor('data:image/png;base64,{Convert.ToBase64String(bytes)}','false')";
            WaitUntil(() => page.Scripts.Contains(inserted));
            // A single insertImage script shows the cancelled pick sent nothing.
            Assert.Single(page.Scripts, script => script.StartsWith("insertImage", StringComparison.Ordinal));
        }

        [Fact]
        public void ATableOfTheSizeTypedInTheTableDialogIsInserted()
        {
            var (_, editor, page) = Open("NotesSample");
            // NotesSample has no Table item of its own; adding one to ToolbarItems puts it on the
            // primary toolbar, where Tap finds it.
            editor.ToolbarItems.Add(new RichTextToolbarItem { Type = RichTextToolbarOptions.Table });

            Tap(editor, "Table");
            var grid = SfPopup.OpenPopups.Last();
            // The Table item first opens a grid popup; a release on its single effects view opens
            // the Insert Table dialog and closes the grid.
            grid.Content!.GetVisualTreeDescendants().OfType<SfEffectsView>().Single().SendTouch(PointerActions.Released, new Point(10, 10));
            var dialog = SfPopup.OpenPopups.Last();
            Assert.Equal("Insert Table", dialog.HeaderTitle);
            Assert.False(grid.IsOpen);
            var sizes = dialog.Content!.GetVisualTreeDescendants().OfType<SfNumericEntry>().ToList();
            // Entries of 2 and 4 give insertTable(4, 2): the script takes the values in the
            // reverse order of the entries.
            sizes[0].Text = "2";
            sizes[1].Text = "4";
            dialog.SendAccept();

            WaitUntil(() => page.Scripts.Contains("window.insertTable(4, 2)") && page.Scripts.Contains("moveCursorToFirstTableCell();"));
            // After the dialog is accepted, the second entry's Value reads 1, not the 4 typed into
            // it.
            Assert.Equal(1, sizes[1].Value);
        }

        [Fact]
        public void UndoAndRedoWalkTheBatchedHistoryThePageRecords()
        {
            var (_, editor, page) = Open("NotesSample");
            editor.ToolbarItems.Add(new RichTextToolbarItem { Type = RichTextToolbarOptions.Undo });
            editor.ToolbarItems.Add(new RichTextToolbarItem { Type = RichTextToolbarOptions.Redo });
            // With no recorded history the Undo item starts disabled.
            Assert.False(Item(editor, "Undo").IsEnabled);

            // Two adjacent insertions within the batch window make one step; a format change is its own.
            Record(page, "TextInsert", "<p></p>", "<p>a</p>", 0, 1);
            Record(page, "TextInsert", "<p>a</p>", "<p>ab</p>", 1, 2);
            Record(page, "FormatChange", "<p>ab</p>", "<p><b>ab</b></p>", 2, 2);
            WaitUntil(() => Item(editor, "Undo").IsEnabled);
            Assert.False(Item(editor, "Redo").IsEnabled);
            // A reply is set for each restore script the undo and redo steps will send.
            foreach (var state in new[] { "window.restoreEditorState('<p>ab</p>', 2)", "window.restoreEditorState('<p></p>', 0)", "window.restoreEditorState('<p><b>ab</b></p>', 2)" })
            {
                page.Answer(state, "true");
            }

            Tap(editor, "Undo");
            // The first undo reverts only the format change, restoring its before content
            // "<p>ab</p>" with cursor 2, and enables Redo.
            WaitUntil(() => page.Scripts.Contains("window.restoreEditorState('<p>ab</p>', 2)") && Item(editor, "Redo").IsEnabled);
            // A performUndo message from the page undoes like the Undo item; it reverts the
            // batched insertions back to "<p></p>" and leaves nothing to undo.
            Post(page, "performUndo", null);
            WaitUntil(() => page.Scripts.Contains("window.restoreEditorState('<p></p>', 0)") && !Item(editor, "Undo").IsEnabled);
            Tap(editor, "Redo");
            Tap(editor, "Redo");
            // Two redos replay both steps, ending at the format change's after content, with
            // nothing left to redo.
            WaitUntil(() => page.Scripts.Contains("window.restoreEditorState('<p><b>ab</b></p>', 2)") && !Item(editor, "Redo").IsEnabled);
            // Each of the four steps (two undos, two redos) is followed by one
            // updateCurrentContentForUndoRedo script.
            Assert.Equal(4, page.Scripts.Count(script => script == "updateCurrentContentForUndoRedo();"));
        }

        [Fact]
        public void TextAndLinkEventsFireFromThePagesMessages()
        {
            var (_, editor, page) = Open("NotesSample");
            var texts = new List<RichTextEditorTextChangedEventArgs>();
            var links = new List<RichTextEditorHyperlinkClickedEventArgs>();
            editor.TextChanged += (sender, e) => texts.Add(e);
            editor.HyperlinkClicked += (sender, e) => links.Add(e);

            // On contentChanged the editor asks the page for its plain text and HTML, so both
            // answers are set before the message.
            page.Answer("getPlainText();", "Hello");
            page.Answer("getHtmlContent();", "<p>Hello</p>");
            Post(page, "contentChanged", "Hello");
            WaitUntil(() => texts.Count == 1 && editor.HtmlText == "<p>Hello</p>");
            // The first change reports an empty OldText, the editor's starting text.
            Assert.Equal(("", "Hello"), (texts[0].OldText, texts[0].NewText));
            Assert.Equal("Hello", editor.Text);

            // Reposting the same text raises no second TextChanged.
            Post(page, "contentChanged", "Hello");
            Assert.Single(texts);

            // A typed "<" stays text in the HTML the editor gives back.
            page.Answer("getPlainText();", "1 < 2");
            page.Answer("getHtmlContent();", "<p>1 &lt; 2</p>");
            Post(page, "contentChanged", "1 < 2");
            WaitUntil(() => editor.HtmlText == "<p>1 &lt; 2</p>");

            // Deleting everything leaves the editor empty.
            page.Answer("getPlainText();", string.Empty);
            page.Answer("getHtmlContent();", string.Empty);
            Post(page, "contentChanged", string.Empty);
            // The three events are for "Hello", "1 < 2" and the empty text; the last one carries
            // the previous text as OldText.
            WaitUntil(() => texts.Count == 3 && editor.HtmlText == string.Empty);
            Assert.Equal(("1 < 2", string.Empty), (texts[2].OldText, editor.Text));

            // The hyperlink data is a JSON string, serialized once here and again inside Post's
            // envelope.
            Post(page, "hyperlinkClicked", JsonSerializer.Serialize(new { url = "https://example.com", text = "Example" }));
            WaitUntil(() => links.Count == 1);
            Assert.Equal(("https://example.com", "Example"), (links[0].URL, links[0].DisplayText));
        }

        [Fact]
        public void TheNotesSampleSavesANewNoteAndListsItAndKeepsNoEmptyNoteAndATappedCardOpensItsNote()
        {
            var (sample, editor, page) = Open("NotesSample");
            var model = (NotesViewModel)sample.BindingContext;
            var titles = () => model.GroupedNotes.SelectMany(group => group).Select(note => note.Title).ToList();
            Assert.Equal(new[] { "Starred", "Notes" }, model.GroupedNotes.Select(group => group.Name));
            // Both buttons are found by their exact glyph Text; Single fails unless exactly one
            // matches.
            var add = sample.GetVisualTreeDescendants().OfType<SfButton>().Single(button => button.Text == "\uE73D");
            var save = sample.GetVisualTreeDescendants().OfType<Button>().Single(button => button.Text == "\uE70E");

            // Add opens the editor view; saving with nothing typed returns home and leaves the two
            // existing titles unchanged.
            add.SendTap(new Point(28, 28));
            Assert.False(model.IsHomePage);
            ((IButtonController)save).SendClicked();
            Assert.True(model.IsHomePage);
            Assert.Equal(new[] { "Groceries", "Meeting notes" }, titles());

            add.SendTap(new Point(28, 28));
            // The note view has one BorderlessEntry, which holds the title.
            sample.GetVisualTreeDescendants().OfType<BorderlessEntry>().Single().Text = "Trip";
            page.Answer("getPlainText();", "Pack the tent");
            page.Answer("getHtmlContent();", "<p>Pack the <b>tent</b></p>");
            Post(page, "contentChanged", "Pack the tent");
            // SelectedHtmlNoteContent follows the HTML the editor read back after contentChanged.
            WaitUntil(() => model.SelectedHtmlNoteContent == "<p>Pack the <b>tent</b></p>");
            ((IButtonController)save).SendClicked();

            Assert.True(model.IsHomePage);
            // The saved note comes first in the Notes group.
            var trip = model.GroupedNotes.Single(group => group.Name == "Notes")[0];
            Assert.Equal(("Trip", "<p>Pack the <b>tent</b></p>"), (trip.Title, trip.HtmlContent));

            // The list shows a card per note under its group's heading; a tapped card opens its note.
            var list = sample.GetVisualTreeDescendants().OfType<CollectionView>().Single();
            var cards = () => list.GetVisualTreeDescendants().OfType<Border>().ToList();
            // The list's visual children run in group order: each heading label, then a view per
            // note of that group.
            Assert.Equal(new object[] { "Starred", "Groceries", "Notes", "Trip", "Meeting notes" }, ((IVisualTreeElement)list).GetVisualChildren().Select(view => view is Label heading ? heading.Text : ((Note)((Element)view).BindingContext).Title));
            HostPlatform.Tap(cards().Single(card => card.BindingContext == trip));
            Assert.False(model.IsHomePage);
            Assert.Same(trip, model.SelectedNote);

            // Starring the open note puts it first in the Starred group, and the cards follow that
            // new order.
            sample.GetVisualTreeDescendants().OfType<SfButton>().Single(button => button.Command == model.StarCommand).SendTap(new Point(20, 20));
            Assert.Equal(new[] { "Trip", "Groceries" }, model.GroupedNotes[0].Select(note => note.Title));
            Assert.Equal(new[] { "Trip", "Groceries", "Meeting notes" }, cards().Select(card => ((Note)card.BindingContext).Title));
        }

        /// <summary>
        /// Returns the sample view, its one editor and the HostWebView wrapping the editor's one
        /// WebView; Single fails unless exactly one of each is found.
        /// </summary>
        private static (SampleView Sample, SfRichTextEditor Editor, HostWebView Page) Open(string sample)
        {
            var window = HostPlatform.Start();
            var page = (SamplePage)HostPlatform.Open(window, "RichTextEditor", sample);
            var editor = page.Sample.GetVisualTreeDescendants().OfType<SfRichTextEditor>().Single();
            var webPage = HostWebView.Of(editor.GetVisualTreeDescendants().OfType<WebView>().Single());

            // The editor is ready once it has applied its settings to the page; the theme is the last.
            WaitUntil(() => webPage.Scripts.Any(script => script.StartsWith("changeQuotationAndCodeBlockStyleTheme", StringComparison.Ordinal)));
            return (page.Sample, editor, webPage);
        }

        /// <summary>
        /// The primary toolbar is the first SfToolbar in visual tree order.
        /// </summary>
        private static SfToolbar PrimaryToolbar(SfRichTextEditor editor) =>
            editor.GetVisualTreeDescendants().OfType<SfToolbar>().First();

        /// <summary>
        /// A separator, or any item that is not an SfToolbarItem, is shown as "|".
        /// </summary>
        private static IEnumerable<string> Names(SfToolbar toolbar) =>
            toolbar.Items.Select(item => item is SfToolbarItem named ? named.Name : "|");

        /// <summary>
        /// Single fails on a missing or a duplicated name.
        /// </summary>
        private static SfToolbarItem Item(SfRichTextEditor editor, string name) =>
            PrimaryToolbar(editor).Items.OfType<SfToolbarItem>().Single(item => item.Name == name);

        /// <summary>
        /// The icon is the first label inside the item's view.
        /// </summary>
        private static Label Icon(SfToolbarItem item) => item.View!.GetVisualTreeDescendants().OfType<Label>().First();

        private static SfComboBox Combo(SfRichTextEditor editor, string name) =>
            Item(editor, name).View!.GetVisualTreeDescendants().OfType<SfComboBox>().Single();

        /// <summary>
        /// Font items match on DisplayText and other items on ToString; First throws when nothing
        /// matches.
        /// </summary>
        private static void Select(SfComboBox combo, string text) =>
            combo.SelectedItem = combo.ItemsSource!.Cast<object>().First(item => (item is RichTextEditorFontStyle font ? font.DisplayText : item.ToString()) == text);

        private static void Tap(SfRichTextEditor editor, string name) => Item(editor, name).View!.SendTap(new Point(20, 20));

        /// <summary>
        /// A page message arrives as a navigation to rtebridge:message with the escaped JSON of
        /// type and data; a null data is serialized as null.
        /// </summary>
        private static void Post(HostWebView page, string type, object? data) =>
            page.Navigate("rtebridge:message?" + Uri.EscapeDataString(JsonSerializer.Serialize(new { type, data })));

        /// <summary>
        /// Records one history step with the content and cursor position before and after it.
        /// </summary>
        private static void Record(HostWebView page, string actionType, string before, string after, int beforeCursor, int afterCursor) =>
            Post(page, "recordAction", new { actionType, beforeContent = before, afterContent = after, beforeCursorPosition = beforeCursor, afterCursorPosition = afterCursor });

        /// <summary>
        /// Keeps the last non-null result of find, so the caller gets the value that ended the
        /// wait.
        /// </summary>
        private static T WaitFor<T>(Func<T?> find)
            where T : class
        {
            T? found = null;
            WaitUntil(() => (found = find()) != null);
            return found!;
        }

        /// <summary>
        /// The condition is checked before each 20 ms sleep, so one that already holds returns at
        /// once; past 15 seconds the test fails. The loop blocks the calling thread.
        /// </summary>
        private static void WaitUntil(Func<bool> condition)
        {
            var deadline = DateTime.UtcNow.AddSeconds(15);
            while (!condition())
            {
                Assert.True(DateTime.UtcNow < deadline, "The editor did not get there in time.");
                Thread.Sleep(20);
            }
        }
    }
}
