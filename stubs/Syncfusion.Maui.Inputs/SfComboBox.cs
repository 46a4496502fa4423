// Stand-in for Syncfusion.Maui.Inputs: the combo box. It keeps its items, selection and look as set;
// selecting an item shows its text and raises SelectionChanged. Nothing is drawn.
using Syncfusion.Maui.Inputs.DropDownControls;

namespace Syncfusion.Maui.Inputs
{
    /// <summary>
    /// A drop-down list whose selected item shows in its entry.
    /// </summary>
    public class SfComboBox : DropDownListBase
    {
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

        /// <summary>Gets or sets the background of the selected item in the list.</summary>
        public Color? SelectedDropDownItemBackground { get; set; }

        /// <summary>Gets or sets the background of an item under the mouse.</summary>
        public Color? MouseHoverColor { get; set; }
    }
}
