using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace SampleBrowser.Maui.Inputs.Samples.NumericEntry.NumericEntryViewModel
{
    /// <summary>
    /// The view model of the numeric entry sample: a temperature entered in Fahrenheit, kept between
    /// the minimum and maximum the options set, and the same temperature in Celsius, Kelvin and
    /// Rankine; empty where the options allow null and nothing is entered.
    /// </summary>
    public class GettingStartedViewModel : INotifyPropertyChanged
    {
        private double? fahrenheitValue = 32;
        private double minimum = -459.67;
        private double maximum = 1000;
        private bool allowNull = true;
        private string placeholderText = "Enter temperature";

        /// <inheritdoc/>
        public event PropertyChangedEventHandler? PropertyChanged;

        /// <summary>Gets or sets the temperature in degrees Fahrenheit.</summary>
        public double? FahrenheitValue
        {
            get => this.fahrenheitValue;
            set
            {
                this.Set(ref this.fahrenheitValue, value);
                this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(this.CelsiusValue)));
                this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(this.KelvinValue)));
                this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(this.RankineValue)));
            }
        }

        /// <summary>Gets the temperature in degrees Celsius.</summary>
        public double? CelsiusValue => (this.FahrenheitValue - 32) * 5 / 9;

        /// <summary>Gets the temperature in kelvins.</summary>
        public double? KelvinValue => this.CelsiusValue + 273.15;

        /// <summary>Gets the temperature in degrees Rankine.</summary>
        public double? RankineValue => this.FahrenheitValue + 459.67;

        /// <summary>Gets or sets the least temperature in Fahrenheit; absolute zero at first.</summary>
        public double Minimum
        {
            get => this.minimum;
            set => this.Set(ref this.minimum, value);
        }

        /// <summary>Gets or sets the greatest temperature in Fahrenheit.</summary>
        public double Maximum
        {
            get => this.maximum;
            set => this.Set(ref this.maximum, value);
        }

        /// <summary>Gets or sets a value indicating whether the temperatures may be empty.</summary>
        public bool AllowNull
        {
            get => this.allowNull;
            set => this.Set(ref this.allowNull, value);
        }

        /// <summary>Gets or sets the text the Fahrenheit entry shows while it is empty.</summary>
        public string PlaceholderText
        {
            get => this.placeholderText;
            set => this.Set(ref this.placeholderText, value);
        }

        private void Set<T>(ref T field, T value, [CallerMemberName] string name = "")
        {
            field = value;
            this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }
    }
}
