using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using Syncfusion.Maui.Graphics.Internals;

namespace Syncfusion.Maui.Maps
{
    public sealed partial class MapLabelStyle
    {
        /// <summary>
        /// Identifies the <see cref="TextColor" />  bindable property.
        /// </summary>
        /// <value>
        /// The default value of <see cref="TextColor" />  property is null.
        /// </value>
        public static readonly BindableProperty TextColorProperty =
            BindableProperty.Create(
                nameof(TextColor),
                typeof(Color),
                typeof(MapLabelStyle),
                null,
                BindingMode.TwoWay);

        /// <summary>
        /// Identify the <see cref="FontSize"/> dependency property.
        /// </summary>
        public static readonly BindableProperty FontSizeProperty = FontElement.FontSizeProperty;

        /// <summary>
        /// Identify the <see cref="FontFamily"/> dependency property.
        /// </summary>
        public static readonly BindableProperty FontFamilyProperty = FontElement.FontFamilyProperty;

        /// <summary>
        /// Identify the <see cref="FontAttributes"/> dependency property.
        /// </summary>
        public static readonly BindableProperty FontAttributesProperty = FontElement.FontAttributesProperty;

        /// <summary>
        /// Identify the <see cref="FontAutoScalingEnabled"/> dependency property.
        /// </summary>
        public static readonly BindableProperty FontAutoScalingEnabledProperty = FontElement.FontAutoScalingEnabledProperty;
    }
}
