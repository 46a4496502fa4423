/*
 * Shows a popup where the user types a column count and a row count to insert a table. Each count
 * is a whole-number entry that starts at 1 and has a minimum of 1. The hint labels follow the
 * editor toolbar's text color when the editor can still be reached through the weak reference.
 * Pressing Insert runs CreateTable. If both counts parse, CreateTable closes the popup, raises
 * TableSelected with the counts and sets both entries back to 1.
 */
using Syncfusion.Maui.Core;
using Syncfusion.Maui.Inputs;
using Syncfusion.Maui.Popup;
using Syncfusion.Maui.RichTextEditor;

namespace Syncfusion.Maui.RichTextEditor
{
    internal class TableDimensionInputPopup : SfPopup
    {
        /// <summary>
        /// Both entry fields are assigned in CreateTemplate. CreateTable reads their Text and
        /// resets the numeric entry inside each one.
        /// </summary>
        private SfTextInputLayout rowEntry;
        private SfTextInputLayout colEntry;
        /// <summary>
        /// The editor is held weakly and is only used while the template is built, to bind hint
        /// colors.
        /// </summary>
        private WeakReference<SfRichTextEditor> _editorRef;

        /// <summary>
        /// Occurs when the OK button is clicked and table dimensions are selected.
        /// </summary>
        internal event EventHandler<TableSelectionEventArgs> TableSelected;

        /// <summary>
        /// Initializes a new instance of the <see cref="TableDimensionInputPopup"/> class.
        /// </summary>
        internal TableDimensionInputPopup(WeakReference<SfRichTextEditor> editorRef)
        {
            // Must be set before CreateTemplate, because CreateNumericEntry reads it to bind the
            // hint color.
            _editorRef = editorRef;
            ConfigurePopupProperties();

            CreateTemplate();
        }

        private void ConfigurePopupProperties()
        {
            HeaderTitle = SfRichTextEditorResources.GetLocalizedString("InsertTable");
            ShowHeader = true;
            PopupStyle = new PopupStyle();
            ShowOverlayAlways = false;
            WidthRequest = 360;
            HeightRequest = 328;
            ShowFooter = true;
            AppearanceMode = PopupButtonAppearanceMode.TwoButton;
            DeclineButtonText = SfRichTextEditorResources.GetLocalizedString("Cancel");
            AcceptButtonText = SfRichTextEditorResources.GetLocalizedString("Insert");
            PopupStyle.HasShadow = true;
            ShowCloseButton = true;
        }

        private void CreateTemplate()
        {
            var layout = new StackLayout { Margin = new Thickness(20, 10, 20, 0), Spacing = 10 };

            // The column entry is added before the row entry, so columns show above rows even
            // though the event carries rows first.
            colEntry = CreateNumericEntry(SfRichTextEditorResources.GetLocalizedString("NumberOfColumns"));
            rowEntry = CreateNumericEntry(SfRichTextEditorResources.GetLocalizedString("NumberOfRows"));

            layout.Add(colEntry);
            layout.Add(rowEntry);
            // The Insert button's command runs CreateTable. The decline and close buttons are left
            // to the popup's own handling.
            AcceptCommand = new Command(CreateTable);
            // The template returns the one layout built here, so rowEntry and colEntry always
            // refer to the controls on screen.
            ContentTemplate = new DataTemplate(() => layout);
        }

        /// <summary>
        /// Wraps a numeric entry in a text input layout whose hint always floats. Minimum 1, zero
        /// decimal digits and AllowNull false keep the value a positive whole number.
        /// </summary>
        private SfTextInputLayout CreateNumericEntry(string hint)
        {
            var entry = new SfNumericEntry
            {
                Value = 1,
                Background = Colors.Transparent,
                MaximumNumberDecimalDigits = 0,
                Minimum = 1,
                ShowClearButton = false,
                AllowNull = false,
                UpDownPlacementMode = NumericEntryUpDownPlacementMode.Inline
            };

            var inputLayout = new SfTextInputLayout
            {
                Content = entry,
                ContainerType = ContainerType.None,
                Margin = new Thickness(6, 0),
                InputViewPadding = new Thickness(-1, 16, 6, 10),
                Hint = hint,
                IsHintAlwaysFloated = true,
                ReserveSpaceForAssistiveLabels = false,
                HintLabelStyle = new LabelStyle { FontSize = 18 }
            };
            // The binding is made only if the editor is still alive and has toolbar settings.
            // Otherwise the hint keeps the FontSize-only LabelStyle with no bound color.
            if (_editorRef != null && _editorRef.TryGetTarget(out SfRichTextEditor editor) && editor.ToolbarSettings != null)
            {
                inputLayout.HintLabelStyle.SetBinding(LabelStyle.TextColorProperty, new Binding(nameof(RichTextEditorToolbarSettings.TextColor), source: editor.ToolbarSettings));
            }
            return inputLayout;
        }

        private void CreateTable()
        {
            // An empty field makes this return early, leaving the popup open and raising no event.
            if (rowEntry == null || string.IsNullOrEmpty(rowEntry.Text) || colEntry == null || string.IsNullOrEmpty(colEntry.Text))
                return;

            // Both texts must parse as int. For example, rows "3" and columns "5" raise
            // TableSelected(3, 5). If either fails to parse, nothing happens.
            if (int.TryParse(rowEntry.Text.ToString(), out int rowCount) && int.TryParse(colEntry.Text.ToString(), out int colCount))
            {
                // The popup is closed before TableSelected handlers run.
                this.IsOpen = false;
                TableSelected?.Invoke(this, new TableSelectionEventArgs(rowCount, colCount));

                // Reset to default values after creating table
                if (rowEntry.Content is SfNumericEntry rowNumericEntry)
                {
                    rowNumericEntry.Value = 1;
                }
                if (colEntry.Content is SfNumericEntry colNumericEntry)
                {
                    colNumericEntry.Value = 1;
                }
            }
        }
    }
}
