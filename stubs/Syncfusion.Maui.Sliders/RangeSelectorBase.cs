// Stand-in for Syncfusion.Maui.Sliders: the range selectors, date range sliders over a content view
// (such as a chart) that is one of their children and takes their binding context; the selected
// range is kept as a range slider keeps it. Nothing is drawn.
namespace Syncfusion.Maui.Sliders
{
    /// <summary>
    /// The base of the range selectors: a range slider over a content view.
    /// </summary>
    [ContentProperty(nameof(Content))]
    public abstract class RangeSelectorBase : SfDateTimeRangeSlider
    {
        /// <summary>Identifies the <see cref="Content"/> bindable property.</summary>
        public static readonly BindableProperty ContentProperty =
            BindableProperty.Create(nameof(Content), typeof(View), typeof(RangeSelectorBase), null, propertyChanged: OnChildViewChanged);

        /// <summary>Identifies the <see cref="ActiveRegionFill"/> bindable property.</summary>
        public static readonly BindableProperty ActiveRegionFillProperty =
            BindableProperty.Create(nameof(ActiveRegionFill), typeof(Brush), typeof(RangeSelectorBase), null);

        /// <summary>Identifies the <see cref="InactiveRegionFill"/> bindable property.</summary>
        public static readonly BindableProperty InactiveRegionFillProperty =
            BindableProperty.Create(nameof(InactiveRegionFill), typeof(Brush), typeof(RangeSelectorBase), null);

        /// <summary>Gets or sets the view the range is selected over.</summary>
        public View Content
        {
            get => (View)this.GetValue(ContentProperty);
            set => this.SetValue(ContentProperty, value);
        }

        /// <summary>Gets or sets the fill over the content within the selected range.</summary>
        public Brush ActiveRegionFill
        {
            get => (Brush)this.GetValue(ActiveRegionFillProperty);
            set => this.SetValue(ActiveRegionFillProperty, value);
        }

        /// <summary>Gets or sets the fill over the content outside the selected range.</summary>
        public Brush InactiveRegionFill
        {
            get => (Brush)this.GetValue(InactiveRegionFillProperty);
            set => this.SetValue(InactiveRegionFillProperty, value);
        }
    }
}
