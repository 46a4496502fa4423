using SampleBrowser.Maui.Base;
using Syncfusion.Maui.Popup;

namespace SampleBrowser.Maui.DataForm.SfDataForm
{
	/// <summary>
	/// Page to show the payment form.
	/// </summary>
	public partial class PaymentForm : SampleView
	{
		#region Constructor

		/// <summary> 
		/// Initializes a new instance of the <see cref="PaymentForm"/> class.
		/// </summary>
		public PaymentForm()
		{
			// Builds the XAML tree, which creates the view model and attaches the payment
			// behavior.
			this.InitializeComponent();
		}

		#endregion
	}
}
