/*
 * Builds a contact entry sample around an SfDataForm and adds a behavior that hooks into the
 * page's named controls to check input and style the generated editors. When attached, the
 * behavior finds the save button and the data form by name and subscribes to their events. Each
 * save click validates the form and fills a shared popup with either a success message or a
 * reminder about mandatory fields before showing it. While the form generates its items, the
 * behavior gives chosen text and multiline editors an icon label as their leading view, picked by
 * field name.
 */
using Microsoft.Maui;

namespace SampleBrowser.Maui.DataForm.SfDataForm
{
	using Syncfusion.Maui.DataForm;
	using Syncfusion.Maui.Inputs;
	using Syncfusion.Maui.Popup;
	using SampleBrowser.Maui.Base;
	using SampleBrowser.Maui.Base.Converters;
	/// <summary>
	/// Defines the necessary controls that can be utilised to generate a contact form using <see cref="SfDataForm"/>.
	/// </summary>
	public partial class ContactForm : SampleView
	{
		public ContactForm()
		{
			// Loads the XAML-defined layout, which creates the named elements such as the form,
			// save button and popup that the behavior later finds by name.
			InitializeComponent();
		}

	}

	#region For controlling InputValidation

	/// <summary>
	/// Adds validation feedback and field icons to a ContactForm; the attached element is cast to
	/// ContactForm, so it is meant to be attached only to that page.
	/// </summary>
	public class ContactFormBehavior : Behavior<VisualElement>
	{
		/// <summary>
		/// Called when attached to view.
		/// </summary>
		/// <param name="bindable">The bindable.</param>
		protected override void OnAttachedTo(VisualElement bindable)
		{
			// Runs the base attach logic before subscribing, so the behavior's own setup follows
			// the standard binding steps.
			base.OnAttachedTo(bindable);

			((bindable as ContactForm).FindByName("saveButton") as Button).Clicked += this.OnSaveButtonClicked;

			((bindable as ContactForm).FindByName("contactForm") as SfDataForm).GenerateDataFormItem += this.OnGenerateDataFormItem;
		}

		/// <summary>
		/// Called when detached from view.
		/// </summary>
		/// <param name="bindable">The bindable.</param>
		protected override void OnDetachingFrom(VisualElement bindable)
		{
			// Only the save button handler is removed here; the form's item generation handler
			// stays subscribed.
			base.OnDetachingFrom(bindable);

			((bindable as ContactForm).FindByName("saveButton") as Button).Clicked -= OnSaveButtonClicked;
		}

		/// <summary>
		/// Gets called while clicking the button.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void OnSaveButtonClicked(object sender, EventArgs e)
		{
			// Looks up the form by name starting from the button that raised the click, which
			// resolves through the page's name scope.
			var contactForm = (sender as Button).FindByName("contactForm") as SfDataForm;

			// The null check comes first, so a missing form skips Validate and falls through to
			// the error branch as well.
			if (contactForm != null && contactForm.Validate())
			{
				var popup = (sender as Button).FindByName("popup") as SfPopup;
				if (popup != null)
				{
					// Replaces the popup content on each click, so the same popup shows whichever
					// message belongs to the latest validation result.
					popup.ContentTemplate = new DataTemplate(() =>
					{
						Label label = new Label();

						label.Margin = new Thickness(5, 15, 5, 5);

						label.HorizontalTextAlignment = TextAlignment.Center;

						label.Text = "Your form submitted successfully!";

						return label;
					});

					popup.Show();
				}
			}
			else
			{
				// Reached both when validation fails and when no form named contactForm was found.
				var popup = (sender as Button).FindByName("popup") as SfPopup;
				if (popup != null)
				{
					popup.ContentTemplate = new DataTemplate(() =>
					{
						Label label = new Label();

						label.Margin = new Thickness(5, 15, 5, 5);

						label.HorizontalTextAlignment = TextAlignment.Center;

						label.Text = "Please check all Mandatory fields!";

						return label;
					});

					popup.Show();
				}
			}
		}

		/// <summary>
		/// Gets called while form is created.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="args"></param>
		private void OnGenerateDataFormItem(object? sender, GenerateDataFormItemEventArgs args)
		{
			// Only text editor items get icons here; items of other types pass through this block
			// unchanged.
			if (args.DataFormItem is DataFormTextEditorItem editorItem)
			{
				// Field names not listed keep the editor's default look with no leading view.
				switch (args.DataFormItem.FieldName)
				{
					case "FirstName":
					case "LastName":
					case "Name":
						// Each icon is a label drawn with the icon font, using the same size,
						// colour and height in every case; only the glyph changes per field.
						Label nameValidIcon = new Label() { Text = "\uE760", FontSize = 18, TextColor = Color.FromArgb("#1D2C72"), FontFamily = "SyncfusionIcon", HeightRequest = 24, VerticalTextAlignment = TextAlignment.Center };
						editorItem.LeadingView = nameValidIcon;
						break;
					case "Email":
						Label mailValidIcon = new Label() { Text = "\uE744", FontSize = 18, TextColor = Color.FromArgb("#1D2C72"), FontFamily = "SyncfusionIcon", HeightRequest = 24, VerticalTextAlignment = TextAlignment.Center };
						editorItem.LeadingView = mailValidIcon;
						break;
					case "Mobile":
						Label mobileValidIcon = new Label() { Text = "\uE763", FontSize = 18, TextColor = Color.FromArgb("#1D2C72"), FontFamily = "SyncfusionIcon", HeightRequest = 24, VerticalTextAlignment = TextAlignment.Center };
						editorItem.LeadingView = mobileValidIcon;
						break;
					case "Landline":
						Label landlineValidIcon = new Label() { Text = "\uE739", FontSize = 18, TextColor = Color.FromArgb("#1D2C72"), FontFamily = "SyncfusionIcon", HeightRequest = 24, VerticalTextAlignment = TextAlignment.Center };
						editorItem.LeadingView = landlineValidIcon;
						break;
					case "Address":
						Label addressValidIcon = new Label() { Text = "\uE76E", FontSize = 18, TextColor = Color.FromArgb("#1D2C72"), FontFamily = "SyncfusionIcon", HeightRequest = 24, VerticalTextAlignment = TextAlignment.Center };
						editorItem.LeadingView = addressValidIcon;
						break;
					case "City":
						Label cityValidIcon = new Label() { Text = "\uE75F", FontSize = 18, TextColor = Color.FromArgb("#1D2C72"), FontFamily = "SyncfusionIcon", HeightRequest = 24, VerticalTextAlignment = TextAlignment.Center };
						editorItem.LeadingView = cityValidIcon;
						break;
					case "State":
						Label stateValidIcon = new Label() { Text = "\uE75C", FontSize = 18, TextColor = Color.FromArgb("#1D2C72"), FontFamily = "SyncfusionIcon", HeightRequest = 24, VerticalTextAlignment = TextAlignment.Center };
						editorItem.LeadingView = stateValidIcon;
						break;
					// ZipCode is matched but deliberately left without a leading view.
					case "ZipCode":
						break;
				}
			}

			// Multiline editors are checked separately because they are a different item type, so
			// the Address icon is set here when that field is generated as a multiline item.
			if (args.DataFormItem is DataFormMultilineItem multilineItem)
			{
				switch (args.DataFormItem.FieldName)
				{
					case "Address":
						Label addressValidIcon = new Label() { Text = "\uE76E", FontSize = 18, TextColor = Color.FromArgb("#1D2C72"), FontFamily = "SyncfusionIcon", HeightRequest = 24, VerticalTextAlignment = TextAlignment.Center };
						multilineItem.LeadingView = addressValidIcon;
						break;

				}
			}
		}
	}
	#endregion
}
