namespace SampleBrowser.Maui.DataForm.SfDataForm
{
	using Syncfusion.Maui.DataForm;
	using Syncfusion.Maui.Popup;

	/// <summary>
	/// Hooks the Send button of the page it is attached to: the feedback is validated, and the popup
	/// says whether it was sent. The controls are found by their x:Name, so "Send", "feedbackForm" and
	/// "popup" must match the names in FeedbackForm.xaml.
	/// </summary>
	public class FeedbackFormBehavior : Behavior<VisualElement>
	{
		/// <summary>
		/// Called when attached to view.
		/// </summary>
		/// <param name="bindable">The bindable.</param>
		protected override void OnAttachedTo(VisualElement bindable)
		{
			base.OnAttachedTo(bindable);

			((Button)bindable.FindByName("Send")).Clicked += this.OnSendClicked;
		}

		/// <summary>
		/// Called when detached from view.
		/// </summary>
		/// <param name="bindable">The bindable.</param>
		protected override void OnDetachingFrom(VisualElement bindable)
		{
			base.OnDetachingFrom(bindable);

			((Button)bindable.FindByName("Send")).Clicked -= this.OnSendClicked;
		}

		/// <summary>
		/// Validates the form and says in the popup whether it went through.
		/// </summary>
		private void OnSendClicked(object? sender, EventArgs e)
		{
			var button = (Button)sender!;
			string message = ((SfDataForm)button.FindByName("feedbackForm")).Validate() ? "Thank you for your feedback!" : "Please check all Mandatory fields!";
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
