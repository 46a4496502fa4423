using Microsoft.Maui.Controls;
using Syncfusion.Maui.Themes;

namespace Syncfusion.Maui.TreeMap
{
    /// <summary>
    /// Represents the appearance of the tooltip of the <see cref="SfTreeMap"/>.
    /// </summary>
    public class TreeMapToolTipSettings : Element, IThemeElement
    {
        /// <summary>
        /// Identifies the <see cref="Background"/> dependency property.
        /// </summary>
        public static readonly BindableProperty BackgroundProperty =
            BindableProperty.Create(nameof(Background), typeof(Brush), typeof(TreeMapToolTipSettings), null, BindingMode.TwoWay, null, null, null, null, (bindable) => { return Brush.Black; });

        /// <summary>
        /// Identifies the <see cref="Stroke"/> dependency property.
        /// </summary>
        public static readonly BindableProperty StrokeProperty =
            BindableProperty.Create(nameof(Stroke), typeof(Brush), typeof(TreeMapToolTipSettings), null, BindingMode.TwoWay, null, null, null, null, (bindable) => { return Brush.Black; });

        /// <summary>
        /// Identifies the <see cref="TextStyle"/> dependency property.
        /// </summary>
        public static readonly BindableProperty TextStyleProperty =
            BindableProperty.Create(nameof(TextStyle), typeof(TreeMapTextStyle), typeof(TreeMapToolTipSettings), null, BindingMode.TwoWay, null, null, null, null, (bindable) => { return new TreeMapTextStyle { TextColor = Microsoft.Maui.Graphics.Colors.White, FontSize = 14 }; });

        /// <summary>
        /// Initializes a new instance of the <see cref="TreeMapToolTipSettings"/> class.
        /// </summary>
        public TreeMapToolTipSettings()
        {
            ThemeElement.InitializeThemeResources(this, "SfTreeMapTheme");
        }

        /// <summary>
        /// Gets or sets the background of the tooltip.
        /// </summary>
        public Brush Background
        {
            get { return (Brush)GetValue(BackgroundProperty); }
            set { SetValue(BackgroundProperty, value); }
        }

        /// <summary>
        /// Gets or sets the border color of the tooltip.
        /// </summary>
        public Brush Stroke
        {
            get { return (Brush)GetValue(StrokeProperty); }
            set { SetValue(StrokeProperty, value); }
        }

        /// <summary>
        /// Gets or sets the text style of the tooltip.
        /// </summary>
        public TreeMapTextStyle TextStyle
        {
            get { return (TreeMapTextStyle)GetValue(TextStyleProperty); }
            set { SetValue(TextStyleProperty, value); }
        }

        /// <inheritdoc/>
        void IThemeElement.OnControlThemeChanged(string oldTheme, string newTheme)
        {
        }

        /// <inheritdoc/>
        void IThemeElement.OnCommonThemeChanged(string oldTheme, string newTheme)
        {
        }
    }
}
