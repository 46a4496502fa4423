// Stand-in for Syncfusion.Maui.Inputs: a numeric entry. Its text is its value, written in its
// custom format (or with the allowed number of decimal digits); text typed is read as the value
// as it changes and written in the format when it is completed or the entry loses focus, and an
// up or down key steps the value.
// The value is kept within the minimum and maximum, and is empty only where null is allowed.
// Nothing is drawn.
using System.Globalization;
using Syncfusion.Maui.Core.Internals;

namespace Syncfusion.Maui.Inputs
{
    /// <summary>
    /// An entry of a number.
    /// </summary>
    public class SfNumericEntry : Entry, IKeyboardListener
    {
        /// <summary>Identifies the <see cref="Value"/> bindable property.</summary>
        public static readonly BindableProperty ValueProperty =
            BindableProperty.Create(nameof(Value), typeof(double?), typeof(SfNumericEntry), null, BindingMode.TwoWay, propertyChanged: OnValueChanged, coerceValue: (bindable, value) => ((SfNumericEntry)bindable).Fit((double?)value));

        /// <summary>Identifies the <see cref="Minimum"/> bindable property.</summary>
        public static readonly BindableProperty MinimumProperty =
            BindableProperty.Create(nameof(Minimum), typeof(double), typeof(SfNumericEntry), double.MinValue, propertyChanged: OnLimitChanged);

        /// <summary>Identifies the <see cref="Maximum"/> bindable property.</summary>
        public static readonly BindableProperty MaximumProperty =
            BindableProperty.Create(nameof(Maximum), typeof(double), typeof(SfNumericEntry), double.MaxValue, propertyChanged: OnLimitChanged);

        /// <summary>Identifies the <see cref="AllowNull"/> bindable property.</summary>
        public static readonly BindableProperty AllowNullProperty =
            BindableProperty.Create(nameof(AllowNull), typeof(bool), typeof(SfNumericEntry), true, propertyChanged: OnLimitChanged);

        /// <summary>Identifies the <see cref="IsEditable"/> bindable property.</summary>
        public static readonly BindableProperty IsEditableProperty =
            BindableProperty.Create(nameof(IsEditable), typeof(bool), typeof(SfNumericEntry), true, propertyChanged: (bindable, oldValue, newValue) => ((SfNumericEntry)bindable).IsReadOnly = !(bool)newValue);

        /// <summary>Identifies the <see cref="ShowClearButton"/> bindable property.</summary>
        public static readonly BindableProperty ShowClearButtonProperty =
            BindableProperty.Create(nameof(ShowClearButton), typeof(bool), typeof(SfNumericEntry), true);

        /// <summary>Identifies the <see cref="CustomFormat"/> bindable property.</summary>
        public static readonly BindableProperty CustomFormatProperty =
            BindableProperty.Create(nameof(CustomFormat), typeof(string), typeof(SfNumericEntry), null, propertyChanged: (bindable, oldValue, newValue) => ((SfNumericEntry)bindable).ShowValue());

        /// <summary>Identifies the <see cref="UpDownPlacementMode"/> bindable property.</summary>
        public static readonly BindableProperty UpDownPlacementModeProperty =
            BindableProperty.Create(nameof(UpDownPlacementMode), typeof(NumericEntryUpDownPlacementMode), typeof(SfNumericEntry), NumericEntryUpDownPlacementMode.Inline, BindingMode.TwoWay);

        /// <summary>Identifies the <see cref="UpDownOrder"/> bindable property.</summary>
        public static readonly BindableProperty UpDownOrderProperty =
            BindableProperty.Create(nameof(UpDownOrder), typeof(NumericEntryUpDownOrder), typeof(SfNumericEntry), NumericEntryUpDownOrder.UpThenDown, BindingMode.TwoWay);

        /// <summary>Identifies the <see cref="UpDownButtonAlignment"/> bindable property.</summary>
        public static readonly BindableProperty UpDownButtonAlignmentProperty =
            BindableProperty.Create(nameof(UpDownButtonAlignment), typeof(NumericEntryUpDownButtonAlignment), typeof(SfNumericEntry), NumericEntryUpDownButtonAlignment.Right, BindingMode.TwoWay);

        /// <summary>Identifies the <see cref="SmallChange"/> bindable property.</summary>
        public static readonly BindableProperty SmallChangeProperty =
            BindableProperty.Create(nameof(SmallChange), typeof(double), typeof(SfNumericEntry), 1d);

        /// <summary>
        /// Initializes a new instance of the <see cref="SfNumericEntry"/> class.
        /// </summary>
        public SfNumericEntry()
        {
            this.TextChanged += (sender, e) => this.ReadText();
            this.Completed += (sender, e) => this.ShowValue();
            this.Unfocused += (sender, e) => this.ShowValue();
            this.AddKeyboardListener(this);
        }

        /// <summary>Gets or sets the value.</summary>
        public double? Value
        {
            get => (double?)this.GetValue(ValueProperty);
            set => this.SetValue(ValueProperty, value);
        }

        /// <summary>Gets or sets the least value.</summary>
        public double Minimum
        {
            get => (double)this.GetValue(MinimumProperty);
            set => this.SetValue(MinimumProperty, value);
        }

        /// <summary>Gets or sets the greatest value.</summary>
        public double Maximum
        {
            get => (double)this.GetValue(MaximumProperty);
            set => this.SetValue(MaximumProperty, value);
        }

        /// <summary>Gets or sets a value indicating whether the value can be empty.</summary>
        public bool AllowNull
        {
            get => (bool)this.GetValue(AllowNullProperty);
            set => this.SetValue(AllowNullProperty, value);
        }

        /// <summary>Gets or sets a value indicating whether text can be typed; the up and down keys step the value either way.</summary>
        public bool IsEditable
        {
            get => (bool)this.GetValue(IsEditableProperty);
            set => this.SetValue(IsEditableProperty, value);
        }

        /// <summary>Gets or sets a value indicating whether the clear button shows.</summary>
        public bool ShowClearButton
        {
            get => (bool)this.GetValue(ShowClearButtonProperty);
            set => this.SetValue(ShowClearButtonProperty, value);
        }

        /// <summary>Gets or sets the .NET number format that the value is written in, such as "#0.00°F".</summary>
        public string? CustomFormat
        {
            get => (string?)this.GetValue(CustomFormatProperty);
            set => this.SetValue(CustomFormatProperty, value);
        }

        /// <summary>Gets or sets where the up and down buttons are placed.</summary>
        public NumericEntryUpDownPlacementMode UpDownPlacementMode
        {
            get => (NumericEntryUpDownPlacementMode)this.GetValue(UpDownPlacementModeProperty);
            set => this.SetValue(UpDownPlacementModeProperty, value);
        }

        /// <summary>Gets or sets which of the up and down buttons comes first.</summary>
        public NumericEntryUpDownOrder UpDownOrder
        {
            get => (NumericEntryUpDownOrder)this.GetValue(UpDownOrderProperty);
            set => this.SetValue(UpDownOrderProperty, value);
        }

        /// <summary>Gets or sets on which side the up and down buttons sit.</summary>
        public NumericEntryUpDownButtonAlignment UpDownButtonAlignment
        {
            get => (NumericEntryUpDownButtonAlignment)this.GetValue(UpDownButtonAlignmentProperty);
            set => this.SetValue(UpDownButtonAlignmentProperty, value);
        }

        /// <summary>Gets or sets how much a step adds or takes away.</summary>
        public double SmallChange
        {
            get => (double)this.GetValue(SmallChangeProperty);
            set => this.SetValue(SmallChangeProperty, value);
        }

        /// <summary>Gets or sets the greatest number of decimal digits written where no custom format is set.</summary>
        public int MaximumNumberDecimalDigits { get; set; } = 2;

        private bool reading;

        private bool showing;

        /// <inheritdoc/>
        void IKeyboardListener.OnKeyDown(KeyEventArgs e)
        {
            if (this.IsEnabled && e.Key is KeyboardKey.Up or KeyboardKey.Down)
            {
                this.Value = (this.Value ?? 0) + (e.Key == KeyboardKey.Up ? this.SmallChange : -this.SmallChange);
            }
        }

        private static void OnValueChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var entry = (SfNumericEntry)bindable;
            if (!entry.reading)
            {
                entry.ShowValue();
            }
        }

        private static void OnLimitChanged(BindableObject bindable, object oldValue, object newValue)
        {
            bindable.SetValue(ValueProperty, bindable.GetValue(ValueProperty));
        }

        private double? Fit(double? value)
        {
            if (value == null)
            {
                return this.AllowNull ? null : Math.Min(Math.Max(0, this.Minimum), this.Maximum);
            }

            return Math.Min(Math.Max(value.Value, this.Minimum), this.Maximum);
        }

        private void ShowValue()
        {
            var value = this.Value;
            this.showing = true;
            this.Text = value == null ? string.Empty
                : this.CustomFormat != null ? value.Value.ToString(this.CustomFormat, CultureInfo.CurrentCulture)
                : Math.Round(value.Value, this.MaximumNumberDecimalDigits).ToString(CultureInfo.CurrentCulture);
            this.showing = false;
        }

        private void ReadText()
        {
            if (this.showing || !this.IsEditable)
            {
                return;
            }

            // The number is read from the typed text without the format's other characters.
            var format = NumberFormatInfo.CurrentInfo;
            var number = new string((this.Text ?? string.Empty).Where(c => char.IsDigit(c) || format.NegativeSign.Contains(c) || format.NumberDecimalSeparator.Contains(c)).ToArray());
            this.reading = true;
            if (double.TryParse(number, NumberStyles.Float, format, out var value))
            {
                this.Value = value;
            }
            else if (number.Length == 0)
            {
                this.Value = null;
            }

            this.reading = false;
        }
    }
}
