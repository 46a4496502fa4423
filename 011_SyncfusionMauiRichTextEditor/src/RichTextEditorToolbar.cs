/*
 * Builds and runs the formatting toolbar that sits with an SfRichTextEditor. SetEditor keeps a
 * weak reference to the editor and builds two SfToolbar rows that overlap in one Grid cell: one
 * for formatting commands and one for hyperlink actions. Each row is filled with icon buttons,
 * color pickers and combo boxes whose colors are bound to the editor's ToolbarSettings. Taps and
 * selections go one way, into editor calls such as ToggleBold or ApplyFontSize, and each is
 * followed by handing focus back to the editor. Format reports go the other way through
 * UpdateToolbarState, which switches rows when the caret enters or leaves a link, or else marks
 * buttons selected and moves combo selections to match. The _isUpdatingFontControls flag stops
 * those mirrored selections from being sent back to the editor, and _isUndoRedoInProgress holds
 * the current row while an undo or redo settles.
 */
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Shapes;
using Microsoft.Maui.Graphics;
using Syncfusion.Maui.Core;
using Syncfusion.Maui.Graphics.Internals;
using Syncfusion.Maui.Inputs;
using Syncfusion.Maui.Inputs.DropDownControls;
using Syncfusion.Maui.Popup;
using Syncfusion.Maui.Toolbar;
using System.Linq;


namespace Syncfusion.Maui.RichTextEditor
{
    /// <summary>
    /// A ContentView whose whole content is the Grid built in InitializeToolbar. Nothing is shown
    /// until SetEditor runs, because the constructor creates no children.
    /// </summary>
    internal class RichTextEditorToolbar : ContentView
    {
        #region Fields        

        /// <summary>
        /// Set at the end of InitializeToolbar. Until then UpdateToolbarState returns at once, so
        /// format reports that arrive before the rows exist are dropped instead of reaching items
        /// that are still null.
        /// </summary>
        private bool _isInitialized = false;

        /// <summary>
        /// The full list of paragraph and heading choices. InitializeHeadingStyleDropdown builds it
        /// once and never filters it; the combo box gets a filtered copy, while
        /// UpdateHeadingControls looks up entries by level in this full list.
        /// </summary>
        private List<HeadingStyleOption> headingStyleOptions;

        /// <summary>
        /// The formatting row. It shares a Grid cell with _secondaryHyperlinkToolbar, and
        /// ShowPrimaryToolbar and ShowSecondaryToolbar keep exactly one of the two visible.
        /// </summary>
        internal SfToolbar _primaryToolbar;
        /// <summary>
        /// The hyperlink row, with open, edit, remove and back buttons. It starts hidden, and
        /// UpdateToolbarState shows it when the reported format says the caret is on a hyperlink.
        /// </summary>
        internal SfToolbar _secondaryHyperlinkToolbar;
        /// <summary>
        /// Created by SetColorPickerView only while the editor is still alive; otherwise it stays
        /// null, which is why every user of the two picker fields checks them first.
        /// </summary>
        private SfColorPicker _textColorPicker;
        private SfColorPicker _backgroundColorPicker;
        /// <summary>
        /// Assigned while CreateFontFamilyComboBox runs. The other combo box fields are filled the
        /// same way by their builders, so all of them stay null until PopulatePrimaryToolbar has
        /// created their items.
        /// </summary>
        internal SfComboBox _fontFamilyComboBox;
        internal SfComboBox _fontSizeComboBox;
        private SfComboBox _alignmentComboBox;
        private SfComboBox _headingStyleComboBox;
        /// <summary>
        /// The link dialog that is currently open. Each ShowHyperlinkDialog call replaces it, and
        /// PopupAccept sets it back to null after it unhooks the Opened handler.
        /// </summary>
        private SfPopup? _hyperlinkPopup;
        /// <summary>
        /// Held weakly so the toolbar does not keep the editor alive. Every handler calls
        /// TryGetTarget and does nothing once the editor has been collected or was never set.
        /// </summary>
        private WeakReference<SfRichTextEditor>? _editorRef;

        /// <summary>
        /// The thin color strip under the text-color icon. ColorPickerView's template reassigns
        /// this field each time it builds content, so it points at the most recently built strip,
        /// and the text-color handlers recolor that one.
        /// </summary>
        internal BoxView? _textColorBoxView;

        /// <summary>
        /// The highlight counterpart of _textColorBoxView: the template sets it when it builds
        /// content, and the highlight handlers recolor it.
        /// </summary>
        internal BoxView? _highlightColorBoxView;

        /// <summary>
        /// The last colors applied from each picker. A newly built strip starts with these, so a
        /// rebuilt template shows the current choice and does not fall back to the defaults.
        /// </summary>
        internal Color _selectedTextColor = Colors.Black;
        internal Color _selectedHighlightColor = Colors.White;

        /// <summary>
        /// Raised while the toolbar itself changes combo selections, during format sync or when a
        /// new font source arrives. Every SelectionChanged handler returns early while it is true,
        /// so a selection that only mirrors the editor is not applied back to the editor as a new
        /// format.
        /// </summary>
        private bool _isUpdatingFontControls = false;

        /// <summary>
        /// True from an Undo or Redo tap until the delayed focus restore has finished. While it is
        /// set, UpdateToolbarState skips switching rows, so state reports raised by the undo or
        /// redo do not flip the visible toolbar.
        /// </summary>
        private bool _isUndoRedoInProgress = false;

        private bool _isSecondaryToolbarActive = false;

        internal bool IsSecondaryToolbarActive => _isSecondaryToolbarActive;

        /// <summary>
        /// Created on the first table tap by OpenTableCreationDialog and reused for later taps, so
        /// its TableSelected handler is attached only once.
        /// </summary>
        private TableDimensionSelectionPopup? _tableDimensionSelectionPopup;

        #endregion

        #region Constructor

        /// <summary>
        /// Builds nothing. The rows are created in SetEditor, because their bindings and colors
        /// need the editor's ToolbarSettings.
        /// </summary>
        internal RichTextEditorToolbar()
        {
        }

        #endregion

        #region DataTemplate

        /// <summary>
        /// Returns a template for a color picker's selected-color button: an icon-font label above
        /// a bordered 19 by 3 strip. isTextStyling only chooses the icon size (15 or 20) and the
        /// spoken description. isTextColorPicker chooses which strip field the new BoxView is
        /// stored in and which saved color it starts with.
        /// </summary>
        private DataTemplate ColorPickerView(String icon, bool isTextColorPicker, bool isTextStyling)
        {
            return new DataTemplate(() =>
            {
                Grid grid = new Grid
                {
                    VerticalOptions = LayoutOptions.Center,
                    HorizontalOptions = LayoutOptions.Center,
                    WidthRequest = 40,
                    HeightRequest = 27,
                    BackgroundColor = Colors.Transparent,
                    RowSpacing = 3,
                };
                // Two rows, 20 tall for the icon and 4 for the bordered strip. With RowSpacing 3
                // that adds up to 20 + 3 + 4 = 27, the grid's HeightRequest.
                grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(20) });
                grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(4) });


                Label label = new Label
                {
                    FontFamily = "MauiMaterialAssets",
                    Text = icon,
                    HorizontalTextAlignment = TextAlignment.Center,
                    VerticalTextAlignment = TextAlignment.Center,
                    VerticalOptions = LayoutOptions.Center,
                    HorizontalOptions = LayoutOptions.Center,
                    FontSize = isTextStyling ? 15 : 20,
                };

                // isTextStyling is tested first, so a styling button gets the styling description
                // whatever isTextColorPicker says. CreateColorPicker passes false for
                // isTextStyling, so its pickers get the color descriptions and the 20-size icon.
                SemanticProperties.SetDescription(label, isTextStyling ? "Text Styling button. Double-tap to explore customization options." : isTextColorPicker ? "Text Color Button Double Tap To Apply" : "Highlight Color Button Double Tap To Apply");

                // The icon color follows ToolbarSettings.TextColor through a binding, so later
                // changes to that setting recolor the icon without rebuilding the template. When
                // the editor is gone the label keeps its default color.
                if (_editorRef?.TryGetTarget(out var editor) == true)
                {
                    label.SetBinding(Label.TextColorProperty, new Binding(nameof(editor.ToolbarSettings.TextColor), source:editor.ToolbarSettings));
                }

                var colorBox = new BoxView
                {
                    Margin = new Thickness(0),
                    VerticalOptions = LayoutOptions.Start,
                    HorizontalOptions = LayoutOptions.Center,
                    HeightRequest = 3,
                    WidthRequest = 19
                };

                // The border is one unit wider and taller than the 19 by 3 strip, which leaves
                // room for its 0.3 stroke around the color.
                Border border = new Border()
                {
                    Content = colorBox,
                    StrokeThickness = 0.3,
                    Stroke = Colors.Black,
                    VerticalOptions = LayoutOptions.Start,
                    HorizontalOptions = LayoutOptions.Center,
                    HeightRequest = 4,
                    WidthRequest = 20

                };

                // The field is overwritten on every template run, so later color events update the
                // strip built last. It starts with the saved color, not with the picker's own
                // SelectedColor.
                if (isTextColorPicker)
                {
                    _textColorBoxView = colorBox;
                    _textColorBoxView.Color = _selectedTextColor;
                }
                else
                {
                    _highlightColorBoxView = colorBox;
                    _highlightColorBoxView.Color = _selectedHighlightColor;
                }



                Grid.SetRow(label, 0);
                Grid.SetRow(border, 1);


                grid.Children.Add(label);
                grid.Children.Add(border);

                return grid;
            });
        }

        /// <summary>
        /// Mirrors each direct Label child for right-to-left by setting ScaleX to -1, and sets it
        /// back to 1 for left-to-right. Children that are not labels, and labels nested deeper, are
        /// left as they are.
        /// </summary>
        private void UpdateLabelText(IEnumerable<IView> children, bool isRTL)
        {
            foreach (var child in children)
            {
                if (child is Label label)
                {
                    label.ScaleX = isRTL ? -1 : 1;
                }
            }
        }

        /// <summary>
        /// Sets only the element's own FlowDirection; children that keep the default direction pick
        /// it up through normal inheritance.
        /// </summary>
        private void UpdateItemFlowDirection(VisualElement visualElement, bool isRtl)
        {
            visualElement.FlowDirection = isRtl ? FlowDirection.RightToLeft : FlowDirection.LeftToRight;
        }
        #endregion

        #region Methods
        /// <summary>
        /// Builds both rows and stacks them in one Grid cell, so switching rows is only a
        /// visibility change. The order matters: the pickers are created first because
        /// CreateToolbarItem reads the picker fields; then both rows are filled; only then is
        /// _isInitialized set, so UpdateToolbarState cannot touch half-built rows. Last, the editor
        /// applies its appearance and automation ids to the finished items.
        /// </summary>
        private void InitializeToolbar()
        {
            _primaryToolbar = new SfToolbar()
            {
                HeightRequest = 48,
                BackgroundColor = Colors.Transparent,
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Start,
                IsVisible = true
            };
            // Both rows use the same 48 height and 8 spacing, so the layout does not jump when
            // they swap.
            _primaryToolbar.ItemSpacing = 8;
            _secondaryHyperlinkToolbar = new SfToolbar()
            {
                HeightRequest = 48,
                BackgroundColor = Colors.Transparent,
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Start,
                IsVisible = false
            };
            _secondaryHyperlinkToolbar.ItemSpacing = 8;

            // Both tap handlers dispatch on item Name. Every Name set in CreateToolbarItem or
            // PopulateSecondaryToolbar must match a case in the matching handler, or the tap only
            // restores focus.
            _primaryToolbar.Tapped += OnPrimaryToolbarItemTapped;
            _secondaryHyperlinkToolbar.Tapped += OnSecondaryToolbarItemTapped;

            Grid grid = new Grid();
            grid.Children.Add(_primaryToolbar);
            grid.Children.Add(_secondaryHyperlinkToolbar);
            Content = grid;

            if (_editorRef != null && _editorRef.TryGetTarget(out var editor))
            {
                // The toolbar background is copied once here, not bound, so a later
                // ToolbarSettings.BackgroundColor change depends on the editor's
                // UpdateToolbarAppearance call.
                this.BackgroundColor = editor.ToolbarSettings.BackgroundColor;
            }
            SetColorPickerView();

            PopulatePrimaryToolbar();
            PopulateSecondaryToolbar();
            _isInitialized = true;

            if (_editorRef != null && _editorRef.TryGetTarget(out var rteEditor))
            {
                rteEditor.UpdateToolbarAppearance();
                rteEditor.UpdateToolbarAutomationId();
            }
        }

        /// <summary>
        /// A new separator each call, because one view cannot sit in two toolbar slots. Stroke and
        /// thickness come from ToolbarSettings when the editor is alive; otherwise the separator
        /// keeps its own defaults.
        /// </summary>
        internal SeparatorToolbarItem GetSeparatorItem()
        {
            SeparatorToolbarItem separatorItem = new SeparatorToolbarItem();
            if (_editorRef?.TryGetTarget(out var editor) == true && editor != null)
            {
                separatorItem.Stroke = editor.ToolbarSettings.SeparatorColor;
                separatorItem.StrokeThickness = editor.ToolbarSettings.SeparatorThickness;
            }
            return separatorItem;
        }

        /// <summary>
        /// Rebuilds the formatting row from a fixed list of options. Calling it again replaces
        /// every item, and because the combo builders run again, the combo fields are reassigned to
        /// new controls.
        /// </summary>
        internal void PopulatePrimaryToolbar()
        {
            if (_primaryToolbar == null) return;
            _primaryToolbar.Items.Clear();

            var options = new List<RichTextToolbarOptions>
            {
                RichTextToolbarOptions.Bold,
                RichTextToolbarOptions.Italic,
                RichTextToolbarOptions.Underline,
                RichTextToolbarOptions.FontFamily,
                RichTextToolbarOptions.FontSize,
                RichTextToolbarOptions.BulletList,
                RichTextToolbarOptions.NumberList,
                RichTextToolbarOptions.Alignment,
                RichTextToolbarOptions.ParagraphFormat,
                RichTextToolbarOptions.Hyperlink,
                RichTextToolbarOptions.Image
            };

            foreach (var option in options)
            {
                // Options with no builder come back as null and are skipped, and no separator is
                // added after them.
                var item = CreateToolbarItem(option);
                if (item != null)
                {
                    _primaryToolbar.Items.Add(item);
                    // A separator follows Underline, FontSize, NumberList and ParagraphFormat. The
                    // row reads: Bold Italic Underline | FontFamily FontSize | BulletList
                    // NumberList | Alignment HeadingStyle | Hyperlink Image.
                    if (option == RichTextToolbarOptions.Underline ||
                        option == RichTextToolbarOptions.FontSize ||
                        option == RichTextToolbarOptions.HighlightColor ||
                        option == RichTextToolbarOptions.NumberList ||
                        option == RichTextToolbarOptions.ParagraphFormat)
                    {
                        _primaryToolbar.Items.Add(GetSeparatorItem());
                    }
                }
            }
        }

        /// <summary>
        /// Three link actions aligned at the start and the back button aligned at the end. Their
        /// Names are the keys OnSecondaryToolbarItemTapped switches on.
        /// </summary>
        private void PopulateSecondaryToolbar()
        {
            if (_secondaryHyperlinkToolbar == null) return;
            _secondaryHyperlinkToolbar.Items.Clear();
            var openLinkItem = CreateToggleableToolbarItem("OpenLink", "\ue73c", "Open Link");
            openLinkItem.Alignment = ToolbarItemAlignment.Start;

            _secondaryHyperlinkToolbar.Items.Add(openLinkItem);

            var editItem = CreateToggleableToolbarItem("EditLink", "\ue710", "Edit Link");
            editItem.Alignment = ToolbarItemAlignment.Start;
            _secondaryHyperlinkToolbar.Items.Add(editItem);

            var removeLinkItem = CreateToggleableToolbarItem("RemoveLink", "\ue7cf", "Remove Link");
            removeLinkItem.Alignment = ToolbarItemAlignment.Start;
            _secondaryHyperlinkToolbar.Items.Add(removeLinkItem);

            var backItem = CreateToggleableToolbarItem("BackToMain", "\ue70b", "Back");
            backItem.Alignment = ToolbarItemAlignment.End;
            _secondaryHyperlinkToolbar.Items.Add(backItem);
        }

        /// <summary>
        /// Dispatches a formatting tap by item Name. The editor's isPerformingToolbarAction flag is
        /// raised before any command runs. Combo items and names without a case fall through the
        /// switch and only get the focus restore. Async list commands are awaited, so focus comes
        /// back only after the list change has finished.
        /// </summary>
        private async void OnPrimaryToolbarItemTapped(object? sender, ToolbarTappedEventArgs e)
        {
            if (_editorRef?.TryGetTarget(out var editor) != true || editor == null)
                return;
            if (e.NewToolbarItem == null || string.IsNullOrEmpty(e.NewToolbarItem.Name))
                return;
            editor.isPerformingToolbarAction = true;
            switch (e.NewToolbarItem.Name)
            {
                case "Undo":
                    // The undo flag is raised before Undo or Redo is called, so any state report
                    // they cause keeps the current row. It is cleared only after the focus restore
                    // below, about 200 ms later.
                    SetUndoRedoInProgress(true);
                    editor.Undo();
                    break;
                case "Redo":
                    SetUndoRedoInProgress(true);
                    editor.Redo();
                    break;
                case "Bold":
                    editor.ToggleBold();
                    break;
                case "Italic":
                    editor.ToggleItalic();
                    break;
                case "Underline":
                    editor.ToggleUnderline();
                    break;
                case "Strikethrough":
                    editor.ToggleStrikethrough();
                    break;
                case "Subscript":
                    editor.ToggleSubscript();
                    break;
                case "Superscript":
                    editor.ToggleSuperscript();
                    break;
                case "ClearFormat":
                    editor.ClearFormat();
                    break;
                case "IncreaseIndent":
                    editor.IncreaseIndent();
                    break;
                case "DecreaseIndent":
                    editor.DecreaseIndent();
                    break;
                case "BulletList":
                    await editor.InsertUnorderedListAsync();
                    break;
                case "NumberList":
                    await editor.InsertOrderedListAsync();
                    break;
                case "Hyperlink":
                    // The dialog works out for itself whether it is inserting or editing, from the
                    // link found at the selection.
                    ShowHyperlinkDialog();
                    break;
                case "Image":
                    InsertImage();
                    break;
                case "Table":
                    // The tapped item is passed along so the table popup can be placed next to
                    // that button's view.
                    OpenTableCreationDialog(e.NewToolbarItem);
                    break;
            }
            if (editor != null)
            {
                // The focus restore waits 200 ms in RestoreEditorFocusInternalAsync. The undo flag
                // is cleared only after that wait, so reports that arrive during the delay still
                // skip the row switch.
                await RestoreEditorFocusAfterColorSelectionAsync(editor);

                if (_isUndoRedoInProgress)
                {
                    SetUndoRedoInProgress(false);
                }
            }
        }

        /// <summary>
        /// Handles the hyperlink row the same way as the primary handler: it raises the editor
        /// flag, runs one action by Name, then restores focus after the delay.
        /// </summary>
        private async void OnSecondaryToolbarItemTapped(object? sender, ToolbarTappedEventArgs e)
        {
            if (_editorRef?.TryGetTarget(out var editor) != true || editor == null)
                return;
            if (e.NewToolbarItem == null || string.IsNullOrEmpty(e.NewToolbarItem.Name))
                return;
            editor.isPerformingToolbarAction = true;
            switch (e.NewToolbarItem.Name)
            {
                case "OpenLink":
                    await OpenHyperlink(editor);
                    break;
                case "EditLink":
                    ShowHyperlinkDialog();
                    break;
                case "RemoveLink":
                    await RemoveHyperlink(editor);
                    break;
                case "BackToMain":
                    // Shows the formatting row and focuses the editor at once; the delayed restore
                    // below then focuses it a second time.
                    ShowPrimaryToolbar();
                    editor.Focus();
                    break;
            }
            if (editor != null)
            {
                await RestoreEditorFocusAfterColorSelectionAsync(editor);
            }
        }

        /// <summary>
        /// Does nothing unless both rows exist, so it has no effect before InitializeToolbar. The
        /// flag it sets is what IsSecondaryToolbarActive reports.
        /// </summary>
        private void ShowSecondaryToolbar()
        {
            if (_primaryToolbar != null && _secondaryHyperlinkToolbar != null)
            {
                _primaryToolbar.IsVisible = false;
                _primaryToolbar.IsVisible = false;
                _secondaryHyperlinkToolbar.IsVisible = true;
                _isSecondaryToolbarActive = true;
            }
        }

        /// <summary>
        /// The reverse of ShowSecondaryToolbar, with the same guard that both rows must exist.
        /// </summary>
        private void ShowPrimaryToolbar()
        {
            if (_primaryToolbar != null && _secondaryHyperlinkToolbar != null)
            {
                _secondaryHyperlinkToolbar.IsVisible = false;
                _primaryToolbar.IsVisible = true;
                _isSecondaryToolbarActive = false;
            }
        }

        /// <summary>
        /// Called by the tap handler here and open to other editor code. UpdateToolbarState reads
        /// the flag to decide whether it may switch rows.
        /// </summary>
        internal void SetUndoRedoInProgress(bool inProgress)
        {
            _isUndoRedoInProgress = inProgress;
        }

        /// <summary>
        /// Maps an option to a toolbar item. Plain commands share one path: a Name, which the tap
        /// handler and the state updates match on, a glyph from the MauiMaterialAssets font and a
        /// localized tooltip, all passed to CreateToggleableToolbarItem. Color and combo options
        /// return their own builders at once, and options with no case return null.
        /// </summary>
        internal SfToolbarItem? CreateToolbarItem(RichTextToolbarOptions option)
        {
            string name = string.Empty;
            string iconGlyph = string.Empty;
            string toolTipText = string.Empty;

            switch (option)
            {
                case RichTextToolbarOptions.Bold:
                    name = "Bold"; iconGlyph = "\ue770"; toolTipText = SfRichTextEditorResources.GetLocalizedString("Bold");
                    break;
                case RichTextToolbarOptions.Italic:
                    name = "Italic"; iconGlyph = "\ue771"; toolTipText = SfRichTextEditorResources.GetLocalizedString("Italic");
                    break;
                case RichTextToolbarOptions.Underline:
                    name = "Underline"; iconGlyph = "\ue762"; toolTipText = SfRichTextEditorResources.GetLocalizedString("Underline");
                    break;
                case RichTextToolbarOptions.Strikethrough:
                    name = "Strikethrough"; iconGlyph = "\ue763"; toolTipText = SfRichTextEditorResources.GetLocalizedString("Strikethrough");
                    break;
                case RichTextToolbarOptions.SubScript:
                    name = "Subscript"; iconGlyph = "\ue7a8"; toolTipText = SfRichTextEditorResources.GetLocalizedString("Subscript");
                    break;
                case RichTextToolbarOptions.SuperScript:
                    name = "Superscript"; iconGlyph = "\ue7a9"; toolTipText = SfRichTextEditorResources.GetLocalizedString("Superscript");
                    break;
                case RichTextToolbarOptions.HighlightColor:
                    // The color cases build an item even when the picker is null, so they never
                    // return null here; CreateColorPickerToolbarItem then gives an item with no
                    // view.
                    return CreateColorPickerToolbarItem(_backgroundColorPicker);
                case RichTextToolbarOptions.TextColor:
                    return CreateColorPickerToolbarItem(_textColorPicker);
                case RichTextToolbarOptions.Undo:
                    name = "Undo"; iconGlyph = "\ue744"; toolTipText = SfRichTextEditorResources.GetLocalizedString("Undo");
                    break;
                case RichTextToolbarOptions.Redo:
                    name = "Redo"; iconGlyph = "\ue745"; toolTipText = SfRichTextEditorResources.GetLocalizedString("Redo");
                    break;
                case RichTextToolbarOptions.FontFamily:
                    return CreateFontFamilyComboBox();
                case RichTextToolbarOptions.FontSize:
                    return CreateFontSizeComboBox();
                case RichTextToolbarOptions.Alignment:
                    return CreateAlignmentComboBox();
                case RichTextToolbarOptions.IncreaseIndent:
                    name = "IncreaseIndent"; iconGlyph = "\ue7aa"; toolTipText = SfRichTextEditorResources.GetLocalizedString("IncreaseIndent");
                    break;
                case RichTextToolbarOptions.DecreaseIndent:
                    name = "DecreaseIndent"; iconGlyph = "\ue7ab"; toolTipText = SfRichTextEditorResources.GetLocalizedString("DecreaseIndent");
                    break;
                case RichTextToolbarOptions.BulletList:
                    name = "BulletList"; iconGlyph = "\ue7ae"; toolTipText = SfRichTextEditorResources.GetLocalizedString("BulletList");
                    break;
                case RichTextToolbarOptions.NumberList:
                    // The resource key NumberedList differs from the item Name. The Name stays
                    // NumberList, and that is what the tap handler and UpdateListControls look
                    // for.
                    name = "NumberList"; iconGlyph = "\ue7ad"; toolTipText = SfRichTextEditorResources.GetLocalizedString("NumberedList");
                    break;
                case RichTextToolbarOptions.Hyperlink:
                    name = "Hyperlink"; iconGlyph = "\ue78d"; toolTipText = SfRichTextEditorResources.GetLocalizedString("Hyperlink");
                    break;
                case RichTextToolbarOptions.ParagraphFormat:
                    // This option yields an item named HeadingStyle, not ParagraphFormat, so code
                    // that looks up toolbar items by Name must use HeadingStyle.
                    return CreateHeadingStyleComboBox();
                case RichTextToolbarOptions.Image:
                    name = "Image"; iconGlyph = "\ue76c";
                    toolTipText = SfRichTextEditorResources.GetLocalizedString("Image");
                    break;
                case RichTextToolbarOptions.Table:
                    name = "Table"; iconGlyph = "\ue7af";
                    toolTipText = SfRichTextEditorResources.GetLocalizedString("Table");
                    break;
                default:
                    return null;
            }

            return CreateToggleableToolbarItem(name, iconGlyph, toolTipText);
        }
        /// <summary>
        /// Wraps a 24 by 24 icon label in a 40 by 40 TouchManager, which shows the pressed or
        /// selected look through SetSelected. When the editor is alive, the icon color is bound to
        /// ToolbarSettings.TextColor and the TouchManager gets the editor through SetEditor.
        /// </summary>
        internal SfToolbarItem CreateToggleableToolbarItem(string name, string iconGlyph, string toolTipText)
        {       

            Label icon = new Label()
            {
                FontSize = 20,
                HeightRequest = 24,
                WidthRequest = 24,
                TextColor = Color.FromRgba("#49454F"),
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Center,
                HorizontalTextAlignment = TextAlignment.Center,
                VerticalTextAlignment = TextAlignment.Center
            };
            icon.Text = iconGlyph;
            icon.FontFamily = "MauiMaterialAssets";
            var touchManager = new TouchManager 
            {
                HeightRequest = 40,
                WidthRequest = 40,
                Content = icon,
            };

            if (_editorRef?.TryGetTarget(out var editor) == true)
            {
                // A binding, not a copy, so a theme change made through ToolbarSettings reaches
                // every icon without rebuilding the row.
                icon.SetBinding(Label.TextColorProperty, new Binding(nameof(editor.ToolbarSettings.TextColor), source: editor.ToolbarSettings));
                touchManager.SetEditor(editor);
            }
            

            var toolbarItem = new Syncfusion.Maui.Toolbar.SfToolbarItem()
            {
                Name = name,
                TextPosition = ToolbarItemTextPosition.Bottom,
                View = touchManager,                
            };      

            if (!string.IsNullOrEmpty(name))
            {
                // The spoken description uses the internal Name, for example "Bold Button Double
                // Tap To Activate", not the localized tooltip.
                SemanticProperties.SetDescription(icon, name + " Button Double Tap To Activate");
            }

            // Undo and Redo start disabled and dimmed; UpdateHistoryState enables them once the
            // editor reports something to undo or redo.
            if (name == "Undo" || name == "Redo")
            {
                SetToolbarItemEnabledState(toolbarItem, false);
            }

            return toolbarItem;
        }

        /// <summary>
        /// A null picker gives an item with no view, which takes a slot in the row but shows
        /// nothing.
        /// </summary>
        private SfToolbarItem CreateColorPickerToolbarItem(SfColorPicker? colorPicker = null)
        {

            if (colorPicker == null)
                return new SfToolbarItem();

            return new SfToolbarItem()
            {
                View = colorPicker
            };
        }

        /// <summary>
        /// Builds a palette-only color picker styled for the toolbar, or returns null when the
        /// editor is gone. The palette comes from the editor's TextColorPalettes or
        /// HighlightColorPalettes, and its runtime type must be List&lt;Color&gt; for the cast
        /// below to succeed.
        /// </summary>
        private SfColorPicker? CreateColorPicker(String icon, Color boxColor, bool isTextColorPicker)
        {
            if (_editorRef?.TryGetTarget(out var editor) == true)
            {
                List<Color> colorPalette = (List<Color>)(isTextColorPicker ? editor.TextColorPalettes : editor.HighlightColorPalettes);

                // A 10 by 5 grid of 28-unit cells holds up to 50 swatches. The mode switcher,
                // action buttons and recent colors are turned off. Hover and press colors start
                // from ToolbarSettings.SelectionColor, and the template below binds them again.
                var colorPicker = new SfColorPicker
                {
                    MinimumWidthRequest = 60,                   
                    DisplayViewHeight = 40,
                    SelectedColor = Color.FromRgba("#FFFFFF00"),
                    IsColorModeSwitcherVisible = false,
                    IsActionButtonsVisible = false,
                    ShowRecentColors = false,
                    SelectionIndicatorStroke = Colors.WhiteSmoke,
                    ColorMode = ColorPickerMode.Palette,
                    PaletteColors = colorPalette,
                    PaletteCellSize = 28,
                    PaletteColumnCount = 10,
                    PaletteRowCount = 5,
                    DropDownWidth = 20,
                    DisplayViewStrokeThickness = 0,
                    Background = Colors.Transparent,
                    DisplayViewBackground = Colors.Transparent,
                    SelectedColorButtonHovered = editor.ToolbarSettings.SelectionColor,
                    DropDownButtonHovered = editor.ToolbarSettings.SelectionColor,
                    SelectedColorButtonPressed = editor.ToolbarSettings.SelectionColor,
                    DropDownButtonPressed = editor.ToolbarSettings.SelectionColor
                };

                // Only the highlight picker offers a no-color choice. Both highlight handlers
                // treat a Transparent color specially, so the strip never turns invisible.
                if (!isTextColorPicker)
                {
                    colorPicker.ShowNoColor = true;
                }
                // The selected-color button is drawn by ColorPickerView, which also stores the
                // strip that the handlers recolor.
                colorPicker.SelectedColorTemplate = ColorPickerView(icon, isTextColorPicker, false);

                // The drop-down arrow template. Each time it builds, it also binds the picker's
                // hover, press and display colors to ToolbarSettings.
                colorPicker.DropDownButtonTemplate = new DataTemplate(() =>
                {

                    Grid grid = new Grid
                    {
                        VerticalOptions = LayoutOptions.Center,
                        HeightRequest = 38,
                        WidthRequest = 20,
                        BackgroundColor = Colors.Transparent,
                    };

                    var iconLabel = new Label
                    {                     
                        HorizontalTextAlignment = TextAlignment.Center,
                        VerticalTextAlignment = TextAlignment.Center,
                        WidthRequest = 20,
                        HeightRequest = 40,
                        FontFamily = "MauiMaterialAssets",
                        HorizontalOptions = LayoutOptions.Center,
                        Text = "\ue705",
                        FontSize = 16
                    };

                    SemanticProperties.SetDescription(iconLabel, isTextColorPicker ? "Text Color Dropdown Button Double Tap To Open As Popup" : "Highlight Color Dropdown Button Double Tap To Open As Popup");
                    if (_editorRef?.TryGetTarget(out var editor) == true)
                    {
                        // These bindings replace the one-time values set in the initializer, so
                        // later changes to ToolbarSettings.SelectionColor and BackgroundColor
                        // reach the picker. They are attached only when this template actually
                        // builds.
                        colorPicker.SetBinding(SfColorPicker.SelectedColorButtonPressedProperty, new Binding(nameof(editor.ToolbarSettings.SelectionColor), source: editor.ToolbarSettings));                       
                        colorPicker.SetBinding(SfColorPicker.DropDownButtonPressedProperty, new Binding(nameof(editor.ToolbarSettings.SelectionColor), source: editor.ToolbarSettings));                        
                        colorPicker.SetBinding(SfColorPicker.SelectedColorButtonHoveredProperty, new Binding(nameof(editor.ToolbarSettings.SelectionColor), source: editor.ToolbarSettings));                       
                        colorPicker.SetBinding(SfColorPicker.DropDownButtonHoveredProperty, new Binding(nameof(editor.ToolbarSettings.SelectionColor), source: editor.ToolbarSettings));
                        colorPicker.SetBinding(SfColorPicker.DisplayViewBackgroundProperty, new Binding(nameof(editor.ToolbarSettings.BackgroundColor), source: editor.ToolbarSettings));

                        // The automation id is built from the editor's id, with a fallback when
                        // that id is null. For example, an editor with AutomationId "Main" gives
                        // "Main_toolbar_TextColor_dropdownbtn" for the text picker and
                        // "Main_toolbar_HighlightColor_dropdownbtn" for the highlight picker.
                        string richTextEditorAutomationId = editor.AutomationId ?? "RichTextEditor";
                        iconLabel.AutomationId = isTextColorPicker ? $"{richTextEditorAutomationId}_toolbar_TextColor_dropdownbtn" : $"{richTextEditorAutomationId}_toolbar_HighlightColor_dropdownbtn";

                        iconLabel.SetBinding(Label.TextColorProperty, new Binding(nameof(editor.ToolbarSettings.TextColor), source: editor.ToolbarSettings));
                    }

                    grid.Children.Add(iconLabel);
                    return grid;
                });
                
                    
                


                return colorPicker;
            }
            return null;
        }        

        /// <summary>
        /// Replaces a picker's palette and sets the column count to the number of colors, so all of
        /// them sit in one row: 12 colors give 12 columns.
        /// </summary>
        internal void UpdateColorPickerPaletteColors(List<Color> colorPalette, bool isTextColorPicker)
        {
            if (_textColorPicker != null & isTextColorPicker)
            {
                _textColorPicker.PaletteColors = colorPalette;
                _textColorPicker.PaletteColumnCount = colorPalette.Count();
            }
            else
            {
                if (_backgroundColorPicker != null)
                {
                    _backgroundColorPicker.PaletteColors = colorPalette;
                    _backgroundColorPicker.PaletteColumnCount = colorPalette.Count();
                }
            }            
        }

        /// <summary>
        /// Creates both pickers and hooks two events on each. ColorChanged and ColorSelected both
        /// apply the color to the editor. Pickers that could not be created, because the editor is
        /// gone, get no handlers.
        /// </summary>
        private void SetColorPickerView()
        {
            _textColorPicker = CreateColorPicker("\ue754", _selectedTextColor, true);
            if (_textColorPicker != null)
            {
                _textColorPicker.ColorChanged += OnTextColorChanged;
                _textColorPicker.ColorSelected += OnTextColorSelected;
            }

            _backgroundColorPicker = CreateColorPicker("\ue73a", _selectedHighlightColor, false);
            if (_backgroundColorPicker != null)
            {
                _backgroundColorPicker.ColorChanged += OnBackgroundColorChanged;
                _backgroundColorPicker.ColorSelected += OnBackgroundColorSelected;
            }
        }

        /// <summary>
        /// Handles a chosen highlight color. The color is saved for rebuilt strips, the strip is
        /// recolored, and the color is applied to the editor, then focus returns after the 200 ms
        /// delay.
        /// </summary>
        private async void OnBackgroundColorSelected(object? sender, ColorSelectedEventArgs e)
        {
            if (_editorRef?.TryGetTarget(out var editor) == true)
            {
                editor.isPerformingToolbarAction = true;
                _selectedHighlightColor = e.SelectedColor;
                if (_highlightColorBoxView != null)
                {
                    // A Transparent choice draws the strip in the editor's background color, so it
                    // blends in and does not vanish. The editor itself still receives Transparent.
                    if (e.SelectedColor == Colors.Transparent)
                    {
                        _highlightColorBoxView.Color = editor.EditorBackgroundColor;
                    }
                    else
                    {
                        _highlightColorBoxView.Color = e.SelectedColor;
                    }
                }

                editor.ApplyHighlightColor(e.SelectedColor);
                await RestoreEditorFocusAfterColorSelectionAsync(editor);
            }
        }

        /// <summary>
        /// Same flow as the highlight handler, with no special case: the strip shows exactly the
        /// chosen color.
        /// </summary>
        private async void OnTextColorSelected(object? sender, ColorSelectedEventArgs e)
        {
            if (_editorRef?.TryGetTarget(out var editor) == true)
            {
                editor.isPerformingToolbarAction = true;
                _selectedTextColor = e.SelectedColor;
                if (_textColorBoxView != null)
                {
                    _textColorBoxView.Color = e.SelectedColor;
                }

                editor.ApplyTextColor(e.SelectedColor);
                await RestoreEditorFocusAfterColorSelectionAsync(editor);
            }
        }



        /// <summary>
        /// Builds the font family item: a Border with rounded corners holds a TouchManager, which
        /// holds the combo box. The combo's own drop-down icon is hidden, and its CustomView shows
        /// the current font name next to a separate arrow glyph.
        /// </summary>
        private SfToolbarItem CreateFontFamilyComboBox()
        {
            _fontFamilyComboBox = new SfComboBox()
            {
                WidthRequest = 100,
                HeightRequest = 40,
                IsEditable = false,
                IsClearButtonVisible = false,
                MaxDropDownHeight = 200,
                DisplayMemberPath = "DisplayText",
                TextMemberPath = "DisplayText",
                ShowBorder = false,
                IsDropdownIconVisible = false,
                IsScrollBarVisible = false
            };

            var fontFamily = new Label
            {
                Text = SfRichTextEditorResources.GetLocalizedString("Default"),
                WidthRequest = 72,
                Padding = new Thickness(5, 0, 0, 0),
                HorizontalOptions = LayoutOptions.Start,
                VerticalOptions = LayoutOptions.Fill,
                VerticalTextAlignment = TextAlignment.Center,
                HorizontalTextAlignment = TextAlignment.Start,
                LineBreakMode = LineBreakMode.TailTruncation,
            };

            if (_editorRef?.TryGetTarget(out var editor) == true)
            {
                fontFamily.SetBinding(Label.TextColorProperty, new Binding(nameof(editor.ToolbarSettings.TextColor), source: editor.ToolbarSettings));
            }

            // The visible label follows the combo's Text. Because TextMemberPath is DisplayText,
            // the label shows the selected font's DisplayText, and it shows the localized Default
            // text until something is selected.
            fontFamily.SetBinding(Label.TextProperty, new Binding("Text", source: _fontFamilyComboBox));

            // Each drop-down row binds both Text and FontFamily to DisplayText, so every font name
            // is drawn in its own font. Each row that is built also sets the drop-down stroke and
            // background again from the editor.
            _fontFamilyComboBox.ItemTemplate = new DataTemplate(() =>
            {
                var label = new Label
                {
                    VerticalOptions = LayoutOptions.Center,
                    HorizontalOptions = LayoutOptions.Start,
                    VerticalTextAlignment = TextAlignment.Center,
                    HorizontalTextAlignment = TextAlignment.Start,
                    Padding = new Thickness(10, 5),
                    LineBreakMode = LineBreakMode.TailTruncation,
                };

                if (_editorRef?.TryGetTarget(out var editor) == true)
                {
                    _fontFamilyComboBox.DropDownStroke = editor.FontStyleBorder;
                    _fontFamilyComboBox.SetBinding(SfComboBox.DropDownBackgroundProperty, new Binding(nameof(editor.ToolbarSettings.BackgroundColor), source: editor.ToolbarSettings));
                    label.SetBinding(Label.TextColorProperty, new Binding(nameof(editor.ToolbarSettings.TextColor), source: editor.ToolbarSettings));

                }

                label.SetBinding(Label.TextProperty, nameof(RichTextEditorFontStyle.DisplayText));
                label.SetBinding(Label.FontFamilyProperty, nameof(RichTextEditorFontStyle.DisplayText));

                return label;
            });

            var fontFamilyIcon = new Label
            {
                HorizontalTextAlignment = TextAlignment.Center,
                VerticalTextAlignment = TextAlignment.Center,
                WidthRequest = 20,
                HeightRequest = 40,
                FontFamily = "MauiMaterialAssets",
                HorizontalOptions = LayoutOptions.Center,
                Text = "\ue705",
                FontSize = 16,
            };

            if (_editorRef?.TryGetTarget(out var fontStyleEditor) == true)
            {
                fontFamilyIcon.SetBinding(Label.TextColorProperty, new Binding(nameof(fontStyleEditor.ToolbarSettings.TextColor), source: fontStyleEditor.ToolbarSettings));
            }

            HorizontalStackLayout stackLayout = new HorizontalStackLayout();
            stackLayout.Children.Add(fontFamily);
            stackLayout.Children.Add(fontFamilyIcon);

            // The spoken description tracks the label's text through a format string, so selecting
            // a font named N reads "FontFamily N Selected".
            fontFamily.SetBinding(SemanticProperties.DescriptionProperty, new Binding(nameof(fontFamily.Text), stringFormat: "FontFamily {0} Selected", source: fontFamily));

            SemanticProperties.SetDescription(fontFamilyIcon, "FontFamily Dropdown Button Double Tap To Open As Popup");

            _fontFamilyComboBox.CustomView = stackLayout;
            
            // The items are loaded and the first font selected before SelectionChanged is hooked,
            // so that first selection is not applied to the editor.
            InitializeFontFamilyDropdown();

            _fontFamilyComboBox.SelectionChanged += OnFontFamilySelectionChanged;
            var fontTouch = new Border
            {
              
                HeightRequest = 40,
                WidthRequest = 100,
            };

            fontTouch.StrokeShape = new RoundRectangle { CornerRadius = 5 };

            if(_editorRef?.TryGetTarget(out var editors) == true)
            {

                // The custom view's background follows ToolbarSettings.BackgroundColor, while the
                // border stroke is copied once from FontStyleBorder.
                stackLayout.SetBinding(BackgroundColorProperty, new Binding(nameof(editors.ToolbarSettings.BackgroundColor), source: editors.ToolbarSettings));
                fontTouch.Stroke = editors.FontStyleBorder;
            }

            var touchManager = new TouchManager
            {
                HorizontalOptions = LayoutOptions.Start,
                VerticalOptions = LayoutOptions.Center,
                Content = _fontFamilyComboBox,
            };


            fontTouch.Content = touchManager;

            // Opening the drop-down raises the editor's isPerformingToolbarAction flag before any
            // selection is made.
            _fontFamilyComboBox.DropdownOpened += OnDropDownOpened;

            return new SfToolbarItem()
            {
                Name = "FontFamily",
                View = fontTouch
            };
        }

        /// <summary>
        /// Shared by all four combo boxes. It only raises the editor flag, so the editor can tell
        /// that the coming focus change comes from the toolbar's drop-down.
        /// </summary>
        private void OnDropDownOpened(object? sender, EventArgs e)
        {
            if (_editorRef?.TryGetTarget(out var editor) == true)
            {
                editor.isPerformingToolbarAction = true;
            }
        }

        /// <summary>
        /// Builds the font size item the same way as the font family item. The items are plain
        /// strings such as "12 pt", and the label shows whatever string the combo holds as Text.
        /// </summary>
        private SfToolbarItem? CreateFontSizeComboBox()
        {
            _fontSizeComboBox = new SfComboBox
            {
                WidthRequest = 80,
                HeightRequest = 40,
                IsEditable = false,
                IsClearButtonVisible = false,
                HorizontalOptions = LayoutOptions.Start,
                VerticalOptions = LayoutOptions.Center,
                MaxDropDownHeight = 200,
                ShowBorder = false,
                IsDropdownButtonVisible = false,
                BackgroundColor = Colors.Transparent,
                IsScrollBarVisible = false
            };

            var fontSize = new Label
            {
                Text = SfRichTextEditorResources.GetLocalizedString("Default"),
                WidthRequest = 52,
                Padding = new Thickness(5, 0, 0, 0),
                HorizontalOptions = LayoutOptions.Start,
                VerticalOptions = LayoutOptions.Center,
                VerticalTextAlignment = TextAlignment.Center,
                LineBreakMode = LineBreakMode.TailTruncation,
            };
            // Bound to the combo's Text. UpdateFontControls writes Text directly, so the label can
            // show a size that is not in the list, such as "13 pt".
            fontSize.SetBinding(Label.TextProperty, new Binding("Text", source: _fontSizeComboBox));

            var fontSizeIcon = new Label
            {
                HorizontalTextAlignment = TextAlignment.Center,
                VerticalTextAlignment = TextAlignment.Center,
                WidthRequest = 20,
                HeightRequest = 40,
                FontFamily = "MauiMaterialAssets",
                HorizontalOptions = LayoutOptions.Center,
                Text = "\ue705",
                FontSize = 16,
            };

            HorizontalStackLayout stackLayout = new HorizontalStackLayout();
            stackLayout.Children.Add(fontSize);
            stackLayout.Children.Add(fontSizeIcon);

            fontSize.SetBinding(SemanticProperties.DescriptionProperty, new Binding(nameof(fontSize.Text), stringFormat: "FontSize {0} Selected", source: fontSize));

            SemanticProperties.SetDescription(fontSizeIcon, "FontSize Dropdown Button Double Tap To Open As Popup");

            _fontSizeComboBox.CustomView = stackLayout;

            var fontSizeTouch = new Border
            {
                HeightRequest = 40,
                WidthRequest = 80,
            };

            if (_editorRef?.TryGetTarget(out var editor) == true)
            {
                fontSizeTouch.Stroke = editor.FontStyleBorder;
                // The combo's BindingContext becomes the editor's ToolbarSettings, so bindings on
                // its children that have no explicit source resolve against those settings.
                _fontSizeComboBox.BindingContext = editor.ToolbarSettings;
                fontSizeIcon.SetBinding(Label.TextColorProperty, new Binding(nameof(editor.ToolbarSettings.TextColor), source: editor.ToolbarSettings));
                fontSize.SetBinding(Label.TextColorProperty, new Binding(nameof(editor.ToolbarSettings.TextColor), source: editor.ToolbarSettings));

                fontSizeIcon.SetBinding(Label.BackgroundColorProperty, new Binding(nameof(editor.ToolbarSettings.BackgroundColor), source: editor.ToolbarSettings));
                fontSize.SetBinding(Label.BackgroundColorProperty, new Binding(nameof(editor.ToolbarSettings.BackgroundColor), source: editor.ToolbarSettings));

                stackLayout.SetBinding(Label.BackgroundColorProperty, new Binding(nameof(editor.ToolbarSettings.BackgroundColor), source: editor.ToolbarSettings));

            }

            _fontSizeComboBox.ItemTemplate = new DataTemplate(() =>
            {
                var label = new Label
                {
                    VerticalOptions = LayoutOptions.Center,
                    HorizontalOptions = LayoutOptions.Start,
                    VerticalTextAlignment = TextAlignment.Center,
                    HorizontalTextAlignment = TextAlignment.Start,
                    Padding = new Thickness(10, 5),
                    LineBreakMode = LineBreakMode.TailTruncation,
                };

                if (_editorRef?.TryGetTarget(out var editor) == true && editor != null)
                {
                    _fontSizeComboBox.DropDownStroke = editor.FontStyleBorder;
                    _fontSizeComboBox.SetBinding(SfComboBox.DropDownBackgroundProperty, new Binding(nameof(editor.ToolbarSettings.BackgroundColor), source: editor.ToolbarSettings));
                    label.SetBinding(Label.TextColorProperty, new Binding(nameof(editor.ToolbarSettings.TextColor), source: editor.ToolbarSettings));
                }

                // The items are plain strings, so each row binds to the item itself.
                label.SetBinding(Label.TextProperty, ".");
               

                return label;
            });

            
            // As with the font family item, the list and its Default selection are set before
            // SelectionChanged is hooked, so the first selection is not applied to the editor.
            InitializeFontSizeDropdown();
            _fontSizeComboBox.SelectionChanged += OnFontSizeSelectionChanged;

            fontSizeTouch.StrokeShape = new RoundRectangle { CornerRadius = 5 };            

            var touchManager = new TouchManager
            {
                HorizontalOptions = LayoutOptions.Start,
                VerticalOptions = LayoutOptions.Center,
                Content = _fontSizeComboBox,
            };
            fontSizeTouch.Content = touchManager;

            _fontSizeComboBox.DropdownOpened += OnDropDownOpened;

            return new SfToolbarItem()
            {
                Name = "FontSize",
                View = fontSizeTouch
            };
        }
        /// <summary>
        /// Builds the alignment item. TextMemberPath is DisplayName, which holds an icon glyph, so
        /// the combo's Text, and the label bound to it, shows the current alignment as an icon.
        /// </summary>
        private SfToolbarItem? CreateAlignmentComboBox()
        {
            _alignmentComboBox = new SfComboBox()
            {
                WidthRequest = 50,
                HeightRequest = 40,
                IsEditable = false,
                IsClearButtonVisible = false,
                MaxDropDownHeight = 200,
                DisplayMemberPath = "DisplayName",
                TextMemberPath = "DisplayName",
                ShowBorder = false,
                IsDropdownButtonVisible = false,
                IsScrollBarVisible = false
            };


            if (_editorRef?.TryGetTarget(out var editor) == true)
            {
                _alignmentComboBox.SetBinding(SfDropdownEntry.TextColorProperty, new Binding(nameof(editor.ToolbarSettings.TextColor), source: editor.ToolbarSettings));

                _alignmentComboBox.SetBinding(SfDropdownEntry.PlaceholderColorProperty, new Binding(nameof(editor.ToolbarSettings.TextColor), source: editor.ToolbarSettings));
            }

            var orientationIcon = new Label
            {
                Text = "\ue751",
                FontFamily = "MauiMaterialAssets",
                WidthRequest = 30,
                FontSize = 20,
                Padding = new Thickness(5, 0, 0, 0),
                HorizontalOptions = LayoutOptions.Start,
                VerticalTextAlignment = TextAlignment.Center,
                LineBreakMode = LineBreakMode.TailTruncation,
            };

            if (_editorRef?.TryGetTarget(out var orientationEditor) == true)
            {
                orientationIcon.SetBinding(Label.TextColorProperty, new Binding(nameof(orientationEditor.ToolbarSettings.TextColor), source: orientationEditor.ToolbarSettings));
            }

            // This binding replaces the fixed starting glyph with the combo's current Text as soon
            // as an item is selected.
            orientationIcon.SetBinding(Label.TextProperty, new Binding("Text", source: _alignmentComboBox));

            var textIcon = new Label
            {
                HorizontalTextAlignment = TextAlignment.Center,
                VerticalTextAlignment = TextAlignment.Center,
                WidthRequest = 20,
                HeightRequest = 40,
                FontFamily = "MauiMaterialAssets",
                HorizontalOptions = LayoutOptions.Center,
                Text = "\ue705",
                FontSize = 16,
            };

            if (_editorRef?.TryGetTarget(out var colorEditor) == true)
            {
                textIcon.SetBinding(Label.TextColorProperty, new Binding(nameof(colorEditor.ToolbarSettings.TextColor), source: colorEditor.ToolbarSettings));
            }

            var stackLayout = new HorizontalStackLayout();

            if (_editorRef?.TryGetTarget(out var backgroundEditor) == true)
            {
                stackLayout.SetBinding(BackgroundColorProperty, new Binding(nameof(backgroundEditor.ToolbarSettings.BackgroundColor), source: backgroundEditor.ToolbarSettings));
            }
            stackLayout.Children.Add(orientationIcon);
            stackLayout.Children.Add(textIcon);

            // The description reads the selected option's Value, so a centered paragraph reads
            // "Alignment center Selected".
            orientationIcon.SetBinding(SemanticProperties.DescriptionProperty, new Binding("SelectedItem.Value", stringFormat: "Alignment {0} Selected", source: _alignmentComboBox));
            SemanticProperties.SetDescription(textIcon, "Alignments Dropdown Button Double Tap To Open As Popup");
            _alignmentComboBox.CustomView = stackLayout;

            // Each drop-down row shows the glyph from DisplayName and then the localized TextName,
            // with padding 10 and spacing 5.
            _alignmentComboBox.ItemTemplate = new DataTemplate(() =>
            {
                var stackLayout = new HorizontalStackLayout();

                var iconLabel = new Label
                {
                    FontFamily = "MauiMaterialAssets",
                    WidthRequest = 20,
                    HorizontalOptions = LayoutOptions.Start,
                    VerticalTextAlignment = TextAlignment.Center,
                    FontSize = 16
                };

                if (_editorRef?.TryGetTarget(out var editor) == true)
                {
                    _alignmentComboBox.DropDownStroke = editor.FontStyleBorder;
                    _alignmentComboBox.SetBinding(SfComboBox.DropDownBackgroundProperty, new Binding(nameof(editor.ToolbarSettings.BackgroundColor), source: editor.ToolbarSettings));
                    iconLabel.SetBinding(Label.TextColorProperty, new Binding(nameof(editor.ToolbarSettings.TextColor), source: editor.ToolbarSettings));
                }

                iconLabel.SetBinding(Label.TextProperty, "DisplayName");


                var label = new Label
                {
                    HorizontalOptions = LayoutOptions.Start,
                    VerticalTextAlignment = TextAlignment.Center
                };


                if (_editorRef?.TryGetTarget(out var textEditor) == true)
                {
                    label.SetBinding(Label.TextColorProperty, new Binding(nameof(textEditor.ToolbarSettings.TextColor), source: textEditor.ToolbarSettings));
                }


                label.SetBinding(Label.TextProperty, "TextName");

                stackLayout.Children.Add(iconLabel);
                stackLayout.Children.Add(label);
                stackLayout.Padding = new Thickness(10, 0, 10, 0);
                stackLayout.Spacing = 5;
                return stackLayout;
            });

            // The options and first selection are set before the handler is hooked, so the Left
            // default is not applied to the editor.
            InitializeAlignmentDropdown();

            _alignmentComboBox.SelectionChanged += OnAlignmentSelectionChanged;
            var comboTouch = new TouchManager
            {
                HeightRequest = 40,
                WidthRequest = 50,
                HorizontalOptions = LayoutOptions.Start,
                VerticalOptions = LayoutOptions.Center,
                Content = _alignmentComboBox
            };

            _alignmentComboBox.DropdownOpened += OnDropDownOpened;

            return new SfToolbarItem()
            {
                Name = "Alignment",
                View = comboTouch
            };
        }
        /// <summary>
        /// Builds the paragraph format item, named HeadingStyle. The label shows the selected
        /// option's DisplayName through the combo's Text, and it starts with the localized
        /// Paragraph text.
        /// </summary>
        private SfToolbarItem CreateHeadingStyleComboBox()
        {
            _headingStyleComboBox = new SfComboBox
            {
                WidthRequest = 100,
                HeightRequest = 40,
                IsEditable = false,
                IsClearButtonVisible = false,
                MaxDropDownHeight = 200,
                DisplayMemberPath = "DisplayName",
                TextMemberPath = "DisplayName",
                ShowBorder = false,
                IsDropdownButtonVisible = false,
                IsScrollBarVisible = false
            };

            if (_editorRef?.TryGetTarget(out var editor) == true)
            {

                _headingStyleComboBox.SetBinding(SfDropdownEntry.TextColorProperty, new Binding(nameof(editor.ToolbarSettings.TextColor), source: editor.ToolbarSettings));
                _headingStyleComboBox.SetBinding(SfDropdownEntry.PlaceholderColorProperty, new Binding(nameof(editor.ToolbarSettings.TextColor), source: editor.ToolbarSettings));
            }

            var paragraphIcon = new Label
            {
                Text = SfRichTextEditorResources.GetLocalizedString("Paragraph"),
                WidthRequest = 80,
                Padding = new Thickness(5, 0, 0, 0),
                HorizontalOptions = LayoutOptions.Start,
                VerticalTextAlignment = TextAlignment.Center,
                LineBreakMode = LineBreakMode.TailTruncation,
            };

            if (_editorRef?.TryGetTarget(out var orientationEditor) == true)
            {
                paragraphIcon.SetBinding(Label.TextColorProperty, new Binding(nameof(orientationEditor.ToolbarSettings.TextColor), source: orientationEditor.ToolbarSettings));
            }

            // Bound to the combo's Text. When UpdateHeadingControls clears the selection for mixed
            // blocks, this label shows whatever Text the combo then reports.
            paragraphIcon.SetBinding(Label.TextProperty, new Binding("Text", source: _headingStyleComboBox));

            var textIcon = new Label
            {
                HorizontalTextAlignment = TextAlignment.Center,
                VerticalTextAlignment = TextAlignment.Center,
                WidthRequest = 20,
                HeightRequest = 40,
                FontFamily = "MauiMaterialAssets",
                HorizontalOptions = LayoutOptions.Center,
                Text = "\ue705",
                FontSize = 16,
            };


            if (_editorRef?.TryGetTarget(out var colorEditor) == true)
            {
                textIcon.SetBinding(Label.TextColorProperty, new Binding(nameof(colorEditor.ToolbarSettings.TextColor), source: colorEditor.ToolbarSettings));
            }

            var stackLayout = new HorizontalStackLayout();

            if (_editorRef?.TryGetTarget(out var backgroundEditor) == true)
            {
                stackLayout.SetBinding(BackgroundColorProperty, new Binding(nameof(backgroundEditor.ToolbarSettings.BackgroundColor), source: backgroundEditor.ToolbarSettings));
            }

            stackLayout.Children.Add(paragraphIcon);
            stackLayout.Children.Add(textIcon);

            // The description is bound to the label's own Text, so it reads "HeadingStyle H
            // Selected" for a shown name H.
            paragraphIcon.SetBinding(SemanticProperties.DescriptionProperty, new Binding("Text", stringFormat: "HeadingStyle {0} Selected", source: paragraphIcon));
            SemanticProperties.SetDescription(textIcon, "HeadingStyle Dropdown Button Double Tap To Open As Popup");

            _headingStyleComboBox.CustomView = stackLayout;

            _headingStyleComboBox.ItemTemplate = new DataTemplate(() =>
            {
                var label = new Label
                {
                    VerticalOptions = LayoutOptions.Center,
                    HorizontalOptions = LayoutOptions.Start,
                    VerticalTextAlignment = TextAlignment.Center,
                    HorizontalTextAlignment = TextAlignment.Start,
                    Padding = new Thickness(10, 5),
                    LineBreakMode = LineBreakMode.TailTruncation,
                };

                if (_editorRef?.TryGetTarget(out var editor) == true)
                {
                    _headingStyleComboBox.DropDownStroke = editor.FontStyleBorder;
                    _headingStyleComboBox.SetBinding(SfComboBox.DropDownBackgroundProperty, new Binding(nameof(editor.ToolbarSettings.BackgroundColor), source: editor.ToolbarSettings));
                    label.SetBinding(Label.TextColorProperty, new Binding(nameof(editor.ToolbarSettings.TextColor), source: editor.ToolbarSettings));
                }

                label.SetBinding(Label.TextProperty, "DisplayName");

                return label;
            });
           
            // The filtered options and a selection are set before the handler is hooked.
            // InitializeHeadingStyleDropdown is internal and may run again later, after the
            // handler is attached.
            InitializeHeadingStyleDropdown();
            _headingStyleComboBox.SelectionChanged += OnHeadingStyleSelectionChanged;
            var comboTouch = new TouchManager
            {
                HeightRequest = 40,
                WidthRequest = 100,
                HorizontalOptions = LayoutOptions.Start,
                VerticalOptions = LayoutOptions.Center,
                Content = _headingStyleComboBox
            };

            _headingStyleComboBox.DropdownOpened += OnDropDownOpened;

            return new SfToolbarItem()
            {
                Name = "HeadingStyle",
                View = comboTouch
            };
        }

        /// <summary>
        /// Applies the font that was picked to the editor and refocuses it at once. The guard skips
        /// the handler while the toolbar is mirroring editor state, when the editor is gone, or
        /// when there are no added items. Only the first added item is used, and items that are not
        /// RichTextEditorFontStyle are ignored.
        /// </summary>
        private void OnFontFamilySelectionChanged(object? sender, Syncfusion.Maui.Inputs.SelectionChangedEventArgs e)
        {
            if (_isUpdatingFontControls || _editorRef == null || !_editorRef.TryGetTarget(out var editor) || editor == null || e.AddedItems == null) return;
            editor.isPerformingToolbarAction = true;
            if (e.AddedItems.FirstOrDefault() is RichTextEditorFontStyle selectedFont)
            {
                editor.ApplyFontFamily(selectedFont.DisplayText);
                RestoreEditorFocusAfterSelection(editor);
            }

        }

        /// <summary>
        /// The size string goes through ParseFontSize, so a Default pick or an item that cannot be
        /// parsed applies 14 to the editor and is not skipped.
        /// </summary>
        private void OnFontSizeSelectionChanged(object? sender, Syncfusion.Maui.Inputs.SelectionChangedEventArgs e)
        {
            if (_isUpdatingFontControls || _editorRef == null || !_editorRef.TryGetTarget(out var editor) || editor == null || e.AddedItems == null) return;
            editor.isPerformingToolbarAction = true;
            double fontSize = ParseFontSize(e.AddedItems.FirstOrDefault() as string ?? string.Empty);
            editor.ApplyFontSize(fontSize);
            RestoreEditorFocusAfterSelection(editor);
        }

        /// <summary>
        /// Maps the option's Value to one of four editor calls, ignoring case. Any other Value runs
        /// no command but still refocuses the editor.
        /// </summary>
        private void OnAlignmentSelectionChanged(object? sender, Syncfusion.Maui.Inputs.SelectionChangedEventArgs e)
        {
            if (_isUpdatingFontControls || _editorRef == null || !_editorRef.TryGetTarget(out var editor) || editor == null || e.AddedItems == null) return;
            editor.isPerformingToolbarAction = true;
            if (e.AddedItems.FirstOrDefault() is AlignmentOption option)
            {
                switch (option.Value.ToLowerInvariant())
                {
                    case "left":
                        editor.AlignLeft();
                        break;
                    case "center":
                        editor.AlignCenter();
                        break;
                    case "right":
                        editor.AlignRight();
                        break;
                    case "justify":
                        editor.AlignJustify();
                        break;
                }
                RestoreEditorFocusAfterSelection(editor);
            }
        }

        // Parse font size from string like "14 pt" to double
        private double ParseFontSize(string fontSizeResult)
        {
            // Null, empty or whitespace input gives 14, the same result as a string that cannot be
            // parsed.
            if (string.IsNullOrWhiteSpace(fontSizeResult))
                return 14;

            // Only the exact " pt" suffix is removed. "18 pt" becomes 18, while "16px" stays as it
            // is, fails to parse and gives 14, as does the localized Default text. double.TryParse
            // uses the current culture for the decimal separator.
            string sizeString = fontSizeResult.Replace(" pt", "").Trim();
            if (double.TryParse(sizeString, out double size))
            {
                return size;
            }
            return 14;
        }

        /// <summary>
        /// Focuses the editor at once. The color and button paths use the 200 ms delayed version
        /// instead.
        /// </summary>
        private void RestoreEditorFocusAfterSelection(SfRichTextEditor editor)
        {
            editor.Focus();
        }

        /// <summary>
        /// Fires while the picker's color changes. It saves the color, recolors the strip and
        /// applies the color to the editor, then refocuses it after the delay.
        /// </summary>
        private async void OnTextColorChanged(object? sender, ColorChangedEventArgs e)
        {
            if (_editorRef?.TryGetTarget(out var editor) == true)
            {
                _selectedTextColor = e.NewColor;
                if (_textColorBoxView != null)
                {
                    _textColorBoxView.Color = e.NewColor;
                }
                editor.ApplyTextColor(e.NewColor);
                await RestoreEditorFocusAfterColorSelectionAsync(editor);
            }
        }       

        /// <summary>
        /// Unlike OnBackgroundColorSelected, a Transparent color here is replaced by the editor's
        /// background color before it is applied as the highlight. Both the strip and the text then
        /// show the background color.
        /// </summary>
        private async void OnBackgroundColorChanged(object? sender, ColorChangedEventArgs e)
        {
            if (_editorRef?.TryGetTarget(out var editor) == true)
            {
                _selectedHighlightColor = e.NewColor;
                if (_highlightColorBoxView != null)
                {
                    if (e.NewColor == Colors.Transparent)
                    {
                        _highlightColorBoxView.Color = editor.EditorBackgroundColor;
                        editor.ApplyHighlightColor(editor.EditorBackgroundColor);
                    }
                    else
                    {
                        _highlightColorBoxView.Color = e.NewColor;
                        editor.ApplyHighlightColor(e.NewColor);
                    }
                }
                await RestoreEditorFocusAfterColorSelectionAsync(editor);
            }
        }

        private void ApplyEffects(SfToolbarItem toolbarItem)
        {
            if (toolbarItem.View is TouchManager touchManager)
            {
                touchManager.ApplyRippleEffects((int)touchManager.Width / 2, (int)touchManager.Height / 2);

                if (touchManager.Content is SfComboBox comboBox)
                {
                    comboBox.IsDropDownOpen = !comboBox.IsDropDownOpen;
                }                
            }
        }

        /// <summary>
        /// Opens the link under the selection with the system launcher. Nothing happens when there
        /// is no link or its URL is empty.
        /// </summary>
        private async Task OpenHyperlink(SfRichTextEditor editor)
        {
            var hyperlinkInfo = await editor.GetHyperlinkInfoAsync();
            if (hyperlinkInfo != null && !string.IsNullOrEmpty(hyperlinkInfo.Url))
            {
                await Microsoft.Maui.ApplicationModel.Launcher.OpenAsync(hyperlinkInfo.Url);
            }
        }

        private async Task RemoveHyperlink(SfRichTextEditor editor)
        {
            await editor.RemoveHyperlinkAsync();
        }

        /// <summary>
        /// Disables the item, and for TouchManager views also the TouchManager, then dims the
        /// content. Items with other views change only IsEnabled.
        /// </summary>
        private void SetToolbarItemEnabledState(SfToolbarItem item, bool isEnabled)
        {
            item.IsEnabled = isEnabled;

            if (item.View is TouchManager touchManager)
            {
                touchManager.IsEnabled = isEnabled;
                UpdateToolbarItemVisualState(item, isEnabled);
            }
        }

        private void UpdateToolbarItemVisualState(SfToolbarItem item, bool isEnabled)
        {
            if (item.View is TouchManager touchManager && touchManager.Content != null)
            {
                UpdateViewVisualState(touchManager.Content, isEnabled);
            }
        }

        /// <summary>
        /// Walks the view tree and sets every Label to opacity 0.6 when disabled or 1.0 when
        /// enabled. Views that are neither labels nor layouts are left unchanged and not searched.
        /// </summary>
        private void UpdateViewVisualState(IView view, bool isEnabled)
        {
            if (view is Label label)
            {
                label.Opacity = isEnabled ? 1.0 : 0.6;
            }
            else if (view is Layout layout)
            {
                foreach (var child in layout.Children)
                {
                    UpdateViewVisualState(child, isEnabled);
                }
            }
        }
        /// <summary>
        /// Guarded the same way as the tap handlers, so a tap after the editor is gone does
        /// nothing.
        /// </summary>
        private async void InsertImage()
        {
            if (_editorRef?.TryGetTarget(out var editor) != true || editor == null)
                return;
            await editor.InsertImageFromToolbarAsync();
        }

        /// <summary>
        /// Opens a link dialog that is filled from the current selection. When a link already
        /// exists at the selection, the dialog switches to edit wording: EditLink title and Update
        /// button.
        /// </summary>
        private async void ShowHyperlinkDialog()
        {
            if (_editorRef?.TryGetTarget(out var editor) != true || editor == null)
                return;
            string selectedText = await editor.GetSelectedText();
            var existingLink = await editor.GetHyperlinkInfoAsync();
            bool isEditing = existingLink != null;
            // With nothing selected inside an existing link, the link's own text is used, so the
            // display text field is not left empty.
            if (string.IsNullOrEmpty(selectedText) && existingLink != null)
            {
                selectedText = existingLink.Text;
            }
            // Create dialog content
            var dialogContent = CreateHyperlinkDialogContent(existingLink, selectedText);

            // Create SfPopup
            _hyperlinkPopup = new SfPopup()
            {
                HeaderTitle = isEditing ? SfRichTextEditorResources.GetLocalizedString("EditLink") : SfRichTextEditorResources.GetLocalizedString("InsertLink"),
                ContentTemplate = new DataTemplate(() => dialogContent),
                WidthRequest = 300,
                HeightRequest = 260,
                HeaderHeight = 60,
                FooterHeight = 75,
                ShowFooter = true,
                AcceptButtonText = isEditing ? SfRichTextEditorResources.GetLocalizedString("Update") : SfRichTextEditorResources.GetLocalizedString("Insert"),
                AppearanceMode = PopupButtonAppearanceMode.TwoButton,
                DeclineButtonText = SfRichTextEditorResources.GetLocalizedString("Cancel"),
                PopupStyle = new PopupStyle
                {
                    CornerRadius = 12,
                    HeaderFontSize = 18,
                    HasShadow = true,
                },
            };

            // The ContentTemplate above returns the single dialogContent instance captured by its
            // lambda. So CreateContent in OnHyperlinkPopupOpened and PopupAccept gets back the
            // same entries the user typed into, not fresh copies.
            _hyperlinkPopup.BindingContext = this;
            // Accept runs PopupAccept and decline runs PopupCancel.
            _hyperlinkPopup.AcceptCommand = new Command(PopupAccept);
            _hyperlinkPopup.DeclineCommand = new Command(PopupCancel);
            // The Opened handler is removed again in PopupAccept, before the popup field is
            // cleared.
            _hyperlinkPopup.Opened += OnHyperlinkPopupOpened;

            _hyperlinkPopup.Show();
        }

        /// <summary>
        /// Creates dialog content with validation
        /// </summary>
        private View CreateHyperlinkDialogContent(HyperlinkInfo? existingLink, string selectedText = "")
        {
            // Builds the dialog content: display-text field, URL field and validation label, in
            // that order. PopupAccept takes the first and last SfTextInputLayout as text and URL,
            // so changing this order swaps the two values.
            var mainLayout = new StackLayout
            {
                Spacing = 20,
                Padding = new Thickness(20, 0, 20, 0)
            };

            // Display text entry field
            var textEntry = new Entry
            {
                Text = string.IsNullOrEmpty(selectedText) ? existingLink?.Text ?? string.Empty : selectedText,
            };

            // The text field starts with the selected text, or with the link's text when nothing
            // is selected, or empty.
            var inputLayout_text = new SfTextInputLayout
            {
                Content = textEntry,
                Hint = SfRichTextEditorResources.GetLocalizedString("EnterDisplayText"),
                ContainerType = ContainerType.Outlined,
                InputViewPadding = new Thickness(-1, 0, -1, 0),
                HeightRequest = 50,
                ReserveSpaceForAssistiveLabels = false,
            };

            // URL Entry Field with validation
            var urlEntry = new Entry
            {
                Text = existingLink?.Url ?? string.Empty,
                Keyboard = Keyboard.Url,
            };

            var inputLayout_url = new SfTextInputLayout
            {
                Content = urlEntry,
                Hint = SfRichTextEditorResources.GetLocalizedString("EnterURL"),
                ContainerType = ContainerType.Outlined,
                InputViewPadding = new Thickness(-1, 0, -1, 0),
                HeightRequest = 50,
                ReserveSpaceForAssistiveLabels = false,
            };



            if (_editorRef?.TryGetTarget(out var editor) == true)
            {
                textEntry.SetBinding(Entry.TextColorProperty, new Binding(nameof(editor.ToolbarSettings.TextColor), source: editor.ToolbarSettings));
                urlEntry.SetBinding(Entry.TextColorProperty, new Binding(nameof(editor.ToolbarSettings.TextColor), source: editor.ToolbarSettings));
            }

            // Validation Label
            var validationLabel = new Label
            {
                TextColor = Colors.Red,
                FontSize = 12,
                IsVisible = false,
                Margin = new Thickness(0, 5, 0, 0)
            };

            // Validate input as the user types
            urlEntry.TextChanged += (s, e) => ValidateHyperlinkInput(urlEntry, textEntry, validationLabel);
            // Both fields validate again on every keystroke, because each of them takes part in
            // the checks.
            textEntry.TextChanged += (s, e) => ValidateHyperlinkInput(urlEntry, textEntry, validationLabel);

            mainLayout.Children.Add(inputLayout_text);
            mainLayout.Children.Add(inputLayout_url);
            mainLayout.Children.Add(validationLabel);

            return mainLayout;
        }

        /// <summary>
        /// Validates URL input in real-time
        /// </summary>
        private void ValidateHyperlinkInput(Entry urlEntry, Entry textEntry, Label validationLabel)
        {
            // Values are trimmed, so input made only of spaces counts as empty. The checks run in
            // this order: both empty shows nothing; then missing text, missing URL and bad URL
            // each show their own message. Only the first failing check is shown. For example,
            // with text "Home" and URL "abc", the message is the ValidURLRequired one if
            // HyperlinkManager.ValidateUrl rejects "abc".
            var url = urlEntry.Text?.Trim();
            var text = textEntry.Text?.Trim();     

            
            // An untouched or fully cleared dialog shows no error, so the message does not appear
            // before the user types.
            if (string.IsNullOrEmpty(url) && string.IsNullOrEmpty(text))
            {
                validationLabel.IsVisible = false;
            }
            // Validate Text
            else if (string.IsNullOrEmpty(text))
            {
                validationLabel.Text = SfRichTextEditorResources.GetLocalizedString("DisplayTextRequired");
                validationLabel.IsVisible = true;
            }
            // Validate URL format
            else if (string.IsNullOrEmpty(url))
            {
                validationLabel.Text = SfRichTextEditorResources.GetLocalizedString("URLRequired");
                validationLabel.IsVisible = true;
            }
            else if (!HyperlinkManager.ValidateUrl(url))
            {
                validationLabel.Text = SfRichTextEditorResources.GetLocalizedString("ValidURLRequired");
                validationLabel.IsVisible = true;
            }
            else
            {
                validationLabel.IsVisible = false;
            }
        }

        /// <summary>
        /// Handles popup opened event to focus the display text entry
        /// </summary>
        private void OnHyperlinkPopupOpened(object? sender, EventArgs e)
        {
            // Focus on display text entry when popup opens
            var mainLayout = _hyperlinkPopup?.ContentTemplate?.CreateContent() as StackLayout;
            // Takes the first SfTextInputLayout, which is the display-text field, focuses it and
            // moves the cursor to the end. For example, text "Docs" puts the cursor at 4.
            if (mainLayout != null)
            {
                var inputLayout_text = mainLayout.Children.OfType<SfTextInputLayout>().FirstOrDefault();
                if (inputLayout_text != null)
                {
                    var TextEntry = inputLayout_text?.Content as Entry;
                    if (TextEntry != null)
                    {
                        TextEntry.Focus();
                        if (!string.IsNullOrEmpty(TextEntry.Text))
                        {
                            TextEntry.CursorPosition = TextEntry.Text.Length;
                        }
                    }
                }
            }         
        }

        /// <summary>
        /// Only refocuses the editor; the dialog's entries are not applied.
        /// </summary>
        private void PopupCancel()
        {
            if (_editorRef?.TryGetTarget(out var editor) == true)
            {
                editor.Focus();
            }
        }

        /// <summary>
        /// Executes hyperlink insertion/editing
        /// </summary>
        private async void PopupAccept()
        {
            // Reads both trimmed fields from the shared dialog content. Only when both are
            // non-empty does it ask the editor again whether the selection is on a link, and then
            // edits that link or inserts a new one. The URL format check from
            // ValidateHyperlinkInput is not repeated here.
            if (_editorRef?.TryGetTarget(out var editor) == true)
            {


                var content = _hyperlinkPopup?.ContentTemplate?.CreateContent();
                var mainLayout = content as StackLayout;
                if (mainLayout != null)
                {

                    // The first and last text-input layouts are the text and URL fields, which
                    // depends on the child order set in CreateHyperlinkDialogContent.
                    var inputLayout_text = mainLayout.Children.OfType<SfTextInputLayout>().FirstOrDefault();
                    var inputLayout_url = mainLayout.Children.OfType<SfTextInputLayout>().LastOrDefault();

                    var textEntry = inputLayout_text?.Content as Entry;
                    var urlEntry = inputLayout_url?.Content as Entry;

                    var text = textEntry?.Text?.Trim();
                    var url = urlEntry?.Text?.Trim();

                    if (!string.IsNullOrEmpty(url) && !string.IsNullOrEmpty(text))
                    {

                        // The link is looked up again at accept time, so the choice between edit
                        // and insert follows the current selection, not the dialog title.
                        var existingLink = await editor.GetHyperlinkInfoAsync();

                        if (existingLink != null)
                        {
                            // Editing existing hyperlink
                            await editor.EditHyperlinkAsync(text, url);
                        }
                        else
                        {
                            // Inserting new hyperlink
                            await editor.InsertHyperlinkAsync(url, text);
                        }
                        editor.Focus();
                    }
                }
            }

            // Clean up
            if (_hyperlinkPopup != null)
            {
                // Runs whether or not a link was written, so the next ShowHyperlinkDialog starts
                // from a cleared field.
                _hyperlinkPopup.Opened -= OnHyperlinkPopupOpened;
                _hyperlinkPopup = null;
            }
        }

        /// <summary>
        /// Finds an Entry with a specific StyleId in the hyperlink popup content
        /// </summary>
        private Entry? FindEntryByStyleId(string styleId)
        {
            var content = _hyperlinkPopup?.ContentTemplate?.CreateContent() as View;
            if (content != null)
            {
                return FindEntryRecursive(content, styleId);
            }
            return null;
        }

        /// <summary>
        /// Recursively search for an Entry with specific StyleId
        /// </summary>
        private Entry? FindEntryRecursive(View view, string styleId)
        {
            if (view is Entry entry && entry.StyleId == styleId)
                return entry;

            if (view is Layout layout)
            {
                foreach (var child in layout.Children)
                {
                   
                    var result = FindEntryRecursive((View)child, styleId);
                    if (result != null)
                        return result;
                }
            }
            else if (view is ContentView contentView && contentView.Content != null)
            {
                return FindEntryRecursive(contentView.Content, styleId);
            }
            else if (view is SfTextInputLayout sfView && sfView.Content != null)
            {
                return FindEntryRecursive(sfView.Content, styleId);
            }

            return null;
        }  

        /// <summary>
        /// Opens the table size picker next to the tapped button. The popup is created once and
        /// passed the same weak editor reference.
        /// </summary>
        internal void OpenTableCreationDialog(SfToolbarItem toolbaritem)
        {
            // Reuse existing popup if available
            if (_tableDimensionSelectionPopup == null)
            {
                _tableDimensionSelectionPopup = new TableDimensionSelectionPopup(_editorRef);
                // Removing the handler before adding it means it is attached only once for this
                // popup.
                _tableDimensionSelectionPopup.TableSelected -= TableSelectionPopup_TableSelected;
                _tableDimensionSelectionPopup.TableSelected += TableSelectionPopup_TableSelected;
            }

            if (toolbaritem is not null && toolbaritem.View is not null)
            {
                PopupRelativePosition position = PopupRelativePosition.AlignBottom;
                if (_editorRef != null && _editorRef.TryGetTarget(out var editor))
                {
                    // With the toolbar at the top, the picker opens below the button; in any other
                    // position it opens above, so it stays over the editor. A missing editor
                    // defaults to below.
                    position = editor.ToolbarPosition == RichTextEditorToolbarPosition.Top ? PopupRelativePosition.AlignBottom : PopupRelativePosition.AlignTop;
                }
                // The picker is placed relative to the button's view with an x offset of -80 and a
                // y offset of 0.
                _tableDimensionSelectionPopup.ShowRelativeToView(toolbaritem.View, position, -80, 0);
            }
        }

        /// <summary>
        /// Inserts a table of the chosen size, focuses the editor, then runs a script that moves
        /// the cursor into the first cell. Focus comes before the script, so the cursor lands in
        /// the editor. Nothing happens if the editor has no table manager.
        /// </summary>
        private async void TableSelectionPopup_TableSelected(object? sender, TableSelectionEventArgs e)
        {
            if (_editorRef != null &&
                _editorRef.TryGetTarget(out var editor) &&
                editor != null)
            {
                if (editor._tableManager != null)
                {
                    await editor._tableManager.InsertTableAsync(e.Rows, e.Columns);
                    editor.Focus();
                    await editor._tableManager.ExecuteScriptAsync("moveCursorToFirstTableCell();");
                }
            }
        }

        private void Picker_Opened(object? sender, EventArgs e)
        {
        }

        /// <summary>
        /// Applies the flow direction to the two pickers and four combo boxes, then mirrors labels
        /// inside the indent buttons whose content is a Grid, so their icons can face the reading
        /// direction.
        /// </summary>
        internal void UpdateToolBarItemFlowDirection(bool isRtl)
        {
            if (_textColorPicker != null)
            {
                _textColorPicker.FlowDirection = isRtl ? FlowDirection.RightToLeft : FlowDirection.LeftToRight;
            }

            if (_backgroundColorPicker != null)
            {
                _backgroundColorPicker.FlowDirection = isRtl ? FlowDirection.RightToLeft : FlowDirection.LeftToRight;
            }


            if (_fontFamilyComboBox != null)
            {
                UpdateItemFlowDirection(_fontFamilyComboBox, isRtl);
            }


            if (_fontSizeComboBox != null)
            {
                UpdateItemFlowDirection(_fontSizeComboBox, isRtl);
            }


            if (_alignmentComboBox != null)
            {
                UpdateItemFlowDirection(_alignmentComboBox, isRtl);
            }

            if (_headingStyleComboBox != null)
            {
                UpdateItemFlowDirection(_headingStyleComboBox, isRtl);
            }

            if (_primaryToolbar != null)
            {
                foreach (var item in _primaryToolbar.Items)
                {

                    if (item is SfToolbarItem toolbarItem && (toolbarItem.Name == "DecreaseIndent" || toolbarItem.Name == "IncreaseIndent") && toolbarItem.View is TouchManager touchManager)
                    {
                        if (touchManager.Content is Grid grid)
                        {
                            UpdateLabelText(grid.Children, isRtl);
                        }
                    }
                }
            }

        }

        /// <summary>
        /// May be called from any thread. Off the main thread it queues itself to the main thread
        /// and returns, so the toolbars are only changed on the UI thread. Disabling each row
        /// disables all of its items.
        /// </summary>
        internal void UpdateReadOnlyState(bool isReadOnly)
        {
            if (!MainThread.IsMainThread)
            {
                MainThread.BeginInvokeOnMainThread(() => UpdateReadOnlyState(isReadOnly));
                return;
            }

            if (_primaryToolbar == null) return;
            _primaryToolbar.IsEnabled = !isReadOnly;
            if (_secondaryHyperlinkToolbar is not null)
            {
                _secondaryHyperlinkToolbar.IsEnabled = !isReadOnly;
            }
        }

        /// <summary>
        /// Loads the editor's FontFamilies, sizes the drop-down to fit and selects the first font.
        /// With an empty list, MeasureDropdownWidth returns -1 and the width falls back to the 140
        /// minimum.
        /// </summary>
        private void InitializeFontFamilyDropdown()
        {
            if (_editorRef?.TryGetTarget(out var editor) != true || editor == null) return;
            var fontFamilies = editor.FontFamilies;
            if (_fontFamilyComboBox != null)
            {
                var width = MeasureDropdownWidth(fontFamilies, font => font.DisplayText, additionalPadding: 20);
                _fontFamilyComboBox.DropdownWidth = width > 140 ? width : 140;
                _fontFamilyComboBox.ItemsSource = fontFamilies;
                _fontFamilyComboBox.SelectedItem = fontFamilies.FirstOrDefault();
            }
        }

        private void InitializeFontSizeDropdown()
        {
            // A fixed size list headed by the localized Default text; ParseFontSize turns that
            // entry into 14.
            var fontSizes = new List<string> { SfRichTextEditorResources.GetLocalizedString("Default"), "8 pt", "10 pt", "12 pt", "14 pt", "18 pt", "24 pt", "36 pt" };

            if (_fontSizeComboBox != null)
            {
                var width = MeasureDropdownWidth(fontSizes, size => size, additionalPadding: 30);
                // The drop-down is at least 80 wide; longer strings widen it to their measured
                // width plus 30.
                _fontSizeComboBox.DropdownWidth = width > 80 ? width : 80 ;
                _fontSizeComboBox.ItemsSource = fontSizes;
                _fontSizeComboBox.SelectedItem = SfRichTextEditorResources.GetLocalizedString("Default");
            }           
        }

        /// <summary>
        /// Each option has an icon glyph for the collapsed view, a localized name for the list, and
        /// a lowercase Value. OnAlignmentSelectionChanged and UpdateParagraphControls both match on
        /// that Value.
        /// </summary>
        private void InitializeAlignmentDropdown()
        {
            var alignmentOptions = new List<AlignmentOption>
            {
                new AlignmentOption { DisplayName = "\ue751", TextName = SfRichTextEditorResources.GetLocalizedString("AlignLeft"), Value = "left" },
                new AlignmentOption { DisplayName = "\ue752", TextName = SfRichTextEditorResources.GetLocalizedString("AlignCenter"), Value = "center" },
                new AlignmentOption { DisplayName = "\ue753", TextName = SfRichTextEditorResources.GetLocalizedString("AlignRight"), Value = "right" },
                new AlignmentOption { DisplayName = "\ue74f", TextName = SfRichTextEditorResources.GetLocalizedString("AlignJustify"), Value = "justify" }
            };


            if (_alignmentComboBox != null)
            {
                var width = MeasureDropdownWidth(alignmentOptions, option=>option.TextName, hasIcon: true , additionalPadding: 20);
                _alignmentComboBox.DropdownWidth = width > 125 ? width : 125;
                _alignmentComboBox.ItemsSource = alignmentOptions;
                _alignmentComboBox.SelectedItem = alignmentOptions.FirstOrDefault();
            }
        }

        /// <summary>
        /// Shows only the paragraph formats the editor allows. The options are built once; each
        /// call filters them against editor.ParagraphFormats by lowercase name and keeps the
        /// current selection when it survives the filter.
        /// </summary>
        internal void InitializeHeadingStyleDropdown()
        {
            if (_editorRef?.TryGetTarget(out var editor) != true || editor == null) return;
            if (headingStyleOptions == null)
            {
                headingStyleOptions = new List<HeadingStyleOption>
                {
                    new HeadingStyleOption { DisplayName = SfRichTextEditorResources.GetLocalizedString("Paragraph"), Value = RichTextEditorParagraphFormat.Paragraph, Level = 0 },
                    new HeadingStyleOption { DisplayName = SfRichTextEditorResources.GetLocalizedString("Heading1"), Value = RichTextEditorParagraphFormat.Heading1, Level = 1 },
                    new HeadingStyleOption { DisplayName = SfRichTextEditorResources.GetLocalizedString("Heading2"), Value = RichTextEditorParagraphFormat.Heading2, Level = 2 },
                    new HeadingStyleOption { DisplayName = SfRichTextEditorResources.GetLocalizedString("Heading3"), Value = RichTextEditorParagraphFormat.Heading3, Level = 3 },
                    new HeadingStyleOption { DisplayName = SfRichTextEditorResources.GetLocalizedString("Heading4"), Value = RichTextEditorParagraphFormat.Heading4, Level = 4 }
                };
            }

            // For example, ParagraphFormats {Paragraph, Heading1, Heading2} keep three of the five
            // options. A previous Heading3 selection is not among them, so the first option,
            // Paragraph, is selected.
            var formatNames = editor.ParagraphFormats.Select(f => f.ToString().ToLower()).ToHashSet();

            var headingStyleFilteredOptions = headingStyleOptions
              .Where(option =>
                formatNames.Contains(option.Value.ToString().ToLower()))
              .ToList();

            if (_headingStyleComboBox != null)
            {
                
                // The width is measured over all five options, not just the filtered ones, so the
                // drop-down size stays the same whichever formats are allowed.
                var width = MeasureDropdownWidth(headingStyleOptions, option => option.DisplayName, hasIcon: false, additionalPadding: 20);
                _headingStyleComboBox.DropdownWidth = width > 100 ? width : 100;
                // The old selection is read before ItemsSource is replaced, because replacing the
                // source can change SelectedItem.
                var selectedItem = _headingStyleComboBox.SelectedItem;

                _headingStyleComboBox.ItemsSource = headingStyleFilteredOptions;
            
                if (selectedItem is HeadingStyleOption headingInfo)
                {
                    var matchingHeadingStyleOption = headingStyleFilteredOptions.FirstOrDefault(opt => opt.Value == headingInfo.Value);
                    _headingStyleComboBox.SelectedItem = matchingHeadingStyleOption ?? headingStyleFilteredOptions.FirstOrDefault();
                }
                else
                {
                    _headingStyleComboBox.SelectedItem = headingStyleFilteredOptions.FirstOrDefault();
                }
            }
        }
        /// <summary>
        /// Returns the widest item in whole units: the text measured at font size 16, plus 20 for
        /// an icon and then the extra padding, rounded up. For example, 60.3 wide with an icon and
        /// padding 20 gives ceiling(100.3) = 101, which the alignment minimum of 125 then
        /// overrides. It returns -1 when there are no items and 0 when every text is empty.
        /// </summary>
        private int MeasureDropdownWidth<T>(IEnumerable<T> items, Func<T, string> textSelector, bool hasIcon = false, int additionalPadding = 0)
        {
            if (items == null || !items.Any()) return -1;

            int maxWidth = 0;
            foreach (var item in items)
            {
                if (item == null) continue;
                string text = textSelector(item);
                if (string.IsNullOrEmpty(text)) continue;
                int width = (int)Math.Ceiling(text.Measure(16).Width + (hasIcon ? 20 : 0) + additionalPadding);

                if (width > maxWidth) maxWidth = width;
            }
            return maxWidth;
        }

        /// <summary>
        /// Applies the chosen paragraph format to the editor. It uses the same guard as the other
        /// combo handlers, so a selection mirrored from editor state is not applied again.
        /// </summary>
        private void OnHeadingStyleSelectionChanged(object? sender, Syncfusion.Maui.Inputs.SelectionChangedEventArgs e)
        {
            if (_isUpdatingFontControls || _editorRef == null || !_editorRef.TryGetTarget(out var editor) || editor == null || e.AddedItems == null) return;

            editor.isPerformingToolbarAction = true;

            // Get the selected heading style option
            if (e.AddedItems.FirstOrDefault() is HeadingStyleOption selectedHeadingOption)
            {
                editor.ApplyParagraphFormat(selectedHeadingOption.Value);
                RestoreEditorFocusAfterSelection(editor);
            }
        }
        /// <summary>
        /// The entry point. It stores the weak reference first, because InitializeToolbar reads it
        /// for every binding. With a null editor the rows are still built, but the pickers stay
        /// null and no bindings are attached.
        /// </summary>
        internal void SetEditor(SfRichTextEditor editor)
        {
            _editorRef = editor != null ? new WeakReference<SfRichTextEditor>(editor) : null;          
            InitializeToolbar();
            if (editor != null)
            {
                UpdateFontDropdownsWithEditorData(editor);
            }
        }

        /// <summary>
        /// Updates font dropdown controls with data from the connected editor
        /// </summary>
        /// <param name="editor">The editor instance</param>
        private void UpdateFontDropdownsWithEditorData(SfRichTextEditor editor)
        {


            // Replaces the lists built in InitializeToolbar with the editor's own fonts and sizes.
            // An empty list leaves the earlier source in place, and a default font that cannot be
            // found leaves the current selection as it is.
            if (_fontFamilyComboBox != null)
            {
                var editorFonts = editor.GetAvailableFonts();
                if (editorFonts.Count > 0)
                {
                    _fontFamilyComboBox.ItemsSource = editorFonts;

                    var defaultFont = editorFonts.FirstOrDefault(f =>

                     f.DisplayText.Equals(editor.DefaultFontFamily, StringComparison.OrdinalIgnoreCase));
                    if (defaultFont != null)
                    {
                        _fontFamilyComboBox.SelectedItem = defaultFont;                      
                    }
                }
            }

            // Update Font Size ComboBox
            if (_fontSizeComboBox != null)
            {
                var editorSizes = editor.GetCommonFontSizes();
                if (editorSizes.Count > 0)
                {
                    _fontSizeComboBox.ItemsSource = editorSizes;
                    _fontSizeComboBox.SelectedItem = editor.DefaultFontSize;
                }
            }
        }

        /// <summary>
        /// Brings the toolbar in line with a format report from the editor. If the caret has
        /// entered a link, it shows the hyperlink row and returns; if it has left one, it brings
        /// back the formatting row and returns. Neither switch happens during an undo or redo.
        /// Button states are refreshed only while the formatting row is visible, and not in the
        /// same call that switched rows.
        /// </summary>
        internal void UpdateToolbarState(RichTextEditorFormatType formatStatus = null)
        {
            if (!_isInitialized || formatStatus == null) return;


            // Handle toolbar switching for hyperlinks
            if (!_isUndoRedoInProgress)
            {
                // The switch depends on which row is visible, so repeated reports for the same
                // link do not switch again.
                if (formatStatus.IsHyperlink && _primaryToolbar?.IsVisible == true)
                {
                    ShowSecondaryToolbar();
                    return;
                }
                else if (!formatStatus.IsHyperlink && _secondaryHyperlinkToolbar?.IsVisible == true)
                {
                    ShowPrimaryToolbar();
                    return;
                }
            }


            // Update primary toolbar button states
            if (_primaryToolbar?.IsVisible == true)
            {
                // The hidden formatting row is not updated while the link row shows; it catches up
                // on the first report after it becomes visible again.
                UpdatePrimaryToolbarState(formatStatus);
            }
        }

        /// <summary>
        /// Refreshes the toggle buttons first, then the font, alignment, heading and list controls.
        /// Each of those combo updates raises _isUpdatingFontControls, so their selection changes
        /// stay local.
        /// </summary>
        private void UpdatePrimaryToolbarState(RichTextEditorFormatType formatStatus)
        {
            if (_primaryToolbar == null) return;

            UpdateToolbarState(_primaryToolbar.Items.OfType<SfToolbarItem>(), formatStatus);

            UpdateFontControls(formatStatus);
            UpdateParagraphControls(formatStatus);
            UpdateHeadingControls(formatStatus.BlockFormatting);
            UpdateListControls(formatStatus.ListFormatting);
        }

        /// <summary>
        /// Matches items by Name to the report's flags. Items with other names are left as they
        /// are.
        /// </summary>
        private void UpdateToolbarState(IEnumerable<SfToolbarItem> items, RichTextEditorFormatType formatStatus)
        {
            foreach (var item in items)
            {
                if (item.Name == "Bold")
                {
                    SetFormatState(formatStatus.IsBold, item);
                }
                else if (item.Name == "Italic")
                {
                    SetFormatState(formatStatus.IsItalic, item);
                }
                else if (item.Name == "Underline")
                {
                    SetFormatState(formatStatus.IsUnderline, item);
                }
                else if (item.Name == "Strikethrough")
                {
                    SetFormatState(formatStatus.IsStrikethrough, item);
                }
                else if (item.Name == "Superscript")
                {
                    SetFormatState(formatStatus.IsSuperscript, item);
                }
                else if (item.Name == "Subscript")
                {
                    SetFormatState(formatStatus.IsSubscript, item);
                }
            }
        }

        /// <summary>
        /// Enables or dims the Undo and Redo items by Name. With no items, nothing changes.
        /// </summary>
        internal void UpdateHistoryState(bool canUndo, bool canRedo)
        {
            if (_primaryToolbar?.Items == null) return;

            // Enable or disable the undo and redo toolbar items
            foreach (var item in _primaryToolbar.Items.OfType<SfToolbarItem>())
            {
                switch (item.Name)
                {
                    case "Undo":
                        SetToolbarItemEnabledState(item, canUndo);
                        break;
                    case "Redo":
                        SetToolbarItemEnabledState(item, canRedo);
                        break;
                }
            }
        }

        /// <summary>
        /// Returns to the primary toolbar (for managing selection state from editor side)
        /// </summary>
        internal void ReturnToPrimaryToolbar()
        {
            ShowPrimaryToolbar();
        }
        /// <summary>
        /// Shows the item as selected or not through its TouchManager. When Superscript or
        /// Subscript turns on, the other one is cleared, so the two never show selected together.
        /// Turning one off touches nothing else.
        /// </summary>
        private void SetFormatState(bool isEnabled, SfToolbarItem item)
        {
            if (item == null) return;
            string? otheritemName = null;
            // Handle different types of toolbar items
            if (item.View is TouchManager touchManager)
            {
                touchManager.SetSelected(isEnabled);
            }

            // Handle mutual exclusion for superscript/subscript
            if (isEnabled)
            {
                if (item.Name == "Superscript")
                {
                    otheritemName = "Subscript";                  
                }
                else if (item.Name == "Subscript")
                {
                    otheritemName = "Superscript";
                }
                if (otheritemName != null && _primaryToolbar != null)
                {
                    foreach (var toolbarItem in _primaryToolbar.Items.OfType<SfToolbarItem>())
                    {
                        if (toolbarItem.Name == otheritemName && toolbarItem.View is TouchManager otherTouchManager)
                        {
                            otherTouchManager.SetSelected(false);
                            break;
                        }
                    }
                }
            }
        }

        private void UpdateColorPickerSelections(RichTextEditorFormatType formatStatus)
        {
            if (_textColorPicker != null && formatStatus.TextColor != null)
            {
                _textColorPicker.SelectedColor = formatStatus.TextColor;            
            }

            if (_backgroundColorPicker != null && formatStatus.HighlightedColor != null)
            {
                _backgroundColorPicker.SelectedColor = formatStatus.HighlightedColor;                
            }
        }

        /// <summary>
        /// Mirrors the report's font into the combos with the guard flag raised, so the selection
        /// handlers do not send it back. A family matched by DisplayText, ignoring case, is
        /// selected; an unknown family selects the first font; an empty family leaves the combo
        /// unchanged.
        /// </summary>
        private void UpdateFontControls(RichTextEditorFormatType formatStatus)
        {
            _isUpdatingFontControls = true;

            // Update Font Family
            if (!string.IsNullOrEmpty(formatStatus.FontFamily))
            {
                if (_editorRef?.TryGetTarget(out var editor) == true)
                {
                    var availableFonts = editor.FontFamilies;

                    var matchingFont = availableFonts.FirstOrDefault(f => f.DisplayText.Equals(formatStatus.FontFamily, StringComparison.OrdinalIgnoreCase));
                    if (matchingFont != null)
                    {
                        if (_fontFamilyComboBox != null)
                        {
                            _fontFamilyComboBox.SelectedItem = matchingFont;
                        }
                    }
                    else
                    {
                        if (_fontFamilyComboBox != null)
                        {
                            _fontFamilyComboBox.SelectedItem = availableFonts.FirstOrDefault();
                        }
                    }
                }
            }

            // Update Font Size
            if (_fontSizeComboBox != null && !string.IsNullOrEmpty(formatStatus.FontSize))
            {
                // The editor reports sizes in px. "16px" becomes "16 pt", which matches a list
                // entry when one exists. Text is also set, so a size that is not in the list still
                // shows on the label.
                _fontSizeComboBox.SelectedItem = formatStatus.FontSize.Replace("px", " pt");
                _fontSizeComboBox.Text = formatStatus.FontSize.Replace("px", " pt");
            }



            // The flag goes back down only after both combos are set, so neither selection change
            // reaches the editor.
            _isUpdatingFontControls = false;
        }

        /// <summary>
        /// Selects the alignment option whose Value equals the enum name in lowercase, for example
        /// Center becomes "center". An alignment with no matching option leaves the selection as it
        /// is.
        /// </summary>
        private void UpdateParagraphControls(RichTextEditorFormatType formatStatus)
        {
            _isUpdatingFontControls = true;
            // Update Alignment display in combobox and set selected item
            if (_alignmentComboBox != null && formatStatus.ParagraphFormatting != null)
            {
                var items = _alignmentComboBox.ItemsSource as List<AlignmentOption>;
                if (items != null)
                {
                    string currentAlignment = formatStatus.ParagraphFormatting.Alignment.ToString().ToLowerInvariant();
                    var matchingAlignment = items
                        .FirstOrDefault(a => a.Value.Equals(currentAlignment, StringComparison.OrdinalIgnoreCase));
                    if (matchingAlignment != null)
                    {
                        _alignmentComboBox.SelectedItem = matchingAlignment;
                    }
                }
            }
            _isUpdatingFontControls = false;
        }

        /// <summary>
        /// Selects the heading option for the block at the caret. A heading level above 0 selects
        /// by level, for example level 2 selects Heading2; level 0 or below selects Paragraph. The
        /// lookup uses the full option list, so it can pick an option that the filtered drop-down
        /// does not show.
        /// </summary>
        private void UpdateHeadingControls(BlockFormattingStatus blockFormatting)
        {
            if (blockFormatting == null) return;

            _isUpdatingFontControls = true;
            if (_editorRef?.TryGetTarget(out var editor) == true && editor != null)
            {
                if (headingStyleOptions != null)
                {
                    HeadingStyleOption? headingOption = null;
                    // Mixed blocks have no single format, so the selection is cleared.
                    if (blockFormatting.HasMixedBlocks || blockFormatting.BlockType == "mixed")
                    {
                        if (_headingStyleComboBox != null)
                        {
                            _headingStyleComboBox.SelectedItem = null;
                        }
                        // The flag is lowered before this early return as well, otherwise every
                        // combo handler would keep ignoring user picks.
                        _isUpdatingFontControls = false;
                        return;
                    }
                    if (blockFormatting.HeadingLevel > 0)
                    {
                        headingOption = headingStyleOptions.FirstOrDefault(h => h.Level == blockFormatting.HeadingLevel);
                    }
                    else
                    {
                        headingOption = headingStyleOptions.FirstOrDefault(h => h.Value == RichTextEditorParagraphFormat.Paragraph);
                    }

                    if (headingOption != null)
                    {
                        // SelectedItem is set only when it differs from the option, which avoids a
                        // selection change the combo does not need.
                        if (_headingStyleComboBox != null && _headingStyleComboBox.SelectedItem != headingOption)
                        {
                            _headingStyleComboBox.SelectedItem = headingOption;
                        }
                    }
                }
            }
            _isUpdatingFontControls = false;
        }

        /// <summary>
        /// Marks the list buttons from the report, using the same SetFormatState path as the other
        /// toggles; a null report leaves them unchanged.
        /// </summary>
        private void UpdateListControls(ListFormattingStatus listFormatting)
        {
            if (_primaryToolbar != null && listFormatting != null && _primaryToolbar.Items != null)
            {
                foreach (var item in _primaryToolbar.Items.OfType<SfToolbarItem>())
                {
                    if (item.Name == "BulletList")
                    {
                        SetFormatState(listFormatting.IsUnorderedList, item);
                    }
                    else if (item.Name == "NumberList")
                    {
                        SetFormatState(listFormatting.IsOrderedList, item);
                    }
                }
            }
        }

        /// <summary>
        /// Runs the delayed focus on the main thread, and moves it there first when the call comes
        /// from another thread.
        /// </summary>
        private async Task RestoreEditorFocusAfterColorSelectionAsync(SfRichTextEditor editor)
        {
            if (MainThread.IsMainThread)
            {
                await RestoreEditorFocusInternalAsync(editor);
            }
            else
            {
                await MainThread.InvokeOnMainThreadAsync(async () => { await RestoreEditorFocusInternalAsync(editor); });
            }
        }
        private async Task RestoreEditorFocusInternalAsync(SfRichTextEditor editor)
        {
            // Focus waits 200 ms after a toolbar action before it moves back, and the undo flag in
            // the tap handler stays raised for that time.
            await Task.Delay(200);
            editor.Focus();
        }

        /// <summary>
        /// Sets the picker's SelectedColor directly. The strip under the icon is not recolored
        /// here; it keeps _selectedTextColor.
        /// </summary>
        internal void UpdateInitialTextColorPickerSelectionColor(Color color)
        {
            if (_textColorPicker != null)
            {
                _textColorPicker.SelectedColor = color;
            }
        }
        /// <summary>
        /// The highlight counterpart of UpdateInitialTextColorPickerSelectionColor, with the same
        /// limit: the strip keeps _selectedHighlightColor.
        /// </summary>
        internal void UpdateInitialHighlightColorPickerSelectionColor(Color color)
        {
            if (_backgroundColorPicker != null)
            {
                _backgroundColorPicker.SelectedColor = color;
            }
        }
        internal void SetToolbarPosition(RichTextEditorToolbarPosition position)
        {
        }

        /// <summary>
        /// Replaces the font list and selects its first entry with the guard flag raised, so
        /// swapping the source does not apply that first font to the editor.
        /// </summary>
        internal void UpdateFontFamilySource(IList<RichTextEditorFontStyle> fontFamilies)
        {
            if (_fontFamilyComboBox != null)
            {
                _isUpdatingFontControls = true;
                _fontFamilyComboBox.ItemsSource = fontFamilies;
                _fontFamilyComboBox.SelectedItem = fontFamilies.FirstOrDefault();
                _isUpdatingFontControls = false;
            }
        }

        #endregion
    }

}
