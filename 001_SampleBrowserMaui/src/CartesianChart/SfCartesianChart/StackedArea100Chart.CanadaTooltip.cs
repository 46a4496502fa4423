/*
 * Builds the stacked area 100 chart sample page and the content of a tooltip that shows a title, a
 * divider and a row with a coloured marker, a year and a value. The constructor gives the page its
 * view model as binding context. The tooltip template uses GetResource for its colours and
 * converter. GetResource checks the page's resources first and then the application's.
 */
using Syncfusion.Maui.Charts;
using SampleBrowser.Maui.Base;
using Syncfusion.Maui.Core;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Shapes;
using Microsoft.Maui.Controls.Xaml;

namespace SampleBrowser.Maui.CartesianChart.SfCartesianChart
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class StackedArea100Chart : SampleView
	{
		public StackedArea100Chart()
		{
#nullable disable
			// The view model is the binding context, which the elements built from the XAML
			// inherit for their bindings.
			this.BindingContext = new StackedArea100ChartViewModel();
#nullable restore
			InitializeComponent();
		}

		private DataTemplate CreateTooltipTemplate()
		{
			// The factory runs each time the template is used, so each tooltip gets its own new
			// controls rather than sharing one tree.
			return new DataTemplate(() =>
			{
				var layout = new StackLayout();

				var title = new Label
				{
					Text = "Canada",
					HorizontalTextAlignment = TextAlignment.Center,
					HorizontalOptions = LayoutOptions.Center,
					VerticalTextAlignment = TextAlignment.Center,
					FontAttributes = FontAttributes.Bold,
					FontFamily = "Helvetica",
					Margin = new Thickness(0, 2, 0, 2),
					FontSize = 12.5
				};
				title.SetValue(Label.TextColorProperty, GetResource("ContentBackground"));
				layout.Children.Add(title);

				var divider = new BoxView
				{
					HeightRequest = 1,
					WidthRequest = 75
				};
				divider.SetValue(BoxView.ColorProperty, GetResource("ContentBackground"));
				layout.Children.Add(divider);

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
				marker.SetValue(Shape.StrokeProperty, GetResource("ContentBackground"));
				// SetAppTheme uses the light or dark fill for the current app theme and changes it
				// when the theme changes.
				marker.SetAppTheme(Shape.FillProperty, GetResource("series2Light"), GetResource("series2Dark"));
				row.Children.Add(marker);

				// The as cast gives null if the resource is missing or is not an IValueConverter,
				// and then the bindings below show Item without conversion.
				var converter = GetResource("ValueConverter") as IValueConverter;

				var yearLabel = new Label
				{
					VerticalTextAlignment = TextAlignment.Center,
					HorizontalOptions = LayoutOptions.Start,
					FontFamily = "Helvetica",
					FontSize = 12,
					Margin = new Thickness(3, 0, 3, 0)
				};
				// The converter parameter tells the converter which field of the bound Item to
				// return, here the year.
				yearLabel.SetBinding(Label.TextProperty, new Binding("Item", converter: converter, converterParameter: "Year"));
				yearLabel.SetValue(Label.TextColorProperty, GetResource("ContentBackground"));
				row.Children.Add(yearLabel);

				var valueLabel = new Label
				{
					VerticalTextAlignment = TextAlignment.Center,
					HorizontalOptions = LayoutOptions.End,
					FontFamily = "Helvetica",
					Margin = new Thickness(0, 0, 3, 0),
					FontSize = 12
				};
				// The string format is applied to the converter's result, so a value of 12 is
				// shown as " :  12".
				valueLabel.SetBinding(Label.TextProperty, new Binding("Item", converter: converter, converterParameter: "Canada", stringFormat: " :  {0}"));
				valueLabel.SetValue(Label.TextColorProperty, GetResource("ContentBackground"));
				row.Children.Add(valueLabel);

				layout.Children.Add(row);
				return layout;
			});
		}

		/// <summary>
		/// Page keys override application keys with the same name. If neither has the key, null is
		/// returned and the SetValue callers set the property to null.
		/// </summary>
		private object GetResource(string key)
		{
			if (Resources != null && Resources.TryGetValue(key, out var value))
				return value;

			if (Application.Current != null && Application.Current.Resources.TryGetValue(key, out value))
				return value;

			return null;
		}
	}
}
