/*
 * Builds, in code, a data template for a chart tooltip: a bold title, a thin divider, and a row
 * holding a round marker and two labels bound to the tooltip item. The template's colors, theme
 * fills and value converter all come from GetTooltipResource. That method looks up a key in the
 * page's resources first and then in the application's.
 */
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Shapes;
using Syncfusion.Maui.Charts;
using SampleBrowser.Maui.Base;

namespace SampleBrowser.Maui.CartesianChart.SfCartesianChart
{
	public partial class StackedArea100Chart : SampleView
	{
		public StackedArea100Chart()
		{
			InitializeComponent();
		}

		private DataTemplate CreateMaliTooltipTemplate()
		{
			// The factory runs each time the template is instantiated, so every tooltip gets its
			// own view tree and a fresh resource lookup.
			return new DataTemplate(() =>
			{
				var contentBackground = GetTooltipResource("ContentBackground");
				// The as cast leaves the converter null if the key is missing or holds another
				// type, and the bindings then pass the item through unconverted.
				var valueConverter = GetTooltipResource("ValueConverter") as IValueConverter;

				var root = new StackLayout();

				var title = new Label
				{
					Text = "Mali",
					HorizontalTextAlignment = TextAlignment.Center,
					HorizontalOptions = LayoutOptions.Center,
					VerticalTextAlignment = TextAlignment.Center,
					FontAttributes = FontAttributes.Bold,
					FontFamily = "Helvetica",
					Margin = new Thickness(0, 2, 0, 2),
					FontSize = 12.5
				};
				// SetValue takes the resource typed as object, and a missing key sets null here.
				title.SetValue(Label.TextColorProperty, contentBackground);
				root.Children.Add(title);

				var divider = new BoxView
				{
					HeightRequest = 1,
					WidthRequest = 75
				};
				divider.SetValue(BoxView.ColorProperty, contentBackground);
				root.Children.Add(divider);

				var row = new StackLayout
				{
					Orientation = StackOrientation.Horizontal,
					VerticalOptions = LayoutOptions.Fill,
					Spacing = 0,
					Padding = new Thickness(3),
					Margin = new Thickness(0),
					HorizontalOptions = LayoutOptions.Center
				};

				var marker = new Ellipse
				{
					StrokeThickness = 2,
					HeightRequest = 10,
					WidthRequest = 10,
					Margin = new Thickness(0, 1, 3, 0)
				};
				marker.SetValue(Shape.StrokeProperty, contentBackground);
				// The fill follows the current light or dark app theme, choosing between two
				// separate resource entries.
				marker.SetAppTheme<object>(Shape.FillProperty, GetTooltipResource("series4Light"), GetTooltipResource("series4Dark"));
				row.Children.Add(marker);

				var yearLabel = new Label
				{
					VerticalTextAlignment = TextAlignment.Center,
					HorizontalOptions = LayoutOptions.Start,
					FontFamily = "Helvetica",
					FontSize = 12,
					Margin = new Thickness(3, 0, 3, 0)
				};
				// Both labels bind to the same Item and differ only in the converter parameter
				// they pass.
				yearLabel.SetBinding(Label.TextProperty, new Binding("Item", converter: valueConverter, converterParameter: "Year"));
				yearLabel.SetValue(Label.TextColorProperty, contentBackground);
				row.Children.Add(yearLabel);

				var valueLabel = new Label
				{
					VerticalTextAlignment = TextAlignment.Center,
					HorizontalOptions = LayoutOptions.End,
					FontFamily = "Helvetica",
					Margin = new Thickness(0, 0, 3, 0),
					FontSize = 12
				};
				// StringFormat is applied after the converter, so a converted value of 42 displays
				// as " :  42".
				valueLabel.SetBinding(Label.TextProperty, new Binding("Item", converter: valueConverter, converterParameter: "Mali", stringFormat: " :  {0}"));
				valueLabel.SetValue(Label.TextColorProperty, contentBackground);
				row.Children.Add(valueLabel);

				root.Children.Add(row);
				return root;
			});
		}

		private object GetTooltipResource(string key)
		{
			// For the same key, page-level resources take priority over application-level ones.
			if (Resources != null && Resources.TryGetValue(key, out var value))
			{
				return value;
			}

			if (Application.Current != null && Application.Current.Resources.TryGetValue(key, out value))
			{
				return value;
			}

			// Null when neither dictionary has the key, so callers set null colors or fills
			// instead of failing.
			return null;
		}
	}
}
