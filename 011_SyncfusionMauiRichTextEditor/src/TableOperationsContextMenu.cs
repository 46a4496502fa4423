using System;
using System.Collections.Generic;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using Syncfusion.Maui.Toolbar;
using Syncfusion.Maui.Popup;

namespace Syncfusion.Maui.RichTextEditor
{
    /// <summary>
    /// Main context menu for table row and column operations.
    /// </summary>
    internal class TableOperationsContextMenu : SfPopup
    {
        #region Private Fields

        /// <summary>
        /// The toolbar UI component for context menu.
        /// </summary>
        SfToolbar contextMenuToolbar;

        /// <summary>
        /// The row context submenu.
        /// </summary>
        TableContextSubmenu contextRowMenuItems;

        /// <summary>
        /// The column context submenu.
        /// </summary>
        TableContextSubmenu contextColumnMenuItems;

        /// <summary>
        /// Current context menu X position.
        /// </summary>
        double currentContextMenuX;

        /// <summary>
        /// Current context menu Y position.
        /// </summary>
        double currentContextMenuY;

        /// <summary>
        /// Reference to the table manager.
        /// </summary>
        private readonly TableManager _tableManager;

        /// <summary>
        /// The editor is held weakly so the menu does not keep it alive. Every use has to check
        /// TryGetTarget.
        /// </summary>
        internal WeakReference<SfRichTextEditor> _editorRef;

        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="TableOperationsContextMenu"/> class.
        /// </summary>
        /// <param name="tableManager">The table manager instance.</param>
        internal TableOperationsContextMenu(TableManager tableManager)
        {
            _tableManager = tableManager;
            // The menu shares the manager's weak editor reference, so both see the same target.
            _editorRef = tableManager._editorRef;
            ConfigurePopupProperties();
            ConfigureTemplate();
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Configures popup properties for the context menu.
        /// </summary>
        private void ConfigurePopupProperties()
        {
            // PopupView configuration
            WidthRequest = 190;
            HeightRequest = 56;
            // AutoSizeMode Both lets the popup size itself to the toolbar. The 190 by 56 request
            // acts only as a starting size.
            AutoSizeMode = PopupAutoSizeMode.Both;

            ShowHeader = false;
            ShowFooter = false;
            ShowCloseButton = false;
            Padding = new Thickness(0);
            PopupStyle = new PopupStyle
            {
                CornerRadius = 4,
                HasShadow = true,
            };
            ShowOverlayAlways = false;
        }

        /// <summary>
        /// Configures the template for the context menu popup.
        /// </summary>
        private void ConfigureTemplate()
        {
            contextMenuToolbar = new SfToolbar();
            contextMenuToolbar.ItemSpacing = 4;
            // Removing the handler before adding it keeps a single subscription, even if this
            // method runs more than once.
            contextMenuToolbar.Tapped -= ContextMenuItem_Tapped;
            contextMenuToolbar.Tapped += ContextMenuItem_Tapped;

            // Icon labels for toolbar items: add row, add column and delete table
            var addTableRowIconLabel = GenerateFontLabel("\uE7BB", 24);

            // The smaller arrow icon is paired with the row icon and marks that item as opening a
            // submenu.
            var rowArrowIconLabel = GenerateFontLabel("\uE705",16); 
            
            var addTableColumnIconLabel = GenerateFontLabel("\uE7BC", 24);
            var columnArrowIconLabel = GenerateFontLabel("\uE705", 16); 
            var deleteTableIconLabel = GenerateFontLabel("\uE7BD", 24);

            // Icon colours and the popup background are bound to the editor's ToolbarSettings so
            // they follow its theme. If the editor has already been collected, the labels keep
            // their default colours.
            if (_tableManager._editorRef != null && _tableManager._editorRef.TryGetTarget(out var editor))
            {
                addTableRowIconLabel.SetBinding(Label.TextColorProperty, new Binding("TextColor", BindingMode.Default, null, null, null, editor.ToolbarSettings));
                rowArrowIconLabel.SetBinding(Label.TextColorProperty, new Binding("TextColor", BindingMode.Default, null, null, null, editor.ToolbarSettings));
                addTableColumnIconLabel.SetBinding(Label.TextColorProperty, new Binding("TextColor", BindingMode.Default, null, null, null, editor.ToolbarSettings));
                columnArrowIconLabel.SetBinding(Label.TextColorProperty, new Binding("TextColor", BindingMode.Default, null, null, null, editor.ToolbarSettings));
                deleteTableIconLabel.SetBinding(Label.TextColorProperty, new Binding("TextColor", BindingMode.Default, null, null, null, editor.ToolbarSettings));
                this.PopupStyle.SetBinding(PopupStyle.PopupBackgroundProperty, new Binding("BackgroundColor", BindingMode.Default, null, null, null, editor.ToolbarSettings));
            }

            // The two submenu items are 58 wide to fit an icon plus an arrow. The delete item has
            // a single icon and gets 40.
            var widthReq = 58d;

            // These item names are the keys that ContextMenuItem_Tapped switches on, so the
            // strings must match exactly.
            contextMenuToolbar.Items.Add(CreateContextMenuItem("AddTableRowMenuItem", new List<Label> { addTableRowIconLabel, rowArrowIconLabel }, widthReq));
            contextMenuToolbar.Items.Add(CreateContextMenuItem("AddTableColumnMenuItem", new List<Label> { addTableColumnIconLabel, columnArrowIconLabel }, widthReq));
            contextMenuToolbar.Items.Add(CreateContextMenuItem("DeleteTable", new List<Label> { deleteTableIconLabel }, 40));

            contextMenuToolbar.Background = Colors.Transparent;

            // The template returns the same toolbar instance every time it is called rather than
            // building a new one.
            ContentTemplate = new DataTemplate(() => contextMenuToolbar);
        }

        /// <summary>
        /// Generates a font label with the specified parameters.
        /// </summary>
        /// <param name="text">The text to display.</param>
        /// <param name="fontSize">The font size.</param>
        /// <param name="textColor">The text color.</param>
        /// <returns>A configured Label.</returns>
        private Label GenerateFontLabel(string text, double fontSize = 14, Color textColor = null)
        {
            // The icon text is a glyph in the MauiMaterialAssets font, so that font has to be
            // loaded for it to render.
            var label = new Label
            {
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center,
                HorizontalTextAlignment = TextAlignment.Center,
                VerticalTextAlignment = TextAlignment.Center,
                FontFamily = "MauiMaterialAssets",
            };
            label.Text = text;
            label.FontSize = fontSize;
            return label;
        }

        /// <summary>
        /// Creates a context menu item with specified icons and dimensions.
        /// </summary>
        /// <param name="name">The name identifier for the item.</param>
        /// <param name="icons">List of icon labels.</param>
        /// <param name="widthRequest">The width request for the item.</param>
        /// <returns>A configured SfToolbarItem.</returns>
        private SfToolbarItem CreateContextMenuItem(string name, List<Label> icons, double widthRequest)
        {
            var stackLayout = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                Spacing = 2,
                HorizontalOptions = LayoutOptions.Center
            };
            foreach (var icon in icons)
            {
                stackLayout.Children.Add(icon);
            }

            var toolbarItem = new SfToolbarItem { Name = name };
            // TouchManager wraps the icons so the item has a fixed 40-high hit area.
            var layout = new TouchManager { HeightRequest = 40, WidthRequest = widthRequest };
            layout.Children.Add(stackLayout);
            toolbarItem.View = layout;
            return toolbarItem;
        }

        /// <summary>
        /// Handles the tapped event for context menu items.
        /// </summary>
        /// <param name="sender">The event sender.</param>
        /// <param name="e">The toolbar tapped event arguments.</param>
        private void ContextMenuItem_Tapped(object sender, ToolbarTappedEventArgs e)
        {
            // Taps without a new item are ignored, as are names not listed here.
            if (sender is SfToolbar toolbar && e.NewToolbarItem != null)
            {
                switch (e.NewToolbarItem.Name)
                {
                    case "AddTableRowMenuItem":
                        ShowContextRowMenuItems(e.NewToolbarItem);
                        break;
                    case "AddTableColumnMenuItem":
                        ShowContextColumnMenuItems(e.NewToolbarItem);
                        break;
                    case "DeleteTable":
                        DeleteTableClicked();
                        break;
                }
            }
        }

        /// <summary>
        /// Applies ripple effects to a toolbar item.
        /// </summary>
        /// <param name="toolbarItem">The toolbar item to apply effects to.</param>
        private void ApplyEffects(SfToolbarItem toolbarItem)
        {
            // The ripple starts at the centre of the item, using its current laid-out size.
            if (toolbarItem.View is TouchManager layout)
            {
                layout.ApplyRippleEffects((int)(layout.Width / 2), (int)(layout.Height / 2));
            }
        }

        /// <summary>
        /// Shows the context menu items for rows.
        /// </summary>
        /// <param name="sfToolbarItem">The toolbar item that triggered the menu.</param>
        private void ShowContextRowMenuItems(SfToolbarItem sfToolbarItem)
        {
            // Each submenu is created once on first use and reused after that.
            if (contextRowMenuItems != null)
            {
                ShowContextRowMenuRelative(sfToolbarItem);
            }
            else
            {
                contextRowMenuItems = new TableContextSubmenu(this, true);
                ShowContextRowMenuRelative(sfToolbarItem);
            }
        }

        /// <summary>
        /// Shows the context menu items for columns.
        /// </summary>
        /// <param name="sfToolbarItem">The toolbar item that triggered the menu.</param>
        private void ShowContextColumnMenuItems(SfToolbarItem sfToolbarItem)
        {
            if (contextColumnMenuItems != null)
            {
                ShowContextColumnMenuRelative(sfToolbarItem);
            }
            else
            {
                contextColumnMenuItems = new TableContextSubmenu(this, false);
                ShowContextColumnMenuRelative(sfToolbarItem);
            }
        }

        /// <summary>
        /// Shows the row context menu relative to the toolbar item.
        /// </summary>
        /// <param name="sfToolbarItem">The toolbar item to show relative to.</param>
        private void ShowContextRowMenuRelative(SfToolbarItem sfToolbarItem)
        {
            if (contextRowMenuItems != null)
            {
                // A null item or an item with no view is skipped silently, and the submenu is not
                // shown.
                if (sfToolbarItem != null && sfToolbarItem.View != null)
                    contextRowMenuItems.ShowRelativeToView(sfToolbarItem.View, PopupRelativePosition.AlignBottom);
            }
        }

        /// <summary>
        /// Shows the column context menu relative to the toolbar item.
        /// </summary>
        /// <param name="sfToolbarItem">The toolbar item to show relative to.</param>
        private void ShowContextColumnMenuRelative(SfToolbarItem sfToolbarItem)
        {
            if (contextColumnMenuItems != null)
            {
                if (sfToolbarItem != null && sfToolbarItem.View != null)
                    contextColumnMenuItems.ShowRelativeToView(sfToolbarItem.View, PopupRelativePosition.AlignBottom);
            }
        }

        #endregion

        #region Internal Methods

        /// <summary>
        /// Shows the context menu at the specified position.
        /// </summary>
        /// <param name="x">The X coordinate.</param>
        /// <param name="y">The Y coordinate.</param>
        internal void ShowAtPosition(double x, double y)
        {
            // The position is saved so BackButtonPressed can reopen the menu at the same place.
            currentContextMenuX = x;
            currentContextMenuY = y;
            // Nothing is shown once the editor has been collected, though the position is still
            // recorded.
            if (_editorRef?.TryGetTarget(out var editor) ?? false)
            {
                ShowRelativeToView(editor, PopupRelativePosition.AlignTop, x, y);
            }
        }

        /// <summary>
        /// Handles back button press to return to main context menu.
        /// </summary>
        internal void BackButtonPressed()
        {
            // Both submenus are closed before the main menu is shown again at its last position.
            if (contextRowMenuItems != null)
            {
                contextRowMenuItems.IsOpen = false;
            }
            if (contextColumnMenuItems != null)
            {
                contextColumnMenuItems.IsOpen = false;
            }
            if (_editorRef?.TryGetTarget(out var editor) ?? false)
            {
                ShowRelativeToView(editor, PopupRelativePosition.AlignTop, currentContextMenuX, currentContextMenuY);
            }
        }

        /// <summary>
        /// Handles delete table click.
        /// </summary>
        internal async void DeleteTableClicked()
        {
            if (_tableManager != null)
            {
                await _tableManager.DeleteTableAsync();
                CloseAndRestoreFocus();
            }
        }

        /// <summary>
        /// Handles insert row below click.
        /// </summary>
        internal async void InsertRowBelowClicked()
        {
            if (_tableManager != null)
            {
                // The current row and column are read fresh on every action, so each one uses the
                // caret position at that moment.
                var tableInfo = await _tableManager.GetTableInfoAsync();
                if (tableInfo != null)
                {
                    // CurrentRow + 1 inserts below. For example, with the caret in row 2, the new
                    // row goes in at index 3.
                    await _tableManager.AddRowAsync(tableInfo.CurrentRow + 1);
                    CloseAndRestoreFocus();
                }
                // The submenu closes even when no table info came back. In that case focus stays
                // where it is.
                if (contextRowMenuItems != null) contextRowMenuItems.IsOpen = false;
            }
        }

        /// <summary>
        /// Handles insert row above click.
        /// </summary>
        internal async void InsertRowAboveClicked()
        {
            if (_tableManager != null)
            {
                var tableInfo = await _tableManager.GetTableInfoAsync();
                if (tableInfo != null)
                {
                    // Inserting at CurrentRow itself places the new row above and pushes the
                    // current row down.
                    await _tableManager.AddRowAsync(tableInfo.CurrentRow);
                    CloseAndRestoreFocus();
                }
                if (contextRowMenuItems != null) contextRowMenuItems.IsOpen = false;
            }
        }

        /// <summary>
        /// Handles delete row click.
        /// </summary>
        internal async void DeleteRowClicked()
        {
            if (_tableManager != null)
            {
                var tableInfo = await _tableManager.GetTableInfoAsync();
                // A row is removed only if the table reports at least one row.
                if (tableInfo != null && tableInfo.Rows >= 1)
                {
                    await _tableManager.RemoveRowAsync(tableInfo.CurrentRow);
                    CloseAndRestoreFocus();
                }
                if (contextRowMenuItems != null) contextRowMenuItems.IsOpen = false;
            }
        }

        /// <summary>
        /// Handles insert column left click.
        /// </summary>
        internal async void InsertColumnLeftClicked()
        {
            if (_tableManager != null)
            {
                var tableInfo = await _tableManager.GetTableInfoAsync();
                if (tableInfo != null)
                {
                    // Inserting at CurrentColumn places the new column on the left.
                    await _tableManager.AddColumnAsync(tableInfo.CurrentColumn);
                    CloseAndRestoreFocus();
                }
                if (contextColumnMenuItems != null) contextColumnMenuItems.IsOpen = false;
            }
        }

        /// <summary>
        /// Handles insert column right click.
        /// </summary>
        internal async void InsertColumnRightClicked()
        {
            if (_tableManager != null)
            {
                var tableInfo = await _tableManager.GetTableInfoAsync();
                if (tableInfo != null)
                {
                    // CurrentColumn + 1 inserts to the right. For example, from column 0, the new
                    // column goes in at index 1.
                    await _tableManager.AddColumnAsync(tableInfo.CurrentColumn + 1);
                    CloseAndRestoreFocus();
                }
                if (contextColumnMenuItems != null) contextColumnMenuItems.IsOpen = false;
            }
        }

        /// <summary>
        /// Handles delete column click.
        /// </summary>
        internal async void DeleteColumnClicked()
        {
            if (_tableManager != null)
            {
                var tableInfo = await _tableManager.GetTableInfoAsync();
                // A column is removed only if the table reports at least one column.
                if (tableInfo != null && tableInfo.Columns >= 1)
                {
                    await _tableManager.RemoveColumnAsync(tableInfo.CurrentColumn);
                    CloseAndRestoreFocus();
                }
                if (contextColumnMenuItems != null) contextColumnMenuItems.IsOpen = false;
            }
        }

        /// <summary>
        /// Closes the context menu and restores focus to the editor.
        /// </summary>
        internal void CloseAndRestoreFocus()
        {
            // The menu closes before focus returns, so the editor gets focus with no popup open.
            IsOpen = false;
            // Focus is skipped if the editor has already been collected.
            if (_tableManager._editorRef?.TryGetTarget(out var editor) ?? false)
            {
                editor.Focus();
            }
        }

        #endregion
    }
}
