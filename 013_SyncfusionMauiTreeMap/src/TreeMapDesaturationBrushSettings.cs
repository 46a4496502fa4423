using System;
using Microsoft.Maui.Controls;

namespace Syncfusion.Maui.TreeMap
{
    /// <summary>
    /// Represents the color scale property of the treemap.
    /// </summary>
    public class TreeMapDesaturationBrushSettings : TreeMapBrushSettings
    {
        #region Property

        /// <summary>
        /// Using DependencyProperty as the backing store for Brush.
        /// This enables animation, styling, binding, etc.
        /// </summary>
        public static readonly BindableProperty BrushProperty =
            BindableProperty.Create(nameof(Brush), typeof(Brush), typeof(TreeMapDesaturationBrushSettings), null, BindingMode.TwoWay, null, null, null, null, bindable => Brush.Red);

        /// <summary>
        /// Gets or sets the end range of the color for the individual items present in treemap.
        /// </summary>
        public Brush Brush
        {
            // The default is a red brush, created by the value creator for each settings instance.
            get { return (Brush)GetValue(BrushProperty); }
            set { SetValue(BrushProperty, value); }
        }

        /// <summary>
        /// Using DependencyProperty as the backing store for From.
        /// This enables animation, styling, binding, etc.
        /// </summary>
        public static readonly BindableProperty FromProperty =
            BindableProperty.Create(nameof(From), typeof(double), typeof(TreeMapDesaturationBrushSettings), null, BindingMode.TwoWay, null, null, null, null, bindable => Convert.ToDouble(1));

        /// <summary>
        /// Gets or sets the minimum opacity value for the brush.
        /// </summary>
        public double From
        {
            // The default from the value creator is 1, while To defaults to 0.1, so From is larger
            // than To unless overridden.
            get { return (double)GetValue(FromProperty); }
            set { SetValue(FromProperty, value); }
        }

        /// <summary>
        /// Using DependencyProperty as the backing store for To.
        /// This enables animation, styling, binding, etc.
        /// </summary>
        public static readonly BindableProperty ToProperty =
            BindableProperty.Create(nameof(To), typeof(double), typeof(TreeMapDesaturationBrushSettings), null, BindingMode.TwoWay, null, null, null, null, bindable => Convert.ToDouble(0.1));

        /// <summary>
        /// Gets or sets the maximum opacity value for the brush.
        /// </summary>
        public double To
        {
            get { return (double)GetValue(ToProperty); }
            set { SetValue(ToProperty, value); }
        }

        #endregion Property
    }
}
