namespace SampleBrowser.Maui.DataForm.SfDataForm
{
	using Syncfusion.Maui.DataForm;
	using Syncfusion.Maui.Popup;

	/// <summary>
	/// Hooks the Pay Now button of the page it is attached to: the card details are validated, and the
	/// popup says whether the payment went through. The controls are found by their x:Name, so
	/// "Submit", "paymentForm" and "popup" must match the names in PaymentForm.xaml.
	/// </summary>
	public class PaymentFormBehavior : Behavior<VisualElement>
	{
		/// <summary>
		/// Called when attached to view.
		/// </summary>
		/// <param name="bindable">The bindable.</param>
		protected override void OnAttachedTo(VisualElement bindable)
		{
			base.OnAttachedTo(bindable);

			((Button)bindable.FindByName("Submit")).Clicked += this.OnSubmitClicked;
		}

		/// <summary>
		/// Called when detached from view.
		/// </summary>
		/// <param name="bindable">The bindable.</param>
		protected override void OnDetachingFrom(VisualElement bindable)
		{
			base.OnDetachingFrom(bindable);

			((Button)bindable.FindByName("Submit")).Clicked -= this.OnSubmitClicked;
		}

		/// <summary>
		/// Validates the form and says in the popup whether it went through.
		/// </summary>
		private void OnSubmitClicked(object? sender, EventArgs e)
		{
			var button = (Button)sender!;
			string message = ((SfDataForm)button.FindByName("paymentForm")).Validate() ? "Your payment was successful!" : "Please enter valid card details!";
			var popup = (SfPopup)button.FindByName("popup");
			popup.ContentTemplate = new DataTemplate(() => new Label
			{
				Margin = new Thickness(5, 15, 5, 5),
				HorizontalTextAlignment = TextAlignment.Center,
				Text = message,
			});
			popup.Show();
		}
	}
}
