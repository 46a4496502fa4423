namespace Syncfusion.Maui.Scheduler
{
    /// <summary>
    /// How a selected cell is marked: a fill, a frame, or a template view.
    /// </summary>
    public class SchedulerCellSelectionView : Element
    {
        /// <summary>Identifies the <see cref="Background"/> bindable property.</summary>
        public static readonly BindableProperty BackgroundProperty =
            BindableProperty.Create(nameof(Background), typeof(Brush), typeof(SchedulerCellSelectionView), null);

        /// <summary>Identifies the <see cref="Stroke"/> bindable property.</summary>
        public static readonly BindableProperty StrokeProperty =
            BindableProperty.Create(nameof(Stroke), typeof(Brush), typeof(SchedulerCellSelectionView), null, defaultValueCreator: bindable => new SolidColorBrush(Color.FromArgb("#6750A4")));

        /// <summary>Identifies the <see cref="StrokeWidth"/> bindable property.</summary>
        public static readonly BindableProperty StrokeWidthProperty =
            BindableProperty.Create(nameof(StrokeWidth), typeof(double), typeof(SchedulerCellSelectionView), 2d);

        /// <summary>Identifies the <see cref="CornerRadius"/> bindable property.</summary>
        public static readonly BindableProperty CornerRadiusProperty =
            BindableProperty.Create(nameof(CornerRadius), typeof(CornerRadius), typeof(SchedulerCellSelectionView), new CornerRadius(2));

        /// <summary>Identifies the <see cref="Template"/> bindable property.</summary>
        public static readonly BindableProperty TemplateProperty =
            BindableProperty.Create(nameof(Template), typeof(DataTemplate), typeof(SchedulerCellSelectionView), null);

        /// <summary>Gets or sets the fill of the selected cell.</summary>
        public Brush? Background
        {
            get => (Brush?)this.GetValue(BackgroundProperty);
            set => this.SetValue(BackgroundProperty, value);
        }

        /// <summary>Gets or sets the frame of the selected cell.</summary>
        public Brush? Stroke
        {
            get => (Brush?)this.GetValue(StrokeProperty);
            set => this.SetValue(StrokeProperty, value);
        }

        /// <summary>Gets or sets the width of the frame.</summary>
        public double StrokeWidth
        {
            get => (double)this.GetValue(StrokeWidthProperty);
            set => this.SetValue(StrokeWidthProperty, value);
        }

        /// <summary>Gets or sets the corner radius of the frame and fill.</summary>
        public CornerRadius CornerRadius
        {
            get => (CornerRadius)this.GetValue(CornerRadiusProperty);
            set => this.SetValue(CornerRadiusProperty, value);
        }

        /// <summary>Gets or sets a template that replaces the fill and frame.</summary>
        public DataTemplate? Template
        {
            get => (DataTemplate?)this.GetValue(TemplateProperty);
            set => this.SetValue(TemplateProperty, value);
        }
    }

    /// <summary>
    /// The header above the views, that shows the visible date range.
    /// </summary>
    public class SchedulerHeaderView : Element
    {
        /// <summary>Identifies the <see cref="Height"/> bindable property.</summary>
        public static readonly BindableProperty HeightProperty =
            BindableProperty.Create(nameof(Height), typeof(double), typeof(SchedulerHeaderView), 50d);

        /// <summary>Gets or sets the header's height.</summary>
        public double Height
        {
            get => (double)this.GetValue(HeightProperty);
            set => this.SetValue(HeightProperty, value);
        }
    }

    /// <summary>
    /// How dragging appointments behaves.
    /// </summary>
    public class SchedulerDragDropSettings : Element
    {
        /// <summary>Identifies the <see cref="AllowNavigation"/> bindable property.</summary>
        public static readonly BindableProperty AllowNavigationProperty =
            BindableProperty.Create(nameof(AllowNavigation), typeof(bool), typeof(SchedulerDragDropSettings), true);

        /// <summary>Gets or sets a value indicating whether dragging an appointment to an edge of the view moves the view on.</summary>
        public bool AllowNavigation
        {
            get => (bool)this.GetValue(AllowNavigationProperty);
            set => this.SetValue(AllowNavigationProperty, value);
        }
    }

    /// <summary>
    /// A span of time that may be closed to interaction. No view sets regions yet, so the lists
    /// the layouts hand on are empty.
    /// </summary>
    internal class SchedulerTimeRegion
    {
        internal DateTime StartTime { get; set; }

        internal DateTime EndTime { get; set; }

        internal bool EnablePointerInteraction { get; set; } = true;

        internal IList<object>? ResourceIds { get; set; }
    }
}
