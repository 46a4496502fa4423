// Stand-in for Syncfusion.Maui.Buttons: a segmented control. It keeps its items and the selected
// segment, and says which segment is selected when the selection changes. Nothing is drawn.
using System.Collections;

namespace Syncfusion.Maui.Buttons
{
    /// <summary>
    /// A row of segments, one of which is selected.
    /// </summary>
    public class SfSegmentedControl : View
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

        private static void OnSelectedIndexChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var control = (SfSegmentedControl)bindable;
            control.SelectionChanged?.Invoke(control, new SelectionChangedEventArgs((int)newValue));
        }
    }
}
