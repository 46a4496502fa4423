using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace SampleBrowser.Maui.Sliders.VerticalSlider
{
    /// <summary>
    /// Backing data for the rating slider of the label customization sample: the rating, bound
    /// two-way with the slider, and the track, thumb and overlay colours that follow it, from red
    /// for "Poor" to green for "Excellent".
    /// </summary>
    public class VerticalSliderLabelCustomizationSampleViewModel : INotifyPropertyChanged
    {
        // One colour for each rating from 1 (Poor) to 4 (Excellent).
        private static readonly Color[] RatingColors =
        {
            Color.FromArgb("#F44336"),
            Color.FromArgb("#FF9800"),
            Color.FromArgb("#2196F3"),
            Color.FromArgb("#4CAF50"),
        };

        private double value = 3;

        /// <inheritdoc/>
        public event PropertyChangedEventHandler? PropertyChanged;

        /// <summary>
        /// Gets or sets the rating, from 1 to 4.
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
                    this.OnPropertyChanged(nameof(this.ActiveFill));
                    this.OnPropertyChanged(nameof(this.OverlayFill));
                }
            }
        }

        /// <summary>
        /// Gets the colour of the rating's track and thumb.
        /// </summary>
        public Color ActiveFill => RatingColors[(int)Math.Clamp(Math.Round(this.value), 1, 4) - 1];

        /// <summary>
        /// Gets the colour of the ring around the dragged thumb: the rating's colour, faded.
        /// </summary>
        public Color OverlayFill => this.ActiveFill.WithAlpha(0.24f);

        private void OnPropertyChanged([CallerMemberName] string? propertyName = null)
        {
            this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
