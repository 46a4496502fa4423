using System.ComponentModel;

namespace SampleBrowser.Maui.Calendar.SfCalendar
{
    /// <summary>
    /// The view model of the appearance sample: the template that the calendar's day cells are
    /// made from.
    /// </summary>
    public class AppearanceViewModel : INotifyPropertyChanged
    {
        private DataTemplate? template;

        /// <inheritdoc/>
        public event PropertyChangedEventHandler? PropertyChanged;

        /// <summary>
        /// Gets or sets the template of a day's cell.
        /// </summary>
        public DataTemplate? Template
        {
            get => this.template;
            set
            {
                this.template = value;
                this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(this.Template)));
            }
        }
    }
}
