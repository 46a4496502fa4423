/*
 * Builds a small popup listing either three row actions or three column actions for a table, and
 * forwards each tap to the parent table context menu, which performs the edit. The constructor
 * copies weak references to the parent menu and the editor first, then sets up the popup, then
 * builds the item template; both setup steps read the editor reference to bind colors to the
 * toolbar settings. Each item is a TouchManager whose Name is the key the click handler switches
 * on to pick the parent method to call.
 */
using System;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Syncfusion.Maui.Popup;
using Syncfusion.Maui.Toolbar;

namespace Syncfusion.Maui.RichTextEditor
{
    /// <summary>
    /// Context submenu for table row and column operations.
    /// </summary>
    internal class TableContextSubmenu : SfPopup
    {
        #region Private Fields

        /// <summary>
        /// Reference to the parent context menu.
        /// </summary>
        private WeakReference<TableOperationsContextMenu> _contextMenuRef;

        /// <summary>
        /// Taken from the parent menu's own editor reference, so the submenu targets the same
        /// editor without keeping it alive; null when no parent was given.
        /// </summary>
        internal WeakReference<SfRichTextEditor> _editorRef;
        /// <summary>
        /// Indicates whether this is a row menu (true) or column menu (false).
        /// </summary>
        private bool _IsRowMenu;

        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="TableContextSubmenu"/> class.
        /// </summary>
        /// <param name="_tableContext">The parent table operations context menu.</param>
        /// <param name="_isRow">Whether this is a row menu.</param>
        internal TableContextSubmenu(TableOperationsContextMenu _tableContext, bool _isRow = false)
        {
            // A weak reference, so the submenu does not keep its parent menu alive while the
            // parent holds strong references to its submenus.
            _contextMenuRef = _tableContext != null ? new WeakReference<TableOperationsContextMenu>(_tableContext) : null;
            // These assignments must stay before ConfigurePopupProperties and CreateTemplate,
            // since both read _editorRef to set up color bindings; moved later, no bindings would
            // be made.
            _editorRef = _tableContext != null ? _tableContext._editorRef : null;
            _IsRowMenu = _isRow;
            ConfigurePopupProperties();
            CreateTemplate();
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Creates the template for the submenu.
        /// </summary>
        private void CreateTemplate()
        {
            // The 8-unit top and bottom margin is counted in the fixed popup height set in
            // ConfigurePopupProperties.
            var stacklayout = new StackLayout
            {
                Orientation = StackOrientation.Vertical,
                Margin = new Thickness(0, 8, 0, 8)
            };

            if (_IsRowMenu)
            {
                // The third argument becomes the item's Name and must match a case label in
                // HandleContextSubmenuItemClicked exactly, or the tap does nothing.
                var insertRowAbove = CreateSubmenuItem("\uE7C2", SfRichTextEditorResources.GetLocalizedString("InsertRowAbove"), "InsertRowAbove");
                var insertRowBelow = CreateSubmenuItem("\uE7C3", SfRichTextEditorResources.GetLocalizedString("InsertRowBelow"), "InsertRowBelow");
                var deleteRow = CreateSubmenuItem("\uE7BE", SfRichTextEditorResources.GetLocalizedString("DeleteRow"), "DeleteRow");
                stacklayout.Children.Add(insertRowAbove);
                stacklayout.Children.Add(insertRowBelow);
                stacklayout.Children.Add(deleteRow);
            }
            else
            {
                var insertColumnLeft = CreateSubmenuItem("\uE7C0", SfRichTextEditorResources.GetLocalizedString("InsertColumnLeft"), "InsertColumnLeft");
                var insertColumnRight = CreateSubmenuItem("\uE7C1", SfRichTextEditorResources.GetLocalizedString("InsertColumnRight"), "InsertColumnRight");
                var deleteColumn = CreateSubmenuItem("\uE7BF", SfRichTextEditorResources.GetLocalizedString("DeleteColumn"), "DeleteColumn");
                stacklayout.Children.Add(insertColumnLeft);
                stacklayout.Children.Add(insertColumnRight);
                stacklayout.Children.Add(deleteColumn);
            }

            // The template returns this same stacklayout instance each time it runs instead of
            // building a new one.
            ContentTemplate = new DataTemplate(() => stacklayout);
        }

        /// <summary>
        /// Configures popup properties for the submenu.
        /// </summary>
        private void ConfigurePopupProperties()
        {
            // With auto sizing off, this height must fit the content: three 40-unit items plus 8
            // above and 8 below gives 120 + 16 = 136. Adding an item means changing this value.
            HeightRequest = 136;
            AutoSizeMode = PopupAutoSizeMode.None;
            ShowHeader = false;
            ShowFooter = false;
            ShowCloseButton = false;
            PopupStyle = new PopupStyle
            {
                CornerRadius = 4,
                HasShadow = true,
            };
            ShowOverlayAlways = false;
            // Binds the popup background to the editor's ToolbarSettings.BackgroundColor so it
            // follows the toolbar; if the editor is gone, the background stays at the PopupStyle
            // default.
            if (_editorRef != null && _editorRef.TryGetTarget(out var editor))
            {
                this.PopupStyle.SetBinding(PopupStyle.PopupBackgroundProperty, new Binding("BackgroundColor", BindingMode.Default, null, null, null, editor.ToolbarSettings));
            }
        }

        /// <summary>
        /// Creates a submenu item with icon and optional text.
        /// </summary>
        /// <param name="icon">The icon character.</param>
        /// <param name="text">The text label.</param>
        /// <param name="name">The name identifier.</param>
        /// <returns>A configured TouchManager.</returns>
        private TouchManager CreateSubmenuItem(string icon, string text, string name)
        {
            var cellStack = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                Spacing = 10,
                Padding = new Thickness(20, 2, 20, 8)
            };

            var iconLabel = new Label
            {
                Text = icon,
                HorizontalOptions = LayoutOptions.Center,
                HorizontalTextAlignment = TextAlignment.Center,
                VerticalTextAlignment = TextAlignment.Center,
                FontSize = 18,
                FontFamily = "MauiMaterialAssets",
            };
            cellStack.Children.Add(iconLabel);
            
            // The text label is made only for non-empty text; otherwise the cell shows the icon
            // alone at a fixed 40-unit width.
            Label textLabel = null;
            if (!string.IsNullOrEmpty(text))
            {
                textLabel = new Label
                {
                    Text = text,
                    VerticalOptions = LayoutOptions.Center,
                    HorizontalOptions = LayoutOptions.Start,
                    FontSize = 14,
                    Padding = new Thickness(0, 8, 0, 0)
                };
                // Gives the icon the same top padding as the text label so the two line up.
                iconLabel.Padding = new Thickness(0, 8, 0, 0);
                cellStack.Children.Add(textLabel);
            }
            else
            {
                // Keep layout consistent
                cellStack.WidthRequest = 40;
                cellStack.HorizontalOptions = LayoutOptions.Start;
                cellStack.Padding = new Thickness(20, 0);
            }

            // Icon and text colors follow ToolbarSettings.TextColor; with no live editor they keep
            // the Label default.
            if (_editorRef != null && _editorRef.TryGetTarget(out var editor))
            {
                iconLabel.SetBinding(Label.TextColorProperty, new Binding("TextColor", BindingMode.Default, null, null, null, editor.ToolbarSettings));
                // textLabel is non-null only when text was non-empty, so either check alone covers
                // the case.
                if (!string.IsNullOrEmpty(text) && textLabel != null)
                {
                    textLabel.SetBinding(Label.TextColorProperty, new Binding("TextColor", BindingMode.Default, null, null, null, editor.ToolbarSettings));
                }
            }
            // The 40-unit height per item is what the 136-unit popup height is based on.
            var submenuItem = new TouchManager
            {
                Name = name,
                HeightRequest = 40
            };
            submenuItem.Children.Add(cellStack);
            // Removing the handler before adding it keeps it from being attached twice; on a new
            // TouchManager the removal does nothing.
            submenuItem.Clicked -= HandleContextSubmenuItemClicked;
            submenuItem.Clicked += HandleContextSubmenuItemClicked;
            return submenuItem;
        }

        /// <summary>
        /// Handles click events for context submenu items.
        /// </summary>
        /// <param name="sender">The event sender.</param>
        /// <param name="e">The event arguments.</param>
        private void HandleContextSubmenuItemClicked(object sender, EventArgs e)
        {
            // Each case resolves the parent's weak reference again; if the parent has been
            // collected, or the Name matches no case, the tap is ignored.
            if (sender is TouchManager item)
            {
                switch (item.Name)
                {
                    case "BackButton":
                        if (_contextMenuRef != null && _contextMenuRef.TryGetTarget(out var contextMenu))
                        {
                            contextMenu.BackButtonPressed();
                        }
                        break;
                    // The parent reads the current table position and inserts at CurrentRow + 1,
                    // so with the caret in row 2 the new row goes at 3; "InsertRowAbove" passes
                    // CurrentRow itself.
                    case "InsertRowBelow":
                         if (_contextMenuRef != null && _contextMenuRef.TryGetTarget(out var contextMenu1))
                        {
                        contextMenu1.InsertRowBelowClicked();
                        }
                        break;
                    case "InsertRowAbove":
                         if (_contextMenuRef != null && _contextMenuRef.TryGetTarget(out var contextMenu2))
                        {
                        contextMenu2.InsertRowAboveClicked();
                        }
                        break;
                    // The parent removes the row only when table info exists and reports at least
                    // one row, then closes the row submenu.
                    case "DeleteRow":
                         if (_contextMenuRef != null && _contextMenuRef.TryGetTarget(out var contextMenu3))
                        {
                        contextMenu3.DeleteRowClicked();
                        }
                        break;
                    // Left insertion uses CurrentColumn and right insertion CurrentColumn + 1, as
                    // with rows above and below.
                    case "InsertColumnLeft":
                         if (_contextMenuRef != null && _contextMenuRef.TryGetTarget(out var contextMenu4))
                        {
                        contextMenu4.InsertColumnLeftClicked();
                        }
                        break;
                    case "InsertColumnRight":
                         if (_contextMenuRef != null && _contextMenuRef.TryGetTarget(out var contextMenu5))
                        {
                        contextMenu5.InsertColumnRightClicked();
                        }
                        break;
                    case "DeleteColumn":
                         if (_contextMenuRef != null && _contextMenuRef.TryGetTarget(out var contextMenu6))
                        {
                        contextMenu6.DeleteColumnClicked();
                        }
                        break;
                }
            }
        }

        #endregion
    }
}
