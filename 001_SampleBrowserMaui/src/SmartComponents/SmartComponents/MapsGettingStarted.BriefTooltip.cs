/*
 * Builds the tooltip template for map markers: a rounded card with a picture on top, then bold
 * name text and smaller details text, each bound to the marker's data item. Colors come from named
 * resources, which are looked up first in the page's own dictionary, then in the application's,
 * and are applied as theme values.
 */
namespace SampleBrowser.Maui.SmartComponents.SmartComponents
{
	using Microsoft.Maui;
	using Microsoft.Maui.Controls;
	using Microsoft.Maui.Graphics;
	using SampleBrowser.Maui.Base;
	using Syncfusion.Maui.Maps;
	using Microsoft.Maui.Controls.Shapes;
	public partial class MapsGettingStarted : SampleView
	{
		private DataTemplate CreateTooltipTemplate()
		{
			// The factory builds a fresh set of controls each time the template is instantiated.
			return new DataTemplate(() =>
			{
				var border = new Border
				{
					Margin = new Thickness(0),
					Padding = new Thickness(0),
					WidthRequest = 250,
					StrokeShape = new RoundRectangle { CornerRadius = new CornerRadius(10) }
				};
				SetThemeResource(border, VisualElement.BackgroundColorProperty, "ContentBackground");

				var stackLayout = new StackLayout
				{
					BackgroundColor = Colors.Transparent,
					Orientation = StackOrientation.Vertical
				};

				var image = new Image
				{
					HeightRequest = 120,
					Margin = new Thickness(0),
					WidthRequest = 250,
					Aspect = Aspect.AspectFill
				};
				// Each binding path starts at DataItem, so the bound object needs a data item that
				// exposes Image, Name and Details.
				image.SetBinding(Image.SourceProperty, new Binding("DataItem.Image"));
				stackLayout.Children.Add(image);

				var nameLabel = new Label();
				Grid.SetRow(nameLabel, 1);
				nameLabel.SetBinding(Label.TextProperty, new Binding("DataItem.Name"));
				SetThemeResource(nameLabel, Label.TextColorProperty, "ContentForeground");
				nameLabel.FontAttributes = FontAttributes.Bold;
				nameLabel.FontSize = 12;
				nameLabel.LineBreakMode = LineBreakMode.WordWrap;
				nameLabel.Padding = new Thickness(10, 5, 0, 0);
				stackLayout.Children.Add(nameLabel);

				var detailsLabel = new Label();
				Grid.SetRow(detailsLabel, 2);
				detailsLabel.SetBinding(Label.TextProperty, new Binding("DataItem.Details"));
				SetThemeResource(detailsLabel, Label.TextColorProperty, "ContentForegroundAlt1");
				detailsLabel.LineBreakMode = LineBreakMode.WordWrap;
				detailsLabel.FontSize = 10;
				detailsLabel.Padding = new Thickness(10, 0, 0, 5);
				stackLayout.Children.Add(detailsLabel);

				border.Content = stackLayout;
				return border;
			});
		}

		private void SetThemeResource(BindableObject target, BindableProperty property, string key)
		{
			object value = FindResource(key);
			// The same value is passed for light and dark, so the color does not change with the
			// system theme. A null from FindResource is set as it is.
			target.SetAppTheme(property, value, value);
		}

		private object FindResource(string key)
		{
			// If both dictionaries have the key, the page's value wins. If neither has it, null is
			// returned.
			if (Resources != null && Resources.TryGetValue(key, out var value))
			{
				return value;
			}

			if (Application.Current != null && Application.Current.Resources.TryGetValue(key, out value))
			{
				return value;
			}

			return null;
		}
	}
}
