// Stand-in for Syncfusion.Maui.Buttons: a segmented control. It keeps its items, look and the
// selected segment, says which segment is selected when the selection changes, and a tap that the
// host or a test delivers selects the segment under it. Nothing is drawn.
using System.Collections;
using Syncfusion.Maui.Core.Internals;

namespace Syncfusion.Maui.Buttons
{
    /// <summary>
    /// Where the selection indicator of a segment is drawn.
    /// </summary>
    public enum SelectionIndicatorPlacement
    {
        /// <summary>The indicator fills the segment.</summary>
        Fill,

        /// <summary>The indicator borders the segment.</summary>
        Border,

        /// <summary>The indicator runs along the segment's top.</summary>
        TopBorder,

        /// <summary>The indicator runs along the segment's bottom.</summary>
        BottomBorder,
    }

    /// <summary>
    /// A segment of a segmented control.
    /// </summary>
    public class SfSegmentItem : BindableObject
    {
        /// <summary>Identifies the <see cref="Text"/> bindable property.</summary>
        public static readonly BindableProperty TextProperty = BindableProperty.Create(nameof(Text), typeof(string), typeof(SfSegmentItem), string.Empty);

        /// <summary>Identifies the <see cref="Background"/> bindable property.</summary>
        public static readonly BindableProperty BackgroundProperty = BindableProperty.Create(nameof(Background), typeof(Brush), typeof(SfSegmentItem), null);

        /// <summary>Gets or sets the segment's text.</summary>
        public string Text
        {
            get => (string)this.GetValue(TextProperty);
            set => this.SetValue(TextProperty, value);
        }

        /// <summary>Gets or sets the segment's background.</summary>
        public Brush? Background
        {
            get => (Brush?)this.GetValue(BackgroundProperty);
            set => this.SetValue(BackgroundProperty, value);
        }
    }

    /// <summary>
    /// The look of the selected segment's indicator.
    /// </summary>
    public class SelectionIndicatorSettings : BindableObject
    {
        /// <summary>Identifies the <see cref="SelectionIndicatorPlacement"/> bindable property.</summary>
        public static readonly BindableProperty SelectionIndicatorPlacementProperty = BindableProperty.Create(nameof(SelectionIndicatorPlacement), typeof(SelectionIndicatorPlacement), typeof(SelectionIndicatorSettings), SelectionIndicatorPlacement.Fill);

        /// <summary>Identifies the <see cref="Background"/> bindable property.</summary>
        public static readonly BindableProperty BackgroundProperty = BindableProperty.Create(nameof(Background), typeof(Brush), typeof(SelectionIndicatorSettings), null);

        /// <summary>Gets or sets where the indicator is drawn.</summary>
        public SelectionIndicatorPlacement SelectionIndicatorPlacement
        {
            get => (SelectionIndicatorPlacement)this.GetValue(SelectionIndicatorPlacementProperty);
            set => this.SetValue(SelectionIndicatorPlacementProperty, value);
        }

        /// <summary>Gets or sets the indicator's brush.</summary>
        public Brush? Background
        {
            get => (Brush?)this.GetValue(BackgroundProperty);
            set => this.SetValue(BackgroundProperty, value);
        }
    }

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
        public static readonly BindableProperty SegmentWidthProperty = BindableProperty.Create(nameof(SegmentWidth), typeof(double), typeof(SfSegmentedControl), 100d);

        /// <summary>Identifies the <see cref="SegmentHeight"/> bindable property.</summary>
        public static readonly BindableProperty SegmentHeightProperty = BindableProperty.Create(nameof(SegmentHeight), typeof(double), typeof(SfSegmentedControl), 40d);

        /// <summary>Identifies the <see cref="Stroke"/> bindable property.</summary>
        public static readonly BindableProperty StrokeProperty = BindableProperty.Create(nameof(Stroke), typeof(Brush), typeof(SfSegmentedControl), null);

        /// <summary>Identifies the <see cref="StrokeThickness"/> bindable property.</summary>
        public static readonly BindableProperty StrokeThicknessProperty = BindableProperty.Create(nameof(StrokeThickness), typeof(double), typeof(SfSegmentedControl), 1d);

        /// <summary>Identifies the <see cref="SegmentCornerRadius"/> bindable property.</summary>
        public static readonly BindableProperty SegmentCornerRadiusProperty = BindableProperty.Create(nameof(SegmentCornerRadius), typeof(CornerRadius), typeof(SfSegmentedControl), default(CornerRadius));

        /// <summary>Identifies the <see cref="SelectionIndicatorSettings"/> bindable property.</summary>
        public static readonly BindableProperty SelectionIndicatorSettingsProperty = BindableProperty.Create(nameof(SelectionIndicatorSettings), typeof(SelectionIndicatorSettings), typeof(SfSegmentedControl), null, defaultValueCreator: bindable => new SelectionIndicatorSettings());

        /// <summary>
        /// Occurs when another segment is selected.
        /// </summary>
        public event EventHandler<SelectionChangedEventArgs>? SelectionChanged;

        /// <summary>
        /// Initializes a new instance of the <see cref="SfSegmentedControl"/> class.
        /// </summary>
        public SfSegmentedControl()
        {
            this.AddGestureListener(this);
        }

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

        /// <summary>Gets or sets the width of a segment.</summary>
        public double SegmentWidth
        {
            get => (double)this.GetValue(SegmentWidthProperty);
            set => this.SetValue(SegmentWidthProperty, value);
        }

        /// <summary>Gets or sets the height of a segment.</summary>
        public double SegmentHeight
        {
            get => (double)this.GetValue(SegmentHeightProperty);
            set => this.SetValue(SegmentHeightProperty, value);
        }

        /// <summary>Gets or sets the border's brush.</summary>
        public Brush? Stroke
        {
            get => (Brush?)this.GetValue(StrokeProperty);
            set => this.SetValue(StrokeProperty, value);
        }

        /// <summary>Gets or sets the border's thickness.</summary>
        public double StrokeThickness
        {
            get => (double)this.GetValue(StrokeThicknessProperty);
            set => this.SetValue(StrokeThicknessProperty, value);
        }

        /// <summary>Gets or sets a segment's corner radius.</summary>
        public CornerRadius SegmentCornerRadius
        {
            get => (CornerRadius)this.GetValue(SegmentCornerRadiusProperty);
            set => this.SetValue(SegmentCornerRadiusProperty, value);
        }

        /// <summary>Gets or sets the look of the selected segment's indicator.</summary>
        public SelectionIndicatorSettings SelectionIndicatorSettings
        {
            get => (SelectionIndicatorSettings)this.GetValue(SelectionIndicatorSettingsProperty);
            set => this.SetValue(SelectionIndicatorSettingsProperty, value);
        }

        /// <summary>
        /// Selects the segment under the tap: segments lie side by side, each a segment width wide.
        /// </summary>
        /// <param name="e">The tap.</param>
        void ITapGestureListener.OnTap(TapEventArgs e)
        {
            var index = (int)(e.TapPoint.X / this.SegmentWidth);
            if (index >= 0 && index < (this.ItemsSource?.Cast<object>().Count() ?? 0))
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
