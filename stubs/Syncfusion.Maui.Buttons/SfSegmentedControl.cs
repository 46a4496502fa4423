// Stand-in for Syncfusion.Maui.Buttons: a segmented control. It keeps its items, look and the
// selected segment, and says which segment is selected when the selection changes; a tap that the
// host or a test delivers selects the segment under it. Nothing is drawn.
using System.Collections;
using Syncfusion.Maui.Core.Internals;

namespace Syncfusion.Maui.Buttons
{
    /// <summary>
    /// A row of segments, one of which is selected.
    /// </summary>
    public class SfSegmentedControl : View, ITapGestureListener
    {
        /// <summary>Identifies the <see cref="ItemsSource"/> bindable property.</summary>
        public static readonly BindableProperty ItemsSourceProperty =
            BindableProperty.Create(nameof(ItemsSource), typeof(IEnumerable), typeof(SfSegmentedControl), null);

        /// <summary>Identifies the <see cref="SelectedIndex"/> bindable property.</summary>
        public static readonly BindableProperty SelectedIndexProperty =
            BindableProperty.Create(nameof(SelectedIndex), typeof(int), typeof(SfSegmentedControl), -1, BindingMode.TwoWay, propertyChanged: OnSelectedIndexChanged);

        /// <summary>Identifies the <see cref="CornerRadius"/> bindable property.</summary>
        public static readonly BindableProperty CornerRadiusProperty =
            BindableProperty.Create(nameof(CornerRadius), typeof(CornerRadius), typeof(SfSegmentedControl), default(CornerRadius));

        /// <summary>Identifies the <see cref="SegmentWidth"/> bindable property.</summary>
        public static readonly BindableProperty SegmentWidthProperty =
            BindableProperty.Create(nameof(SegmentWidth), typeof(double), typeof(SfSegmentedControl), 0d);

        /// <summary>Identifies the <see cref="SegmentHeight"/> bindable property.</summary>
        public static readonly BindableProperty SegmentHeightProperty =
            BindableProperty.Create(nameof(SegmentHeight), typeof(double), typeof(SfSegmentedControl), 40d);

        /// <summary>Identifies the <see cref="VisibleSegmentsCount"/> bindable property.</summary>
        public static readonly BindableProperty VisibleSegmentsCountProperty =
            BindableProperty.Create(nameof(VisibleSegmentsCount), typeof(int), typeof(SfSegmentedControl), 0);

        /// <summary>Identifies the <see cref="SegmentCornerRadius"/> bindable property.</summary>
        public static readonly BindableProperty SegmentCornerRadiusProperty =
            BindableProperty.Create(nameof(SegmentCornerRadius), typeof(CornerRadius), typeof(SfSegmentedControl), default(CornerRadius));

        /// <summary>Identifies the <see cref="SegmentBackground"/> bindable property.</summary>
        public static readonly BindableProperty SegmentBackgroundProperty =
            BindableProperty.Create(nameof(SegmentBackground), typeof(Brush), typeof(SfSegmentedControl), null);

        /// <summary>Identifies the <see cref="Stroke"/> bindable property.</summary>
        public static readonly BindableProperty StrokeProperty =
            BindableProperty.Create(nameof(Stroke), typeof(Brush), typeof(SfSegmentedControl), null);

        /// <summary>Identifies the <see cref="StrokeThickness"/> bindable property.</summary>
        public static readonly BindableProperty StrokeThicknessProperty =
            BindableProperty.Create(nameof(StrokeThickness), typeof(double), typeof(SfSegmentedControl), 1d);

        /// <summary>Identifies the <see cref="SelectionIndicatorSettings"/> bindable property.</summary>
        public static readonly BindableProperty SelectionIndicatorSettingsProperty =
            BindableProperty.Create(nameof(SelectionIndicatorSettings), typeof(SelectionIndicatorSettings), typeof(SfSegmentedControl), null, defaultValueCreator: bindable => new SelectionIndicatorSettings());

        /// <summary>Identifies the <see cref="TextStyle"/> bindable property.</summary>
        public static readonly BindableProperty TextStyleProperty =
            BindableProperty.Create(nameof(TextStyle), typeof(SegmentTextStyle), typeof(SfSegmentedControl), null);

        /// <summary>
        /// Initializes a new instance of the <see cref="SfSegmentedControl"/> class.
        /// </summary>
        public SfSegmentedControl()
        {
            this.AddGestureListener(this);
        }

        /// <summary>
        /// Occurs when another segment is selected.
        /// </summary>
        public event EventHandler<SelectionChangedEventArgs>? SelectionChanged;

        /// <summary>Gets or sets the segments' items.</summary>
        public IEnumerable ItemsSource
        {
            get => (IEnumerable)this.GetValue(ItemsSourceProperty);
            set => this.SetValue(ItemsSourceProperty, value);
        }

        /// <summary>Gets or sets the index of the selected segment; -1 when none is.</summary>
        public int SelectedIndex
        {
            get => (int)this.GetValue(SelectedIndexProperty);
            set => this.SetValue(SelectedIndexProperty, value);
        }

        /// <summary>Gets or sets the radius of the control's corners.</summary>
        public CornerRadius CornerRadius
        {
            get => (CornerRadius)this.GetValue(CornerRadiusProperty);
            set => this.SetValue(CornerRadiusProperty, value);
        }

        /// <summary>Gets or sets each segment's width; 0 shares the control's width among the visible segments.</summary>
        public double SegmentWidth
        {
            get => (double)this.GetValue(SegmentWidthProperty);
            set => this.SetValue(SegmentWidthProperty, value);
        }

        /// <summary>Gets or sets each segment's height.</summary>
        public double SegmentHeight
        {
            get => (double)this.GetValue(SegmentHeightProperty);
            set => this.SetValue(SegmentHeightProperty, value);
        }

        /// <summary>Gets or sets how many segments show at once; 0 shows them all.</summary>
        public int VisibleSegmentsCount
        {
            get => (int)this.GetValue(VisibleSegmentsCountProperty);
            set => this.SetValue(VisibleSegmentsCountProperty, value);
        }

        /// <summary>Gets or sets the radius of each segment's corners.</summary>
        public CornerRadius SegmentCornerRadius
        {
            get => (CornerRadius)this.GetValue(SegmentCornerRadiusProperty);
            set => this.SetValue(SegmentCornerRadiusProperty, value);
        }

        /// <summary>Gets or sets the segments' background.</summary>
        public Brush SegmentBackground
        {
            get => (Brush)this.GetValue(SegmentBackgroundProperty);
            set => this.SetValue(SegmentBackgroundProperty, value);
        }

        /// <summary>Gets or sets the border's brush.</summary>
        public Brush Stroke
        {
            get => (Brush)this.GetValue(StrokeProperty);
            set => this.SetValue(StrokeProperty, value);
        }

        /// <summary>Gets or sets the border's thickness.</summary>
        public double StrokeThickness
        {
            get => (double)this.GetValue(StrokeThicknessProperty);
            set => this.SetValue(StrokeThicknessProperty, value);
        }

        /// <summary>Gets or sets how the selected segment is marked.</summary>
        public SelectionIndicatorSettings SelectionIndicatorSettings
        {
            get => (SelectionIndicatorSettings)this.GetValue(SelectionIndicatorSettingsProperty);
            set => this.SetValue(SelectionIndicatorSettingsProperty, value);
        }

        /// <summary>Gets or sets the segments' text style.</summary>
        public SegmentTextStyle TextStyle
        {
            get => (SegmentTextStyle)this.GetValue(TextStyleProperty);
            set => this.SetValue(TextStyleProperty, value);
        }

        /// <inheritdoc/>
        protected override Size MeasureOverride(double widthConstraint, double heightConstraint)
        {
            // Like any view it takes its requests; else its visible segments side by side at the
            // segment width, or the width it is given to share among them, at the segment height.
            var count = this.ItemsSource?.Cast<object>().Count() ?? 0;
            var segmentsWidth = this.SegmentWidth * (this.VisibleSegmentsCount > 0 ? Math.Min(this.VisibleSegmentsCount, count) : count);
            var width = this.WidthRequest >= 0 ? this.WidthRequest : segmentsWidth > 0 ? segmentsWidth : widthConstraint - this.Margin.HorizontalThickness;
            var height = this.HeightRequest >= 0 ? this.HeightRequest : this.SegmentHeight;
            return this.DesiredSize = new Size(width + this.Margin.HorizontalThickness, height + this.Margin.VerticalThickness);
        }

        /// <inheritdoc/>
        void ITapGestureListener.OnTap(TapEventArgs e)
        {
            // Segments lie side by side from the left edge, each of the segment width, or of an
            // equal share of the control's width among the visible segments.
            var count = this.ItemsSource?.Cast<object>().Count() ?? 0;
            var visible = this.VisibleSegmentsCount > 0 ? Math.Min(this.VisibleSegmentsCount, count) : count;
            var width = this.SegmentWidth > 0 ? this.SegmentWidth : this.Width / visible;
            var index = width > 0 ? (int)Math.Floor(e.TapPoint.X / width) : -1;
            if (this.IsEnabled && index >= 0 && index < count)
            {
                this.SelectedIndex = index;
            }
        }

        private static void OnSelectedIndexChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var control = (SfSegmentedControl)bindable;
            control.SelectionChanged?.Invoke(control, new SelectionChangedEventArgs((int)newValue));
        }
    }
}
