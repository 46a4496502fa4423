using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;

namespace Syncfusion.Maui.TreeMap
{
    /// <summary>
    /// Defines the customization of appearance for the tree map items.
    /// </summary>
    public class TreeMapLeafItemSettings : BindableObject
    {
        #region Dependency Property Registration.

        /// <summary>
        /// Identifies the <see cref="Stroke"/> dependency property.
        /// </summary>
        public static readonly BindableProperty StrokeProperty =
            BindableProperty.Create(nameof(Stroke), typeof(Brush), typeof(TreeMapLeafItemSettings), null, BindingMode.TwoWay, null, null, null, null, (bindable) => { return Brush.Transparent; });

        /// <summary>
        /// Identifies the <see cref="StrokeWidth"/> dependency property.
        /// </summary>
        public static readonly BindableProperty StrokeWidthProperty =
            BindableProperty.Create(nameof(StrokeWidth), typeof(double), typeof(TreeMapLeafItemSettings), null, BindingMode.TwoWay, null, null, null, null, (bindable) => { return 1d; });

        /// <summary>
        /// Identifies the <see cref="Spacing"/> dependency property.
        /// </summary>
        public static readonly BindableProperty SpacingProperty =
            BindableProperty.Create(nameof(Spacing), typeof(double), typeof(TreeMapLeafItemSettings), null, BindingMode.TwoWay, null, null, null, null, (bindable) => { return 1d; });


        /// <summary>
        /// Identifies the <see cref="LabelPath"/> dependency property.
        /// </summary>
        public static readonly BindableProperty LabelPathProperty =
            BindableProperty.Create(nameof(LabelPath), typeof(string), typeof(TreeMapLeafItemSettings), null, BindingMode.TwoWay, null, null, null, null, (bindable) => { return string.Empty; });

        /// <summary>
        /// Identifies the <see cref="TextStyle"/> dependency property.
        /// </summary>
        public static readonly BindableProperty TextStyleProperty =
           BindableProperty.Create(nameof(TextStyle), typeof(TreeMapTextStyle), typeof(TreeMapLeafItemSettings), null, BindingMode.TwoWay, null, null, null, null, (bindable) => { return new TreeMapTextStyle() { TextColor = Colors.Transparent, FontSize = 12 }; });

        /// <summary>
        /// Identifies the <see cref="TextFormatOption"/> dependency property.
        /// </summary>
        public static readonly BindableProperty TextFormatOptionProperty =
            BindableProperty.Create(nameof(TextFormatOption), typeof(TextFormatOption), typeof(TreeMapLeafItemSettings), null, BindingMode.TwoWay, null, null, null, null, (bindable) => { return TextFormatOption.Trim; });

        #endregion

        #region Public Property

        /// <summary>
        /// Gets or sets the color of the outer border for tree map items.
        /// </summary>
        public Brush Stroke
        {
            get { return (Brush)GetValue(StrokeProperty); }
            set { SetValue(StrokeProperty, value); }
        }

        /// <summary>
        /// Gets or sets the width of the outer border for tree map items.
        /// </summary>
        public double StrokeWidth
        {
            get { return (double)GetValue(StrokeWidthProperty); }
            set { SetValue(StrokeWidthProperty, value); }
        }

        /// <summary>
        /// Gets or sets the inner spacing for tree map items.
        /// </summary>
        public double Spacing
        {
            get { return (double)GetValue(SpacingProperty); }
            set
            {
                SetValue(SpacingProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the path binding of the data item which is to be displayed corresponding tree map item.
        /// </summary>
        public string LabelPath
        {
            get { return (string)GetValue(LabelPathProperty); }
            set { SetValue(LabelPathProperty, value); }
        }

        /// <summary>
        /// Gets or sets the text style of the treeMap labels.
        /// </summary>
        public TreeMapTextStyle TextStyle
        {
            get { return (TreeMapTextStyle)GetValue(TextStyleProperty); }
            set
            {
                SetValue(TextStyleProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the format option to display the labels when there is not enough space to draw the entire label text in a tree map item.
        /// The default value is <see cref="TextFormatOption.Trim"/>.
        /// </summary>
        public TextFormatOption TextFormatOption
        {
            get { return (TextFormatOption)GetValue(TextFormatOptionProperty); }

            set { SetValue(TextFormatOptionProperty, value); }
        }

        #endregion

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();
            // Passes the binding context to the text style by hand, because this class is a
            // BindableObject and not an Element, so the style has no parent to inherit it from.
            // This assumes TextStyle is never set to null.
            this.TextStyle.BindingContext = this.BindingContext;
        }
    }
}
