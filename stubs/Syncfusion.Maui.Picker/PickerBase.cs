// Stand-in for Syncfusion.Maui.Picker: what the date, time and date-time pickers share: their
// header, column header and footer, whether their columns loop, and how they show the items
// beside the selected one. Nothing is drawn.
namespace Syncfusion.Maui.Picker
{
    /// <summary>
    /// The base of the pickers: scrolling columns between a header and a footer.
    /// </summary>
    public abstract class PickerBase : View
    {
        /// <summary>Identifies the <see cref="HeaderView"/> bindable property.</summary>
        public static readonly BindableProperty HeaderViewProperty =
            BindableProperty.Create(nameof(HeaderView), typeof(PickerHeaderView), typeof(PickerBase), null, defaultValueCreator: bindable => new PickerHeaderView());

        /// <summary>Identifies the <see cref="ColumnHeaderView"/> bindable property.</summary>
        public static readonly BindableProperty ColumnHeaderViewProperty =
            BindableProperty.Create(nameof(ColumnHeaderView), typeof(PickerColumnHeaderView), typeof(PickerBase), null, defaultValueCreator: bindable => new PickerColumnHeaderView());

        /// <summary>Identifies the <see cref="FooterView"/> bindable property.</summary>
        public static readonly BindableProperty FooterViewProperty =
            BindableProperty.Create(nameof(FooterView), typeof(PickerFooterView), typeof(PickerBase), null, defaultValueCreator: bindable => new PickerFooterView());

        /// <summary>Identifies the <see cref="EnableLooping"/> bindable property.</summary>
        public static readonly BindableProperty EnableLoopingProperty =
            BindableProperty.Create(nameof(EnableLooping), typeof(bool), typeof(PickerBase), false);

        /// <summary>Identifies the <see cref="TextDisplayMode"/> bindable property.</summary>
        public static readonly BindableProperty TextDisplayModeProperty =
            BindableProperty.Create(nameof(TextDisplayMode), typeof(PickerTextDisplayMode), typeof(PickerBase), PickerTextDisplayMode.Default);

        /// <summary>Gets or sets the header.</summary>
        public PickerHeaderView HeaderView
        {
            get => (PickerHeaderView)this.GetValue(HeaderViewProperty);
            set => this.SetValue(HeaderViewProperty, value);
        }

        /// <summary>Gets or sets the row of column names.</summary>
        public PickerColumnHeaderView ColumnHeaderView
        {
            get => (PickerColumnHeaderView)this.GetValue(ColumnHeaderViewProperty);
            set => this.SetValue(ColumnHeaderViewProperty, value);
        }

        /// <summary>Gets or sets the footer.</summary>
        public PickerFooterView FooterView
        {
            get => (PickerFooterView)this.GetValue(FooterViewProperty);
            set => this.SetValue(FooterViewProperty, value);
        }

        /// <summary>Gets or sets a value indicating whether a column goes on from its last item to its first.</summary>
        public bool EnableLooping
        {
            get => (bool)this.GetValue(EnableLoopingProperty);
            set => this.SetValue(EnableLoopingProperty, value);
        }

        /// <summary>Gets or sets how the items beside the selected one are shown.</summary>
        public PickerTextDisplayMode TextDisplayMode
        {
            get => (PickerTextDisplayMode)this.GetValue(TextDisplayModeProperty);
            set => this.SetValue(TextDisplayModeProperty, value);
        }
    }
}
