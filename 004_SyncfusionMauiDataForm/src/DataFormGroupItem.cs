using System.Collections.ObjectModel;

namespace Syncfusion.Maui.DataForm
{
    /// <summary>
    /// A group of data form items under a header that expands and collapses it.
    /// </summary>
    public class DataFormGroupItem : DataFormViewItem
    {
        #region Bindable Properties

        /// <summary>
        /// Identifies the <see cref="Name"/> bindable property.
        /// </summary>
        public static readonly BindableProperty NameProperty =
            BindableProperty.Create(nameof(Name), typeof(string), typeof(DataFormGroupItem), string.Empty);

        /// <summary>
        /// Identifies the <see cref="ColumnCount"/> bindable property.
        /// </summary>
        public static readonly BindableProperty ColumnCountProperty =
            BindableProperty.Create(nameof(ColumnCount), typeof(int), typeof(DataFormGroupItem), 1);

        /// <summary>
        /// Identifies the <see cref="IsExpanded"/> bindable property.
        /// </summary>
        public static readonly BindableProperty IsExpandedProperty =
            BindableProperty.Create(nameof(IsExpanded), typeof(bool), typeof(DataFormGroupItem), true, BindingMode.TwoWay);

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the group's name, shown in its header.
        /// </summary>
        public string Name
        {
            get => (string)this.GetValue(NameProperty);
            set => this.SetValue(NameProperty, value);
        }

        /// <summary>
        /// Gets the group's items.
        /// </summary>
        public ObservableCollection<DataFormItem> Items { get; } = new ObservableCollection<DataFormItem>();

        /// <summary>
        /// Gets or sets how many columns the group's items are laid out in.
        /// </summary>
        public int ColumnCount
        {
            get => (int)this.GetValue(ColumnCountProperty);
            set => this.SetValue(ColumnCountProperty, value);
        }

        /// <summary>
        /// Gets or sets a value indicating whether the group's items are shown; a tap on the
        /// header turns it over.
        /// </summary>
        public bool IsExpanded
        {
            get => (bool)this.GetValue(IsExpandedProperty);
            set => this.SetValue(IsExpandedProperty, value);
        }

        /// <summary>
        /// Gets the padding around the header's text and icon.
        /// </summary>
        internal Thickness Padding { get; } = new Thickness(10, 0);

        /// <summary>
        /// Gets the padding around the group's items.
        /// </summary>
        internal Thickness ItemsPadding { get; } = new Thickness(0);

        /// <summary>
        /// Gets the colour of the header's expand icon.
        /// </summary>
        internal Color GroupHeaderIconColor { get; } = Colors.Gray;

        /// <summary>
        /// Gets the font and colour of the header's text.
        /// </summary>
        internal DataFormTextStyle HeaderTextStyle { get; } = new DataFormTextStyle();

        #endregion
    }
}
