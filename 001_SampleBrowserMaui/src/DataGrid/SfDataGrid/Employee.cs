using System.ComponentModel;

namespace SampleBrowser.Maui.DataGrid
{
    /// <content>
    /// Change notification.
    /// </content>
    public partial class Employee
    {
        /// <inheritdoc/>
        public event PropertyChangedEventHandler? PropertyChanged;

        /// <summary>
        /// Tells the property's bindings that it changed.
        /// </summary>
        /// <param name="propertyName">The property.</param>
        private void RaisePropertyChanged(string propertyName)
        {
            this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
