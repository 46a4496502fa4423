using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace SampleBrowser.Maui.Calendar.SfCalendar
{
	/// <summary>
	/// The view model of the calendar's getting started sample: the calendar's corner radius, which
	/// the corner radius slider sets.
	/// </summary>
	public class ViewModel : INotifyPropertyChanged
	{
		private double cornerRadius = 10;

		/// <inheritdoc/>
		public event PropertyChangedEventHandler? PropertyChanged;

		/// <summary>
		/// Gets or sets the calendar's corner radius.
		/// </summary>
		public double CornerRadius
		{
			get => this.cornerRadius;
			set
			{
				this.cornerRadius = value;
				this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(this.CornerRadius)));
			}
		}
	}
}
