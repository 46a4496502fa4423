using Syncfusion.Maui.Core;
using Syncfusion.Maui.Core.Internals;

namespace Syncfusion.Maui.DataForm
{
    /// <summary>
    /// The view of an item in the default layout: its label, its editor with a drawn border, and
    /// its validation message below the editor.
    /// </summary>
    internal class DataFormItemView : SfView
    {
        private readonly DataFormItem item;

        private readonly IDataFormItemInfo dataFormItemInfo;

        private readonly Label label;

        private readonly Label validationLabel;

        internal DataFormItemView(DataFormItem item, View editor, IDataFormItemInfo dataFormItemInfo)
        {
            this.item = item;
            this.dataFormItemInfo = dataFormItemInfo;
            this.DrawingOrder = DrawingOrder.BelowContent;
            this.label = new Label { Text = item.LabelText, IsVisible = item.ShowLabel };
            this.validationLabel = new Label { FontSize = 12, IsVisible = false };
            this.Add(this.label);
            this.Add(editor);
            this.Add(this.validationLabel);
        }

        /// <summary>
        /// Gets where the label stands.
        /// </summary>
        internal DataFormLabelPosition LabelPosition => DataFormLabelPosition.Top;

        /// <summary>
        /// Gets the group the item stands in, if any: its view holds the grid this view is in.
        /// </summary>
        private DataFormGroupItem? GroupItem => (this.Parent?.Parent as DataFormGroupItemView)?.GroupItem;

        /// <summary>
        /// Shows the item's current validation message, or hides it.
        /// </summary>
        internal void UpdateValidation()
        {
            this.validationLabel.Text = this.item.ShowErrorLabel ? this.item.ErrorMessage : this.item.ShowValidMessageLabel ? this.item.ValidMessage : null;
            this.validationLabel.IsVisible = this.item.ShowErrorLabel || this.item.ShowValidMessageLabel;
            this.InvalidateDrawable();
        }

        /// <inheritdoc/>
        protected override void OnDraw(ICanvas canvas, RectF dirtyRect)
        {
            DataFormItemViewHelper.DrawEditorBorder(canvas, dirtyRect, this.item, this.LabelPosition, this.GroupItem, this.FlowDirection, this.dataFormItemInfo);
        }

        /// <inheritdoc/>
        protected override Size ArrangeContent(Rect bounds)
        {
            Rect editorBounds = DataFormItemViewHelper.GetEditorBounds(bounds, this.item, this.LabelPosition, this.GroupItem);
            Rect labelBounds = this.LabelPosition == DataFormLabelPosition.Top
                ? new Rect(editorBounds.X, 0, editorBounds.Width, editorBounds.Y)
                : new Rect(0, 0, bounds.Width - editorBounds.Width, bounds.Height);
            this.label.Arrange(labelBounds);
            this.item.DataFormEditorView?.Arrange(editorBounds);
            this.validationLabel.Arrange(new Rect(editorBounds.X, editorBounds.Bottom, editorBounds.Width, Math.Max(0, bounds.Height - editorBounds.Bottom)));
            return bounds.Size;
        }
    }

    /// <summary>
    /// The view of an item in the text input layout: its editor in a text input layout whose hint
    /// is the label, with the leading view before it and the helper or error text below it.
    /// </summary>
    internal class DataFormItemTextInputLayout : SfTextInputLayout
    {
        private readonly DataFormItem item;

        internal DataFormItemTextInputLayout(DataFormItem item, View editor, TextInputLayoutSettings settings)
        {
            this.item = item;
            this.Hint = item.LabelText ?? string.Empty;
            this.HelperText = settings.ShowHelperText ? item.PlaceholderText : null;
            this.LeadingView = item.ShowLeadingView ? item.LeadingView : null;
            this.Content = editor;
        }

        /// <summary>
        /// Shows the item's current error, or clears it.
        /// </summary>
        internal void UpdateValidation()
        {
            this.HasError = this.item.ShowErrorLabel;
            this.ErrorText = this.item.ShowErrorLabel ? this.item.ErrorMessage : null;
        }
    }

    /// <summary>
    /// The view of a group: its header and, while it is expanded, its items.
    /// </summary>
    internal class DataFormGroupItemView : VerticalStackLayout
    {
        internal DataFormGroupItemView(DataFormGroupItem groupItem, Grid itemsGrid)
        {
            this.GroupItem = groupItem;
            this.ItemsGrid = itemsGrid;
            this.ItemsGrid.IsVisible = groupItem.IsExpanded;
            this.Add(new DataFormGroupHeaderView(groupItem));
            this.Add(itemsGrid);
            groupItem.PropertyChanged += this.OnGroupItemPropertyChanged;
        }

        internal DataFormGroupItem GroupItem { get; }

        internal Grid ItemsGrid { get; }

        /// <summary>
        /// Lets go of the group, whose items may be shown again by a new view.
        /// </summary>
        internal void Release()
        {
            this.GroupItem.PropertyChanged -= this.OnGroupItemPropertyChanged;
        }

        private void OnGroupItemPropertyChanged(object? sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(DataFormGroupItem.IsExpanded))
            {
                this.ItemsGrid.IsVisible = this.GroupItem.IsExpanded;
                (this.Children[0] as SfView)?.InvalidateDrawable();
            }
        }
    }

    /// <summary>
    /// A group's header: the group's name and an icon that shows whether it is expanded. A tap
    /// expands or collapses the group.
    /// </summary>
    internal class DataFormGroupHeaderView : SfView, ITapGestureListener
    {
        private readonly DataFormGroupItem groupItem;

        internal DataFormGroupHeaderView(DataFormGroupItem groupItem)
        {
            this.groupItem = groupItem;
            this.DrawingOrder = DrawingOrder.AboveContent;
            this.HeightRequest = 48;
            this.AddGestureListener(this);
        }

        /// <inheritdoc/>
        void ITapGestureListener.OnTap(TapEventArgs e)
        {
            this.groupItem.IsExpanded = !this.groupItem.IsExpanded;
        }

        /// <inheritdoc/>
        protected override void OnDraw(ICanvas canvas, RectF dirtyRect)
        {
            DataFormItemViewHelper.DrawGroupLabelText(canvas, dirtyRect, this.groupItem, this.FlowDirection, this.groupItem.ItemsPadding);
            DataFormItemViewHelper.DrawGroupIcon(canvas, dirtyRect, this.groupItem, this.FlowDirection, this.groupItem.ItemsPadding);
        }
    }
}
