using System.ComponentModel;
using System.Windows.Input;

namespace SampleBrowser.Maui.CartesianChart.SfCartesianChart
{
    /// <summary>
    /// The base of the chart samples' view models: it tells bound views when a property changes,
    /// and its tap command opens the source link a sample shows under its chart.
    /// </summary>
    public class BaseViewModel : INotifyPropertyChanged
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="BaseViewModel"/> class.
        /// </summary>
        public BaseViewModel()
        {
            this.TapCommand = new Command((value) => this.ShareData((string)value));
        }

        /// <inheritdoc/>
        public event PropertyChangedEventHandler? PropertyChanged;

        /// <summary>
        /// Gets or sets the command that opens a link; its parameter is the link's address.
        /// </summary>
        public ICommand TapCommand { get; set; }

        /// <summary>
        /// Tells bound views that a property changed.
        /// </summary>
        /// <param name="propertyName">The property's name.</param>
        protected void RaisePropertyChanged(string propertyName)
        {
            this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Opens a link in the device's browser. Where the device has none, the returned task
        /// fails and nothing opens.
        /// </summary>
        /// <param name="link">The link's address.</param>
        /// <returns>The task that opens the link.</returns>
        protected async Task ShareData(string link)
        {
            await Launcher.Default.OpenAsync(new Uri(link));
        }
    }
}
