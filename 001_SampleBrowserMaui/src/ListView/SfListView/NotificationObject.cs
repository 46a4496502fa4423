using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace SampleBrowser.Maui.ListView.SfListView
{
    /// <summary>
    /// The base of the list view samples' models and view models whose values change while shown.
    /// </summary>
    public class NotificationObject : INotifyPropertyChanged
    {
        /// <summary>
        /// Occurs when a property value changes.
        /// </summary>
        public event PropertyChangedEventHandler? PropertyChanged;

        /// <summary>
        /// Sets a field and raises <see cref="PropertyChanged"/> when its value changes.
        /// </summary>
        /// <typeparam name="T">The field's type.</typeparam>
        /// <param name="field">The field.</param>
        /// <param name="value">The new value.</param>
        /// <param name="propertyName">The property's name.</param>
        protected void SetProperty<T>(ref T field, T value, [CallerMemberName] string? propertyName = null)
        {
            if (!EqualityComparer<T>.Default.Equals(field, value))
            {
                field = value;
                this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
