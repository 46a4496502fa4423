// Stand-in for Syncfusion.Maui.Inputs: the rating. It keeps its value within its item count; a tap
// that the host or a test delivers rates up to the item under it, to the rating's precision, unless
// the rating is read-only. Nothing is drawn: the items are taken to lie in a row, each ItemSize
// wide and ItemSpacing apart.
using Syncfusion.Maui.Core.Internals;

namespace Syncfusion.Maui.Inputs
{
    /// <summary>
    /// A row of items, such as stars, of which the first ones are rated.
    /// </summary>
    public class SfRating : View, ITapGestureListener
    {
        /// <summary>Identifies the <see cref="Value"/> bindable property.</summary>
        public static readonly BindableProperty ValueProperty =
            BindableProperty.Create(nameof(Value), typeof(double), typeof(SfRating), 0d, BindingMode.TwoWay, coerceValue: (bindable, value) => Math.Clamp((double)value, 0, ((SfRating)bindable).ItemCount));

        /// <summary>Identifies the <see cref="ItemCount"/> bindable property.</summary>
        public static readonly BindableProperty ItemCountProperty =
            BindableProperty.Create(nameof(ItemCount), typeof(int), typeof(SfRating), 5, propertyChanged: (bindable, oldValue, newValue) => bindable.SetValue(ValueProperty, bindable.GetValue(ValueProperty)));

        /// <summary>Identifies the <see cref="Precision"/> bindable property.</summary>
        public static readonly BindableProperty PrecisionProperty =
            BindableProperty.Create(nameof(Precision), typeof(RatingPrecision), typeof(SfRating), RatingPrecision.Standard);

        /// <summary>Identifies the <see cref="IsReadOnly"/> bindable property.</summary>
        public static readonly BindableProperty IsReadOnlyProperty =
            BindableProperty.Create(nameof(IsReadOnly), typeof(bool), typeof(SfRating), false);

        /// <summary>Identifies the <see cref="ItemSize"/> bindable property.</summary>
        public static readonly BindableProperty ItemSizeProperty =
            BindableProperty.Create(nameof(ItemSize), typeof(double), typeof(SfRating), 50d);

        /// <summary>Identifies the <see cref="ItemSpacing"/> bindable property.</summary>
        public static readonly BindableProperty ItemSpacingProperty =
            BindableProperty.Create(nameof(ItemSpacing), typeof(double), typeof(SfRating), 5d);

        /// <summary>Identifies the <see cref="RatingSettings"/> bindable property.</summary>
        public static readonly BindableProperty RatingSettingsProperty =
            BindableProperty.Create(nameof(RatingSettings), typeof(RatingSettings), typeof(SfRating), null, defaultValueCreator: bindable => new RatingSettings());

        /// <summary>
        /// Initializes a new instance of the <see cref="SfRating"/> class.
        /// </summary>
        public SfRating()
        {
            this.AddGestureListener(this);
        }

        /// <summary>Gets or sets the rated value, from 0 to the item count.</summary>
        public double Value
        {
            get => (double)this.GetValue(ValueProperty);
            set => this.SetValue(ValueProperty, value);
        }

        /// <summary>Gets or sets the number of items.</summary>
        public int ItemCount
        {
            get => (int)this.GetValue(ItemCountProperty);
            set => this.SetValue(ItemCountProperty, value);
        }

        /// <summary>Gets or sets how finely a tap rates.</summary>
        public RatingPrecision Precision
        {
            get => (RatingPrecision)this.GetValue(PrecisionProperty);
            set => this.SetValue(PrecisionProperty, value);
        }

        /// <summary>Gets or sets a value indicating whether taps leave the value as it is.</summary>
        public bool IsReadOnly
        {
            get => (bool)this.GetValue(IsReadOnlyProperty);
            set => this.SetValue(IsReadOnlyProperty, value);
        }

        /// <summary>Gets or sets each item's size.</summary>
        public double ItemSize
        {
            get => (double)this.GetValue(ItemSizeProperty);
            set => this.SetValue(ItemSizeProperty, value);
        }

        /// <summary>Gets or sets the space between items.</summary>
        public double ItemSpacing
        {
            get => (double)this.GetValue(ItemSpacingProperty);
            set => this.SetValue(ItemSpacingProperty, value);
        }

        /// <summary>Gets or sets the look of the items.</summary>
        public RatingSettings RatingSettings
        {
            get => (RatingSettings)this.GetValue(RatingSettingsProperty);
            set => this.SetValue(RatingSettingsProperty, value);
        }

        /// <inheritdoc/>
        void ITapGestureListener.OnTap(TapEventArgs e)
        {
            if (this.IsReadOnly || !this.IsEnabled)
            {
                return;
            }

            var item = Math.Floor(e.TapPoint.X / (this.ItemSize + this.ItemSpacing));
            var part = Math.Clamp((e.TapPoint.X - (item * (this.ItemSize + this.ItemSpacing))) / this.ItemSize, 0, 1);
            this.Value = item + this.Precision switch
            {
                RatingPrecision.Standard => Math.Ceiling(part),
                RatingPrecision.Half => Math.Ceiling(part * 2) / 2,
                _ => part,
            };
        }
    }
}
