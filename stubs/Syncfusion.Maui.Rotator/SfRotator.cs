// Stand-in for Syncfusion.Maui.Rotator: the rotator. It shows the view of its selected item, made
// from its item template. A swipe that the host or a test delivers (a touch pressed, then released
// far enough left or right) moves to the next or the previous item, and auto play moves to the next
// one by itself every navigation delay; past either end it goes round only when looping is on.
// Nothing is drawn.
using System.Collections;
using Syncfusion.Maui.Core;
using Syncfusion.Maui.Core.Internals;
using Syncfusion.Maui.Core.Rotator;
using PointerEventArgs = Syncfusion.Maui.Core.Internals.PointerEventArgs;

namespace Syncfusion.Maui.Rotator
{
    /// <summary>
    /// A view that shows its items one at a time.
    /// </summary>
    public class SfRotator : SfView, ITouchListener
    {
        // How far a touch has to travel sideways to move to another item.
        private const double SwipeDistance = 40;

        /// <summary>Identifies the <see cref="ItemsSource"/> bindable property.</summary>
        public static readonly BindableProperty ItemsSourceProperty =
            BindableProperty.Create(nameof(ItemsSource), typeof(IEnumerable), typeof(SfRotator), null, propertyChanged: OnShownChanged);

        /// <summary>Identifies the <see cref="ItemTemplate"/> bindable property.</summary>
        public static readonly BindableProperty ItemTemplateProperty =
            BindableProperty.Create(nameof(ItemTemplate), typeof(DataTemplate), typeof(SfRotator), null, propertyChanged: OnShownChanged);

        /// <summary>Identifies the <see cref="SelectedIndex"/> bindable property.</summary>
        public static readonly BindableProperty SelectedIndexProperty =
            BindableProperty.Create(nameof(SelectedIndex), typeof(int), typeof(SfRotator), 0, BindingMode.TwoWay, propertyChanged: OnShownChanged);

        /// <summary>Identifies the <see cref="EnableAutoPlay"/> bindable property.</summary>
        public static readonly BindableProperty EnableAutoPlayProperty =
            BindableProperty.Create(nameof(EnableAutoPlay), typeof(bool), typeof(SfRotator), false, propertyChanged: OnAutoPlayChanged);

        /// <summary>Identifies the <see cref="EnableLooping"/> bindable property.</summary>
        public static readonly BindableProperty EnableLoopingProperty =
            BindableProperty.Create(nameof(EnableLooping), typeof(bool), typeof(SfRotator), false);

        /// <summary>Identifies the <see cref="NavigationDelay"/> bindable property.</summary>
        public static readonly BindableProperty NavigationDelayProperty =
            BindableProperty.Create(nameof(NavigationDelay), typeof(int), typeof(SfRotator), 2000, propertyChanged: OnAutoPlayChanged);

        /// <summary>Identifies the <see cref="NavigationStripMode"/> bindable property.</summary>
        public static readonly BindableProperty NavigationStripModeProperty =
            BindableProperty.Create(nameof(NavigationStripMode), typeof(NavigationStripMode), typeof(SfRotator), NavigationStripMode.Dots);

        /// <summary>Identifies the <see cref="NavigationStripPosition"/> bindable property.</summary>
        public static readonly BindableProperty NavigationStripPositionProperty =
            BindableProperty.Create(nameof(NavigationStripPosition), typeof(NavigationStripPosition), typeof(SfRotator), NavigationStripPosition.Bottom);

        /// <summary>Identifies the <see cref="DotPlacement"/> bindable property.</summary>
        public static readonly BindableProperty DotPlacementProperty =
            BindableProperty.Create(nameof(DotPlacement), typeof(DotsPlacement), typeof(SfRotator), DotsPlacement.Default);

        private IDispatcherTimer? autoPlayTimer;

        private double? pressedAtX;

        /// <summary>
        /// Initializes a new instance of the <see cref="SfRotator"/> class.
        /// </summary>
        public SfRotator()
        {
            this.AddTouchListener(this);
        }

        /// <summary>Gets or sets the items.</summary>
        public IEnumerable ItemsSource
        {
            get => (IEnumerable)this.GetValue(ItemsSourceProperty);
            set => this.SetValue(ItemsSourceProperty, value);
        }

        /// <summary>Gets or sets the template of an item's view.</summary>
        public DataTemplate ItemTemplate
        {
            get => (DataTemplate)this.GetValue(ItemTemplateProperty);
            set => this.SetValue(ItemTemplateProperty, value);
        }

        /// <summary>Gets or sets the index of the item shown.</summary>
        public int SelectedIndex
        {
            get => (int)this.GetValue(SelectedIndexProperty);
            set => this.SetValue(SelectedIndexProperty, value);
        }

        /// <summary>Gets or sets a value indicating whether the rotator moves on by itself.</summary>
        public bool EnableAutoPlay
        {
            get => (bool)this.GetValue(EnableAutoPlayProperty);
            set => this.SetValue(EnableAutoPlayProperty, value);
        }

        /// <summary>Gets or sets a value indicating whether the rotator goes round past either end.</summary>
        public bool EnableLooping
        {
            get => (bool)this.GetValue(EnableLoopingProperty);
            set => this.SetValue(EnableLoopingProperty, value);
        }

        /// <summary>Gets or sets how long auto play shows an item, in milliseconds.</summary>
        public int NavigationDelay
        {
            get => (int)this.GetValue(NavigationDelayProperty);
            set => this.SetValue(NavigationDelayProperty, value);
        }

        /// <summary>Gets or sets what the navigation strip shows.</summary>
        public NavigationStripMode NavigationStripMode
        {
            get => (NavigationStripMode)this.GetValue(NavigationStripModeProperty);
            set => this.SetValue(NavigationStripModeProperty, value);
        }

        /// <summary>Gets or sets where the navigation strip goes.</summary>
        public NavigationStripPosition NavigationStripPosition
        {
            get => (NavigationStripPosition)this.GetValue(NavigationStripPositionProperty);
            set => this.SetValue(NavigationStripPositionProperty, value);
        }

        /// <summary>Gets or sets where the dots go.</summary>
        public DotsPlacement DotPlacement
        {
            get => (DotsPlacement)this.GetValue(DotPlacementProperty);
            set => this.SetValue(DotPlacementProperty, value);
        }

        /// <inheritdoc/>
        void ITouchListener.OnTouch(PointerEventArgs e)
        {
            if (e.Action == PointerActions.Pressed)
            {
                this.pressedAtX = e.TouchPoint.X;
            }
            else if (e.Action == PointerActions.Released && this.pressedAtX is double start)
            {
                this.pressedAtX = null;
                var travelled = e.TouchPoint.X - start;
                if (this.IsEnabled && Math.Abs(travelled) >= SwipeDistance)
                {
                    this.MoveBy(travelled < 0 ? 1 : -1);
                }
            }
            else if (e.Action == PointerActions.Cancelled)
            {
                this.pressedAtX = null;
            }
        }

        private static void OnShownChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var rotator = (SfRotator)bindable;
            rotator.Clear();
            var items = rotator.ItemsSource?.Cast<object>().ToList();
            if (rotator.ItemTemplate != null && items != null && rotator.SelectedIndex >= 0 && rotator.SelectedIndex < items.Count
                && rotator.ItemTemplate.CreateContent() is View view)
            {
                view.BindingContext = items[rotator.SelectedIndex];
                rotator.Add(view);
            }
        }

        private static void OnAutoPlayChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var rotator = (SfRotator)bindable;
            rotator.autoPlayTimer?.Stop();
            if (rotator.EnableAutoPlay && rotator.Dispatcher != null)
            {
                rotator.autoPlayTimer ??= rotator.Dispatcher.CreateTimer();
                rotator.autoPlayTimer.Interval = TimeSpan.FromMilliseconds(rotator.NavigationDelay);
                rotator.autoPlayTimer.Tick -= rotator.OnAutoPlayTick;
                rotator.autoPlayTimer.Tick += rotator.OnAutoPlayTick;
                rotator.autoPlayTimer.Start();
            }
        }

        private void OnAutoPlayTick(object? sender, EventArgs e) => this.MoveBy(1);

        private void MoveBy(int step)
        {
            var count = this.ItemsSource?.Cast<object>().Count() ?? 0;
            var index = this.SelectedIndex + step;
            if (count == 0 || ((index < 0 || index >= count) && !this.EnableLooping))
            {
                return;
            }

            this.SelectedIndex = (index + count) % count;
        }
    }
}
