// Stand-in for Syncfusion.Maui.Sliders: what every slider shares. Its thumbs' values are kept
// within the range and on the step (a value asked for out of range is kept, and shows as soon as
// the range allows it); a drag that the host or a test delivers moves a thumb, or both thumbs of
// a range, as the drag behaviour says (a deferred drag changes the values when it pauses or ends);
// a tap selects an interval where interval selection is on; labels are created, with LabelCreated
// for each, when the slider is placed and whenever its scale changes. Nothing is drawn.
using System.Runtime.CompilerServices;
using Syncfusion.Maui.Core.Internals;
using PointerEventArgs = Syncfusion.Maui.Core.Internals.PointerEventArgs;

namespace Syncfusion.Maui.Sliders
{
    /// <summary>
    /// The base of the sliders: a track with one thumb, or two for a range, over a scale.
    /// </summary>
    public abstract class SliderBase : View, ITouchListener
    {
        /// <summary>Identifies the <see cref="Orientation"/> bindable property.</summary>
        public static readonly BindableProperty OrientationProperty =
            BindableProperty.Create(nameof(Orientation), typeof(SliderOrientation), typeof(SliderBase), SliderOrientation.Horizontal);

        /// <summary>Identifies the <see cref="IsInversed"/> bindable property.</summary>
        public static readonly BindableProperty IsInversedProperty =
            BindableProperty.Create(nameof(IsInversed), typeof(bool), typeof(SliderBase), false);

        /// <summary>Identifies the <see cref="Interval"/> bindable property.</summary>
        public static readonly BindableProperty IntervalProperty =
            BindableProperty.Create(nameof(Interval), typeof(double), typeof(SliderBase), 0d);

        /// <summary>Identifies the <see cref="MinorTicksPerInterval"/> bindable property.</summary>
        public static readonly BindableProperty MinorTicksPerIntervalProperty =
            BindableProperty.Create(nameof(MinorTicksPerInterval), typeof(int), typeof(SliderBase), 0);

        /// <summary>Identifies the <see cref="ShowTicks"/> bindable property.</summary>
        public static readonly BindableProperty ShowTicksProperty =
            BindableProperty.Create(nameof(ShowTicks), typeof(bool), typeof(SliderBase), false);

        /// <summary>Identifies the <see cref="ShowLabels"/> bindable property.</summary>
        public static readonly BindableProperty ShowLabelsProperty =
            BindableProperty.Create(nameof(ShowLabels), typeof(bool), typeof(SliderBase), false);

        /// <summary>Identifies the <see cref="ShowDividers"/> bindable property.</summary>
        public static readonly BindableProperty ShowDividersProperty =
            BindableProperty.Create(nameof(ShowDividers), typeof(bool), typeof(SliderBase), false);

        /// <summary>Identifies the <see cref="LabelsPlacement"/> bindable property.</summary>
        public static readonly BindableProperty LabelsPlacementProperty =
            BindableProperty.Create(nameof(LabelsPlacement), typeof(SliderLabelsPlacement), typeof(SliderBase), SliderLabelsPlacement.OnTicks);

        /// <summary>Identifies the <see cref="EdgeLabelsPlacement"/> bindable property.</summary>
        public static readonly BindableProperty EdgeLabelsPlacementProperty =
            BindableProperty.Create(nameof(EdgeLabelsPlacement), typeof(SliderEdgeLabelsPlacement), typeof(SliderBase), SliderEdgeLabelsPlacement.Default);

        /// <summary>Identifies the <see cref="DragBehavior"/> bindable property.</summary>
        public static readonly BindableProperty DragBehaviorProperty =
            BindableProperty.Create(nameof(DragBehavior), typeof(SliderDragBehavior), typeof(SliderBase), SliderDragBehavior.OnThumb);

        /// <summary>Identifies the <see cref="EnableIntervalSelection"/> bindable property.</summary>
        public static readonly BindableProperty EnableIntervalSelectionProperty =
            BindableProperty.Create(nameof(EnableIntervalSelection), typeof(bool), typeof(SliderBase), false);

        /// <summary>Identifies the <see cref="EnableDeferredUpdate"/> bindable property.</summary>
        public static readonly BindableProperty EnableDeferredUpdateProperty =
            BindableProperty.Create(nameof(EnableDeferredUpdate), typeof(bool), typeof(SliderBase), false);

        /// <summary>Identifies the <see cref="DeferredUpdateDelay"/> bindable property.</summary>
        public static readonly BindableProperty DeferredUpdateDelayProperty =
            BindableProperty.Create(nameof(DeferredUpdateDelay), typeof(int), typeof(SliderBase), 500);

        /// <summary>Identifies the <see cref="Tooltip"/> bindable property.</summary>
        public static readonly BindableProperty TooltipProperty =
            BindableProperty.Create(nameof(Tooltip), typeof(SliderTooltip), typeof(SliderBase), null, propertyChanged: OnStyleChanged);

        /// <summary>Identifies the <see cref="TrackStyle"/> bindable property.</summary>
        public static readonly BindableProperty TrackStyleProperty =
            BindableProperty.Create(nameof(TrackStyle), typeof(SliderTrackStyle), typeof(SliderBase), null, propertyChanged: OnStyleChanged);

        /// <summary>Identifies the <see cref="ThumbStyle"/> bindable property.</summary>
        public static readonly BindableProperty ThumbStyleProperty =
            BindableProperty.Create(nameof(ThumbStyle), typeof(SliderThumbStyle), typeof(SliderBase), null, propertyChanged: OnStyleChanged);

        /// <summary>Identifies the <see cref="ThumbOverlayStyle"/> bindable property.</summary>
        public static readonly BindableProperty ThumbOverlayStyleProperty =
            BindableProperty.Create(nameof(ThumbOverlayStyle), typeof(SliderThumbOverlayStyle), typeof(SliderBase), null, propertyChanged: OnStyleChanged);

        /// <summary>Identifies the <see cref="DividerStyle"/> bindable property.</summary>
        public static readonly BindableProperty DividerStyleProperty =
            BindableProperty.Create(nameof(DividerStyle), typeof(SliderDividerStyle), typeof(SliderBase), null, propertyChanged: OnStyleChanged);

        /// <summary>Identifies the <see cref="LabelStyle"/> bindable property.</summary>
        public static readonly BindableProperty LabelStyleProperty =
            BindableProperty.Create(nameof(LabelStyle), typeof(SliderLabelStyle), typeof(SliderBase), null, propertyChanged: OnStyleChanged);

        // A thumb's index while it is dragged, or one of these.
        private const int NoThumb = -1;
        private const int BothThumbs = 2;

        // Changes to these give other labels, or another range or step for the thumbs.
        private static readonly HashSet<string> LabelProperties = new() { "Minimum", "Maximum", "Interval", "IntervalType", "NumberFormat", "DateFormat", "ShowLabels", "LabelsPlacement", "EdgeLabelsPlacement" };
        private static readonly HashSet<string> ScaleProperties = new() { "Minimum", "Maximum", "StepSize", "StepDuration" };

        private readonly Dictionary<BindableProperty, object> requested = new();
        private readonly Dictionary<BindableProperty, object> deferred = new();
        private bool recoercing;
        private int dragged = NoThumb;
        private double pressedAt;
        private double[] pressedThumbs = Array.Empty<double>();
        private bool moved;
        private int deferredDrags;

        /// <summary>
        /// Initializes a new instance of the <see cref="SliderBase"/> class.
        /// </summary>
        protected SliderBase()
        {
            this.AddTouchListener(this);
        }

        /// <summary>
        /// Occurs for each label as it is created; a handler may change its text.
        /// </summary>
        public event EventHandler<SliderLabelCreatedEventArgs>? LabelCreated;

        /// <summary>Gets or sets the direction of the track.</summary>
        public SliderOrientation Orientation
        {
            get => (SliderOrientation)this.GetValue(OrientationProperty);
            set => this.SetValue(OrientationProperty, value);
        }

        /// <summary>Gets or sets a value indicating whether the maximum is at the start of the track.</summary>
        public bool IsInversed
        {
            get => (bool)this.GetValue(IsInversedProperty);
            set => this.SetValue(IsInversedProperty, value);
        }

        /// <summary>Gets or sets the interval between ticks and labels; 0 gives the two ends only.</summary>
        public double Interval
        {
            get => (double)this.GetValue(IntervalProperty);
            set => this.SetValue(IntervalProperty, value);
        }

        /// <summary>Gets or sets the number of small ticks within an interval.</summary>
        public int MinorTicksPerInterval
        {
            get => (int)this.GetValue(MinorTicksPerIntervalProperty);
            set => this.SetValue(MinorTicksPerIntervalProperty, value);
        }

        /// <summary>Gets or sets a value indicating whether ticks show at each interval.</summary>
        public bool ShowTicks
        {
            get => (bool)this.GetValue(ShowTicksProperty);
            set => this.SetValue(ShowTicksProperty, value);
        }

        /// <summary>Gets or sets a value indicating whether labels show at each interval.</summary>
        public bool ShowLabels
        {
            get => (bool)this.GetValue(ShowLabelsProperty);
            set => this.SetValue(ShowLabelsProperty, value);
        }

        /// <summary>Gets or sets a value indicating whether dots show on the track at each interval.</summary>
        public bool ShowDividers
        {
            get => (bool)this.GetValue(ShowDividersProperty);
            set => this.SetValue(ShowDividersProperty, value);
        }

        /// <summary>Gets or sets where the labels stand.</summary>
        public SliderLabelsPlacement LabelsPlacement
        {
            get => (SliderLabelsPlacement)this.GetValue(LabelsPlacementProperty);
            set => this.SetValue(LabelsPlacementProperty, value);
        }

        /// <summary>Gets or sets where the first and last labels stand.</summary>
        public SliderEdgeLabelsPlacement EdgeLabelsPlacement
        {
            get => (SliderEdgeLabelsPlacement)this.GetValue(EdgeLabelsPlacementProperty);
            set => this.SetValue(EdgeLabelsPlacementProperty, value);
        }

        /// <summary>Gets or sets what a drag on a range moves.</summary>
        public SliderDragBehavior DragBehavior
        {
            get => (SliderDragBehavior)this.GetValue(DragBehaviorProperty);
            set => this.SetValue(DragBehaviorProperty, value);
        }

        /// <summary>Gets or sets a value indicating whether a tap on a range's track selects the interval tapped.</summary>
        public bool EnableIntervalSelection
        {
            get => (bool)this.GetValue(EnableIntervalSelectionProperty);
            set => this.SetValue(EnableIntervalSelectionProperty, value);
        }

        /// <summary>Gets or sets a value indicating whether a drag changes the values only when it pauses or ends.</summary>
        public bool EnableDeferredUpdate
        {
            get => (bool)this.GetValue(EnableDeferredUpdateProperty);
            set => this.SetValue(EnableDeferredUpdateProperty, value);
        }

        /// <summary>Gets or sets the pause, in milliseconds, after which a deferred drag changes the values.</summary>
        public int DeferredUpdateDelay
        {
            get => (int)this.GetValue(DeferredUpdateDelayProperty);
            set => this.SetValue(DeferredUpdateDelayProperty, value);
        }

        /// <summary>Gets or sets the tooltip that shows a thumb's value.</summary>
        public SliderTooltip Tooltip
        {
            get => (SliderTooltip)this.GetValue(TooltipProperty);
            set => this.SetValue(TooltipProperty, value);
        }

        /// <summary>Gets or sets the track's colours.</summary>
        public SliderTrackStyle TrackStyle
        {
            get => (SliderTrackStyle)this.GetValue(TrackStyleProperty);
            set => this.SetValue(TrackStyleProperty, value);
        }

        /// <summary>Gets or sets the thumbs' look.</summary>
        public SliderThumbStyle ThumbStyle
        {
            get => (SliderThumbStyle)this.GetValue(ThumbStyleProperty);
            set => this.SetValue(ThumbStyleProperty, value);
        }

        /// <summary>Gets or sets the look of the ring around a dragged thumb.</summary>
        public SliderThumbOverlayStyle ThumbOverlayStyle
        {
            get => (SliderThumbOverlayStyle)this.GetValue(ThumbOverlayStyleProperty);
            set => this.SetValue(ThumbOverlayStyleProperty, value);
        }

        /// <summary>Gets or sets the dividers' look.</summary>
        public SliderDividerStyle DividerStyle
        {
            get => (SliderDividerStyle)this.GetValue(DividerStyleProperty);
            set => this.SetValue(DividerStyleProperty, value);
        }

        /// <summary>Gets or sets the labels' look.</summary>
        public SliderLabelStyle LabelStyle
        {
            get => (SliderLabelStyle)this.GetValue(LabelStyleProperty);
            set => this.SetValue(LabelStyleProperty, value);
        }

        /// <summary>Gets the thumbs' properties: the value, or the range's start and end.</summary>
        internal abstract BindableProperty[] ThumbProperties { get; }

        /// <summary>Gets where a value lies from the minimum (0) to the maximum (1).</summary>
        internal abstract double ToFraction(object value);

        /// <summary>Gets the value at a place from the minimum (0) to the maximum (1).</summary>
        internal abstract object FromFraction(double fraction);

        /// <summary>Gets the value within the range and on the step nearest the given one.</summary>
        internal abstract object Coerce(object value);

        /// <summary>Gets the values at each interval, where the ticks and labels stand.</summary>
        internal abstract IEnumerable<object> IntervalValues();

        /// <summary>Gets a value's text in the slider's format.</summary>
        internal abstract string Format(object value);

        /// <inheritdoc/>
        void ITouchListener.OnTouch(PointerEventArgs e)
        {
            var length = this.Orientation == SliderOrientation.Vertical ? this.Height : this.Width;
            if (!this.IsEnabled || !(length > 0))
            {
                return;
            }

            // A vertical track has its minimum at the bottom; an inversed one has it at the other end.
            var along = this.Orientation == SliderOrientation.Vertical ? length - e.TouchPoint.Y : e.TouchPoint.X;
            var fraction = Math.Min(Math.Max(along / length, 0), 1);
            fraction = this.IsInversed ? 1 - fraction : fraction;
            switch (e.Action)
            {
                case PointerActions.Pressed:
                    this.pressedAt = fraction;
                    this.moved = false;
                    this.pressedThumbs = this.ThumbProperties.Select(property => this.ToFraction(this.GetValue(property))).ToArray();
                    this.dragged = this.PickThumb(fraction, (this.ThumbStyle?.Radius ?? 10) / length);
                    if (!this.EnableIntervalSelection && this.dragged != NoThumb)
                    {
                        this.Drag(fraction);
                    }

                    break;
                case PointerActions.Moved when this.dragged != NoThumb:
                    this.moved = true;
                    this.Drag(fraction);
                    break;
                case PointerActions.Released when this.dragged != NoThumb:
                    if (!this.moved && this.EnableIntervalSelection)
                    {
                        this.SelectInterval(fraction);
                    }

                    this.CommitDeferred();
                    this.dragged = NoThumb;
                    break;
                case PointerActions.Cancelled:
                    this.deferredDrags++;
                    this.deferred.Clear();
                    this.dragged = NoThumb;
                    break;
            }
        }

        /// <summary>
        /// Keeps a thumb's value within the range, on the step and on its side of the other
        /// thumb; the value asked for is kept, so that a later range can give it.
        /// </summary>
        internal object CoerceThumb(BindableProperty property, object value)
        {
            if (!this.recoercing)
            {
                this.requested[property] = value;
            }

            value = this.Coerce(value);
            var thumbs = this.ThumbProperties;
            if (thumbs.Length == 2)
            {
                var isStart = property == thumbs[0];
                var other = this.GetValue(thumbs[isStart ? 1 : 0]);
                var beyond = this.ToFraction(value) - this.ToFraction(other);
                if (isStart ? beyond > 0 : beyond < 0)
                {
                    value = other;
                }
            }

            return value;
        }

        /// <summary>
        /// Fits every thumb again from the value asked for it, after one thumb or the scale changed;
        /// a second round lets a thumb follow the other's new place.
        /// </summary>
        internal void Recoerce()
        {
            if (this.recoercing)
            {
                return;
            }

            this.recoercing = true;
            try
            {
                for (var round = 0; round < 2; round++)
                {
                    foreach (var property in this.ThumbProperties)
                    {
                        if (this.requested.TryGetValue(property, out var asked) && !Equals(this.CoerceThumb(property, asked), this.GetValue(property)))
                        {
                            this.SetValue(property, asked);
                        }
                    }
                }
            }
            finally
            {
                this.recoercing = false;
            }
        }

        /// <summary>
        /// Fits the other thumb again after one thumb of a range changed.
        /// </summary>
        internal static void OnThumbChanged(BindableObject bindable, object oldValue, object newValue) => ((SliderBase)bindable).Recoerce();

        /// <summary>
        /// Makes a view set as a thumb icon or content one of the slider's children.
        /// </summary>
        internal static void OnChildViewChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var slider = (SliderBase)bindable;
            if (oldValue is Element oldChild)
            {
                slider.RemoveLogicalChild(oldChild);
            }

            if (newValue is Element newChild)
            {
                slider.AddLogicalChild(newChild);
            }
        }

        /// <inheritdoc/>
        protected override void OnPropertyChanged([CallerMemberName] string? propertyName = null)
        {
            base.OnPropertyChanged(propertyName);
            if (propertyName != null && ScaleProperties.Contains(propertyName))
            {
                this.Recoerce();
            }

            if (propertyName != null && LabelProperties.Contains(propertyName))
            {
                this.CreateLabels();
            }
        }

        /// <inheritdoc/>
        protected override void OnParentSet()
        {
            base.OnParentSet();
            this.CreateLabels();
        }

        /// <inheritdoc/>
        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();
            foreach (var style in new BindableObject?[] { this.Tooltip, this.TrackStyle, this.ThumbStyle, this.ThumbOverlayStyle, this.DividerStyle, this.LabelStyle })
            {
                if (style != null)
                {
                    SetInheritedBindingContext(style, this.BindingContext);
                }
            }
        }

        private static void OnStyleChanged(BindableObject bindable, object oldValue, object newValue)
        {
            if (newValue is BindableObject style)
            {
                SetInheritedBindingContext(style, bindable.BindingContext);
            }
        }

        // The thumb a press takes: the nearest, or both for a press between them where the drag
        // behaviour allows it; a press elsewhere takes none where only the range may be dragged.
        private int PickThumb(double fraction, double thumbRadius)
        {
            if (this.pressedThumbs.Length == 1)
            {
                return 0;
            }

            var (start, end) = (this.pressedThumbs[0], this.pressedThumbs[1]);
            var nearest = fraction - start <= end - fraction ? 0 : 1;
            var between = fraction > start + thumbRadius && fraction < end - thumbRadius;
            return this.DragBehavior switch
            {
                SliderDragBehavior.BetweenThumbs => between ? BothThumbs : NoThumb,
                SliderDragBehavior.Both => between ? BothThumbs : nearest,
                _ => nearest,
            };
        }

        private void Drag(double fraction)
        {
            var thumbs = this.ThumbProperties;
            if (this.dragged == BothThumbs)
            {
                // The range keeps its width and stays on the track.
                var shift = Math.Min(Math.Max(fraction - this.pressedAt, -this.pressedThumbs[0]), 1 - this.pressedThumbs[1]);
                this.Move(thumbs[0], this.pressedThumbs[0] + shift);
                this.Move(thumbs[1], this.pressedThumbs[1] + shift);
            }
            else if (thumbs.Length == 2)
            {
                // A thumb stops at the other.
                var other = this.ToFraction(this.Current(thumbs[1 - this.dragged]));
                this.Move(thumbs[this.dragged], this.dragged == 0 ? Math.Min(fraction, other) : Math.Max(fraction, other));
            }
            else
            {
                this.Move(thumbs[0], fraction);
            }
        }

        private void Move(BindableProperty property, double fraction)
        {
            var value = this.Coerce(this.FromFraction(fraction));
            if (this.EnableDeferredUpdate)
            {
                // The values change when the drag has paused for the delay, or when it ends.
                this.deferred[property] = value;
                var drag = ++this.deferredDrags;
                this.Dispatcher.DispatchDelayed(TimeSpan.FromMilliseconds(this.DeferredUpdateDelay), () =>
                {
                    if (drag == this.deferredDrags)
                    {
                        this.CommitDeferred();
                    }
                });
            }
            else
            {
                this.SetValue(property, value);
            }
        }

        private void CommitDeferred()
        {
            this.deferredDrags++;
            foreach (var (property, value) in this.deferred.ToList())
            {
                this.SetValue(property, value);
            }

            this.deferred.Clear();
        }

        private object Current(BindableProperty property) => this.deferred.TryGetValue(property, out var value) ? value : this.GetValue(property);

        // A tap between two interval values makes them the range.
        private void SelectInterval(double fraction)
        {
            var thumbs = this.ThumbProperties;
            var values = this.IntervalValues().ToList();
            var index = values.FindIndex(value => this.ToFraction(value) > fraction);
            if (thumbs.Length == 2 && index > 0)
            {
                this.SetValue(thumbs[1], values[index]);
                this.SetValue(thumbs[0], values[index - 1]);
            }
        }

        private void CreateLabels()
        {
            if (!this.ShowLabels || this.Parent == null)
            {
                return;
            }

            var values = this.IntervalValues().ToList();
            if (this.LabelsPlacement == SliderLabelsPlacement.BetweenTicks && values.Count > 1)
            {
                values.RemoveAt(values.Count - 1);
            }

            foreach (var value in values)
            {
                this.LabelCreated?.Invoke(this, new SliderLabelCreatedEventArgs { Text = this.Format(value) });
            }
        }
    }
}
