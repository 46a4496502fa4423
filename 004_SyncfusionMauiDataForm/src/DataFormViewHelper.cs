using Syncfusion.Maui.Graphics.Internals;

namespace Syncfusion.Maui.DataForm
{
    /// <summary>
    /// Sizes of the parts of an item's view in the default layout.
    /// </summary>
    internal static class DataFormViewHelper
    {
        #region Fields

        // Beside its label, an editor takes this share of the item's width.
        private const double EditorWidthShare = 0.6;

        private const double LabelFontSize = 14;

        private const double ValidationLabelFontSize = 12;

        private static readonly Thickness ItemPadding = new Thickness(10, 5);

        #endregion

        #region Internal Methods

        /// <summary>
        /// Gets the editor's width: the whole item's width with the label on top or no label,
        /// otherwise its share beside the label.
        /// </summary>
        internal static double GetActualEditorWidth(DataFormItem item, double width, DataFormLabelPosition layout)
        {
            return layout == DataFormLabelPosition.Top || !item.ShowLabel ? width : width * EditorWidthShare;
        }

        /// <summary>
        /// Gets the padding around an item's editor.
        /// </summary>
        internal static Thickness GetItemPadding(DataFormItem item)
        {
            return ItemPadding;
        }

        /// <summary>
        /// Gets the height of the item's label wrapped in the given width.
        /// </summary>
        internal static double GetLabelHeight(DataFormItem item, double width)
        {
            return GetWrappedHeight(item.LabelText, LabelFontSize, width);
        }

        /// <summary>
        /// Gets the height of the validation message shown below the editor, wrapped in the
        /// editor's width, or in the item's width when the editor has none.
        /// </summary>
        internal static double GetValidationLabelHeight(DataFormItem item, double width, double editorWidth)
        {
            string message = item.IsValid ? item.ValidMessage : item.ErrorMessage;
            return GetWrappedHeight(message, ValidationLabelFontSize, editorWidth > 0 ? editorWidth : width);
        }

        #endregion

        #region Private Methods

        private static double GetWrappedHeight(string? text, double fontSize, double width)
        {
            Size size = (text ?? string.Empty).Measure(fontSize);
            if (width <= 0 || size.Width <= width)
            {
                return size.Height;
            }

            // A text wider than the room runs on over as many lines as it needs.
            return Math.Ceiling(size.Width / width) * size.Height;
        }

        #endregion
    }
}
