// Stand-in for Syncfusion.Maui.Inputs: a numeric entry. Its text is its value, written with the
// allowed number of decimal digits; text typed is read back as the value, kept at or above the
// minimum. Nothing is drawn.
using System.Globalization;

namespace Syncfusion.Maui.Inputs
{
    /// <summary>
    /// An entry of a number.
    /// </summary>
    public class SfNumericEntry : Entry
    {
        /// <summary>Identifies the <see cref="Value"/> bindable property.</summary>
        public static readonly BindableProperty ValueProperty =
            BindableProperty.Create(nameof(Value), typeof(double?), typeof(SfNumericEntry), null, BindingMode.TwoWay, propertyChanged: OnValueChanged);

        /// <summary>
        /// Initializes a new instance of the <see cref="SfNumericEntry"/> class.
        /// </summary>
        public SfNumericEntry()
        {
            this.TextChanged += this.OnTextChanged;
        }

        /// <summary>Gets or sets the value.</summary>
        public double? Value
        {
            get => (double?)this.GetValue(ValueProperty);
            set => this.SetValue(ValueProperty, value);
        }

        /// <summary>Gets or sets the least value.</summary>
        public double Minimum { get; set; } = double.MinValue;

        /// <summary>Gets or sets the greatest number of decimal digits.</summary>
        public int MaximumNumberDecimalDigits { get; set; } = 2;

        /// <summary>Gets or sets a value indicating whether the clear button shows.</summary>
        public bool ShowClearButton { get; set; } = true;

        /// <summary>Gets or sets a value indicating whether the value can be empty.</summary>
        public bool AllowNull { get; set; } = true;

        /// <summary>Gets or sets where the up and down buttons are placed.</summary>
        public NumericEntryUpDownPlacementMode UpDownPlacementMode { get; set; }

        private static void OnValueChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var entry = (SfNumericEntry)bindable;
            var text = newValue is double value ? Math.Round(value, entry.MaximumNumberDecimalDigits).ToString(CultureInfo.CurrentCulture) : string.Empty;
            if (entry.Text != text)
            {
                entry.Text = text;
            }
        }

        private void OnTextChanged(object? sender, TextChangedEventArgs e)
        {
            if (double.TryParse(e.NewTextValue, NumberStyles.Number, CultureInfo.CurrentCulture, out var value))
            {
                this.Value = Math.Max(this.Minimum, value);
            }
            else if (string.IsNullOrEmpty(e.NewTextValue) && this.AllowNull)
            {
                this.Value = null;
            }
        }
    }
}
