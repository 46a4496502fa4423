// Stand-in for Syncfusion.Maui.Inputs: a rating. It keeps its value, item size and read-only state
// as set. Nothing is drawn.
namespace Syncfusion.Maui.Inputs
{
    /// <summary>
    /// A row of stars that shows a value.
    /// </summary>
    public class SfRating : View
    {
        /// <summary>Identifies the <see cref="Value"/> bindable property.</summary>
        public static readonly BindableProperty ValueProperty =
            BindableProperty.Create(nameof(Value), typeof(double), typeof(SfRating), 0d, BindingMode.TwoWay);

        /// <summary>Identifies the <see cref="ItemSize"/> bindable property.</summary>
        public static readonly BindableProperty ItemSizeProperty =
            BindableProperty.Create(nameof(ItemSize), typeof(double), typeof(SfRating), 50d);

        /// <summary>Identifies the <see cref="IsReadOnly"/> bindable property.</summary>
        public static readonly BindableProperty IsReadOnlyProperty =
            BindableProperty.Create(nameof(IsReadOnly), typeof(bool), typeof(SfRating), false);

        /// <summary>Gets or sets the value shown.</summary>
        public double Value
        {
            get => (double)this.GetValue(ValueProperty);
            set => this.SetValue(ValueProperty, value);
        }

        /// <summary>Gets or sets the size of each star.</summary>
        public double ItemSize
        {
            get => (double)this.GetValue(ItemSizeProperty);
            set => this.SetValue(ItemSizeProperty, value);
        }

        /// <summary>Gets or sets a value indicating whether the user can't change the value.</summary>
        public bool IsReadOnly
        {
            get => (bool)this.GetValue(IsReadOnlyProperty);
            set => this.SetValue(IsReadOnlyProperty, value);
        }
    }
}
