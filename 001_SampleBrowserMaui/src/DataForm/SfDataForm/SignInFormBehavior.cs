namespace SampleBrowser.Maui.DataForm.SfDataForm
{
	using Syncfusion.Maui.DataForm;
	using Syncfusion.Maui.Popup;

	/// <summary>
	/// Hooks the Sign In button of the page it is attached to: the form is validated, and the popup
	/// says whether the user is signed in. The controls are found by their x:Name, so "signInButton",
	/// "signInForm" and "popup" must match the names in SignInForm.xaml.
	/// </summary>
	public class SignInFormBehavior : Behavior<VisualElement>
	{
		/// <summary>
		/// Called when attached to view.
		/// </summary>
		/// <param name="bindable">The bindable.</param>
		protected override void OnAttachedTo(VisualElement bindable)
		{
			base.OnAttachedTo(bindable);

			((Button)bindable.FindByName("signInButton")).Clicked += this.OnSignInButtonClicked;
		}

		/// <summary>
		/// Called when detached from view.
		/// </summary>
		/// <param name="bindable">The bindable.</param>
		protected override void OnDetachingFrom(VisualElement bindable)
		{
			base.OnDetachingFrom(bindable);

			((Button)bindable.FindByName("signInButton")).Clicked -= this.OnSignInButtonClicked;
		}

		/// <summary>
		/// Validates the form and says in the popup whether it went through.
		/// </summary>
		private void OnSignInButtonClicked(object? sender, EventArgs e)
		{
			var button = (Button)sender!;
			string message = ((SfDataForm)button.FindByName("signInForm")).Validate() ? "Signed in successfully!" : "Please enter a valid email and password!";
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
