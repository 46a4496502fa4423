/*
 * Builds a data template for a chart tooltip: a bold "Ethiopia" title, a thin separator, then a
 * row with a filled circle marker and two labels bound to the tooltip's Item through a shared
 * converter. Colors and the converter come from FindResource, which checks the page's resources
 * before the application's. Each resource lookup runs inside the template factory, so it repeats
 * every time a tooltip view is created.
 */
#nullable disable

using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Shapes;
using SampleBrowser.Maui.Base;

namespace SampleBrowser.Maui.CartesianChart.SfCartesianChart;

public partial class StackedArea100Chart : SampleView
{
	public StackedArea100Chart()
	{
		InitializeComponent();
	}

	private void OnParentSizeChanged(object sender, EventArgs e)
	{
	}

	private DataTemplate CreateEthiopiaTooltipTemplate()
	{
		return new DataTemplate(() =>
		{
			// Resolved once per template instance and reused for text, separator and stroke; it is
			// null if neither dictionary holds the key.
			object contentBackground = FindResource("ContentBackground");

			var layout = new StackLayout();

			var titleLabel = new Label
			{
				Text = "Ethiopia",
				HorizontalTextAlignment = TextAlignment.Center,
				HorizontalOptions = LayoutOptions.Center,
				VerticalTextAlignment = TextAlignment.Center,
				FontAttributes = FontAttributes.Bold,
				FontFamily = "Helvetica",
				Margin = new Thickness(0, 2, 0, 2),
				FontSize = 12.5
			};
			// Passing the same value for light and dark keeps this color fixed across themes.
			titleLabel.SetAppTheme<object>(Label.TextColorProperty, contentBackground, contentBackground);
			layout.Children.Add(titleLabel);

			var separator = new BoxView
			{
				HeightRequest = 1,
				WidthRequest = 75
			};
			separator.SetAppTheme<object>(BoxView.ColorProperty, contentBackground, contentBackground);
			layout.Children.Add(separator);

			var valueLayout = new StackLayout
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
			marker.SetAppTheme<object>(Shape.StrokeProperty, contentBackground, contentBackground);
			// Only the marker fill changes with the theme, switching between the two series
			// resources.
			marker.SetAppTheme<object>(Shape.FillProperty, FindResource("series3Light"), FindResource("series3Dark"));
			valueLayout.Children.Add(marker);

			// The as cast yields null when the key is missing or holds another type, and the
			// bindings then pass Item through without conversion.
			var converter = FindResource("ValueConverter") as IValueConverter;

			var yearLabel = new Label
			{
				VerticalTextAlignment = TextAlignment.Center,
				HorizontalOptions = LayoutOptions.Start,
				FontFamily = "Helvetica",
				FontSize = 12,
				Margin = new Thickness(3, 0, 3, 0)
			};
			yearLabel.SetBinding(Label.TextProperty, new Binding("Item", converter: converter, converterParameter: "Year"));
			yearLabel.SetAppTheme<object>(Label.TextColorProperty, contentBackground, contentBackground);
			valueLayout.Children.Add(yearLabel);

			var valueLabel = new Label
			{
				VerticalTextAlignment = TextAlignment.Center,
				HorizontalOptions = LayoutOptions.End,
				FontFamily = "Helvetica",
				Margin = new Thickness(0, 0, 3, 0),
				FontSize = 12
			};
			// The format wraps the converted value, so an output of 40 is shown as " :  40".
			valueLabel.SetBinding(Label.TextProperty, new Binding("Item", converter: converter, converterParameter: "Ethiopia", stringFormat: " :  {0}"));
			valueLabel.SetAppTheme<object>(Label.TextColorProperty, contentBackground, contentBackground);
			valueLayout.Children.Add(valueLabel);

			layout.Children.Add(valueLayout);

			return layout;
		});
	}

	/// <summary>
	/// Page resources win over application resources on a duplicate key; null means neither has it.
	/// </summary>
	private object FindResource(string key)
	{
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
