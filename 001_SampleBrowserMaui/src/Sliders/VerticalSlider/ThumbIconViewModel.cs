using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace SampleBrowser.Maui.Sliders.VerticalSlider
{
    /// <summary>
    /// Backing data for the icon view slider of the thumb icon customization sample: its value,
    /// bound two-way with the slider.
    /// </summary>
    public class ThumbIconViewModel : INotifyPropertyChanged
    {
        private double value = 5;

        /// <inheritdoc/>
        public event PropertyChangedEventHandler? PropertyChanged;

        /// <summary>
        /// Gets or sets the slider's value, from 0 to 10.
        /// </summary>
        public double Value
        {
            get => this.value;
            set
            {
                if (this.value != value)
                {
                    this.value = value;
                    this.OnPropertyChanged();
                }
            }
        }

        private void OnPropertyChanged([CallerMemberName] string? propertyName = null)
        {
            this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
