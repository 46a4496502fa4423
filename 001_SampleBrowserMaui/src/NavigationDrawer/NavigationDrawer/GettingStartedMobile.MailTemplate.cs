/*
 * Builds the rows of the mailList control in code rather than XAML: the constructor assigns a
 * DataTemplate whose factory makes one fixed grid per item. Each grid binds an avatar with an
 * overlaid profile name, a sender name, a subject, a description, a date and two flag icons to
 * properties of the item. Colours and converters come from GetResource, which checks the page's
 * resources before the application's, and every colour is set per app theme with a light and a
 * dark value.
 */
using Microsoft.Maui.Controls;
using Microsoft.Maui;
using Microsoft.Maui.Graphics;
using SampleBrowser.Maui.Base;

namespace SampleBrowser.Maui.NavigationDrawer.NavigationDrawer
{
	public partial class GettingStartedMobile : SampleView
	{
		public GettingStartedMobile()
		{
			InitializeComponent();
			// mailList is set up by InitializeComponent, so the template can only be assigned
			// after that call.
			this.mailList.ItemTemplate = this.CreateMailTemplate();
		}

		/// <summary>
		/// Page-level entries win over application-level ones with the same key; the result is null
		/// when neither dictionary has the key or there is no current application.
		/// </summary>
		private object GetResource(string key)
		{
			if (Resources.TryGetValue(key, out var value))
			{
				return value;
			}

			if (Application.Current != null && Application.Current.Resources.TryGetValue(key, out value))
			{
				return value;
			}

			return null;
		}

		private DataTemplate CreateMailTemplate()
		{
			// The factory runs once for each cell the list creates, so every item gets its own
			// grid and resources are looked up again each time.
			return new DataTemplate(() =>
			{
				var grid = new Grid
				{
					ColumnSpacing = 12,
					Margin = new Thickness(16, 14, 16, 14)
				};
				// Rows are 24/2/24/4/20, so with the 14 top and bottom margins each item is 102
				// units tall; the 2 and 4 rows only add spacing.
				grid.RowDefinitions.Add(new RowDefinition(new GridLength(24)));
				grid.RowDefinitions.Add(new RowDefinition(new GridLength(2)));
				grid.RowDefinitions.Add(new RowDefinition(new GridLength(24)));
				grid.RowDefinitions.Add(new RowDefinition(new GridLength(4)));
				grid.RowDefinitions.Add(new RowDefinition(new GridLength(20)));
				grid.ColumnDefinitions.Add(new ColumnDefinition(new GridLength(42)));
				grid.ColumnDefinitions.Add(new ColumnDefinition(GridLength.Star));
				grid.ColumnDefinitions.Add(new ColumnDefinition(new GridLength(50)));

				var profileGrid = new Grid
				{
					Margin = new Thickness(0, 0, 0, 0),
					HorizontalOptions = LayoutOptions.Center,
					VerticalOptions = LayoutOptions.Start
				};
				Grid.SetRow(profileGrid, 0);
				Grid.SetColumn(profileGrid, 0);
				// Spanning rows 0 to 2 gives the avatar a 50-unit band (24+2+24) for its 42-unit
				// image, which sits at the top of that band.
				Grid.SetRowSpan(profileGrid, 3);

				var image = new Image
				{
					HeightRequest = 42,
					WidthRequest = 42
				};
				// If the converter key is missing or is not an IValueConverter, the cast yields
				// null and the binding has no converter.
				image.SetBinding(Image.SourceProperty, new Binding("Image", converter: GetResource("imageconverter") as IValueConverter));
				profileGrid.Children.Add(image);

				var profileName = new Label
				{
					TextColor = Colors.White,
					FontSize = 14,
					HorizontalOptions = LayoutOptions.Center,
					VerticalOptions = LayoutOptions.Center,
					VerticalTextAlignment = TextAlignment.Center,
					FontFamily = "Roboto-Regular",
					CharacterSpacing = 0.25
				};
				profileName.SetBinding(Label.TextProperty, new Binding("ProfileName"));
				// profileGrid has no rows or columns, so the name label is drawn centred on top of
				// the image.
				profileGrid.Children.Add(profileName);
				grid.Children.Add(profileGrid);

				var name = new Label
				{
					FontFamily = "Roboto-Medium",
					FontSize = 14,
					Margin = new Thickness(0, 2, 0, 0),
					LineBreakMode = LineBreakMode.TailTruncation,
					CharacterSpacing = 0.25
				};
				Grid.SetRow(name, 0);
				Grid.SetColumn(name, 1);
				name.SetBinding(Label.TextProperty, new Binding("Name"));
				// SetAppTheme takes the light value first, so the keys ending in Light are used in
				// light mode.
				name.SetAppTheme(Label.TextColorProperty, GetResource("TileTextColourLight"), GetResource("TileTextColour"));
				grid.Children.Add(name);

				var subject = new Label
				{
					Margin = new Thickness(0, 0, 58, 0),
					FontFamily = "Roboto-Medium",
					FontSize = 14,
					LineBreakMode = LineBreakMode.TailTruncation,
					CharacterSpacing = 0.25
				};
				Grid.SetRow(subject, 2);
				Grid.SetColumn(subject, 1);
				// The subject spans into the 50-unit icon column, and its 58 right margin keeps
				// its text clear of the icons in that column.
				Grid.SetColumnSpan(subject, 2);
				subject.SetBinding(Label.TextProperty, new Binding("Subject"));
				subject.SetAppTheme(Label.TextColorProperty, GetResource("TileTextColourLight"), GetResource("TileTextColour"));
				grid.Children.Add(subject);

				var description = new Label
				{
					FontFamily = "Roboto-Regular",
					FontSize = 13,
					Margin = new Thickness(0, 0, 26, 0),
					LineBreakMode = LineBreakMode.TailTruncation
				};
				Grid.SetRow(description, 4);
				Grid.SetColumn(description, 1);
				// Nothing else sits in row 4, so the description can run into the icon column,
				// held back only by a 26 right margin.
				Grid.SetColumnSpan(description, 2);
				description.SetBinding(Label.TextProperty, new Binding("Description"));
				description.SetAppTheme(Label.TextColorProperty, GetResource("TileTextColourAlt1Light"), GetResource("TileTextColourAlt1"));
				grid.Children.Add(description);

				var date = new Label
				{
					StyleId = "date",
					FontFamily = "Roboto-Regular",
					HorizontalOptions = LayoutOptions.End,
					HorizontalTextAlignment = TextAlignment.End,
					FontSize = 11
				};
				Grid.SetRow(date, 0);
				Grid.SetColumn(date, 2);
				date.SetBinding(Label.TextProperty, new Binding("Date", converter: GetResource("dateTimeConverter") as IValueConverter));
				date.SetAppTheme(Label.TextColorProperty, GetResource("TileTextColourAlt1Light"), GetResource("TileTextColourAlt1"));
				grid.Children.Add(date);

				var attachment = new Label
				{
					Rotation = 45,
					Text = "\uE771",
					FontSize = 16,
					FontFamily = "MauiSampleFontIcon",
					HorizontalOptions = LayoutOptions.End,
					VerticalOptions = LayoutOptions.Center
				};
				Grid.SetRow(attachment, 2);
				Grid.SetColumn(attachment, 2);
				attachment.SetAppTheme(Label.TextColorProperty, GetResource("IconColourLight"), GetResource("IconColour"));
				// Visibility follows the item's IsAttached value instead of the glyph text
				// changing.
				attachment.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsAttached"));
				grid.Children.Add(attachment);

				var important = new Label
				{
					Text = "\uE796",
					FontSize = 16,
					FontFamily = "MauiSampleFontIcon",
					HorizontalOptions = LayoutOptions.End,
					VerticalOptions = LayoutOptions.Center
				};
				Grid.SetRow(important, 2);
				// This shares its cell and right alignment with the attachment label, so when
				// IsAttached and IsImportant are both true the two glyphs draw in the same spot.
				Grid.SetColumn(important, 2);
				important.SetAppTheme(Label.TextColorProperty, GetResource("IconColourLight"), GetResource("IconColour"));
				important.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsImportant"));
				grid.Children.Add(important);

				return grid;
			});
		}
	}
}
