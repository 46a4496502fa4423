// Stand-in for Syncfusion.Maui.Inputs: the combo box. It keeps its items, selection and look as set;
// selecting an item shows its text and raises SelectionChanged. Text typed in it filters the items
// that the drop-down lists. Nothing is drawn.
using Syncfusion.Maui.Inputs.DropDownControls;

namespace Syncfusion.Maui.Inputs
{
    /// <summary>
    /// A drop-down list whose selected item shows in its entry.
    /// </summary>
    public class SfComboBox : DropDownListBase
    {
        /// <summary>Identifies the <see cref="FontFamily"/> bindable property.</summary>
        public static readonly BindableProperty FontFamilyProperty =
            BindableProperty.Create(nameof(FontFamily), typeof(string), typeof(SfComboBox), null);

        /// <summary>Gets or sets the font family.</summary>
        public string FontFamily
        {
            get => (string)this.GetValue(FontFamilyProperty);
            set => this.SetValue(FontFamilyProperty, value);
        }

        /// <summary>Gets or sets a value indicating whether text can be typed in the entry.</summary>
        public bool IsEditable { get; set; }

        /// <summary>Gets or sets a value indicating whether the drop-down icon shows.</summary>
        public bool IsDropdownIconVisible { get; set; } = true;

        /// <summary>Gets or sets a value indicating whether the drop-down button shows.</summary>
        public bool IsDropdownButtonVisible { get; set; } = true;

        /// <summary>Gets or sets a value indicating whether the list shows a scroll bar.</summary>
        public bool IsScrollBarVisible { get; set; } = true;

        /// <summary>Gets or sets the view shown in place of the entry.</summary>
        public View? CustomView { get; set; }

        /// <summary>Gets or sets the text shown while nothing is typed or selected.</summary>
        public string Placeholder { get; set; } = string.Empty;

        /// <summary>
        /// Gets the items that the drop-down lists: those whose text starts with the typed text,
        /// ignoring case, or all of them while an editable box has no text typed.
        /// </summary>
        public IReadOnlyList<object> FilteredItems
        {
            get
            {
                var items = this.ItemsSource?.Cast<object>().ToList() ?? new List<object>();
                return this.IsEditable && !string.IsNullOrEmpty(this.Text)
                    ? items.Where(item => item.ToString()?.StartsWith(this.Text, StringComparison.CurrentCultureIgnoreCase) == true).ToList()
                    : items;
            }
        }

        /// <summary>Gets or sets the background of the selected item in the list.</summary>
        public Color? SelectedDropDownItemBackground { get; set; }

        /// <summary>Gets or sets the background of an item under the mouse.</summary>
        public Color? MouseHoverColor { get; set; }
    }
}
