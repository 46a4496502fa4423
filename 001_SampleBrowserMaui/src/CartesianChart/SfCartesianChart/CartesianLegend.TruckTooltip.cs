/*
 * Builds the code-side part of a chart legend sample page: the constructor loads its markup, and a
 * helper produces a tooltip template for a truck series. The template's labels bind the tooltip's
 * Item through a value converter found by key. Its colors come from the application-level
 * ContentBackground resource.
 */
namespace SampleBrowser.Maui.CartesianChart.SfCartesianChart;

#region Usings
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Shapes;
using Microsoft.Maui.Graphics;
using SampleBrowser.Maui.Base;
#endregion

#pragma warning disable IDE1006

public partial class CartesianLegend : SampleView
{
	#region Constructor

	public CartesianLegend()
    {
        this.InitializeComponent();
    }
	#endregion

	#region Methods

    /// <summary>
    /// Searches the page dictionary first, so a page-level entry shadows an application-wide one
    /// with the same key. Returns null when neither dictionary has the key or no application
    /// exists.
    /// </summary>
    private object GetResource(string key)
    {
        if (this.Resources.TryGetValue(key, out var value))
        {
            return value;
        }

        // The null check on Application.Current covers running without an application instance.
        if (Application.Current != null && Application.Current.Resources.TryGetValue(key, out value))
        {
            return value;
        }

        return null;
    }

    private DataTemplate CreateTooltipTemplate()
    {
        // The factory lambda runs each time the template is instantiated, so every tooltip gets
        // its own controls and does its own converter lookup.
        return new DataTemplate(() =>
        {
            // A failed lookup, or a resource that is not an IValueConverter, leaves this null. The
            // bindings then pass Item through unconverted.
            var valueConverter = this.GetResource("ValueConverter") as IValueConverter;

            var nameLabel = new Label
            {
                HorizontalOptions = LayoutOptions.Center,
                VerticalTextAlignment =  TextAlignment.Center,
                TextColor = (Color)Application.Current.Resources["ContentBackground"],
                FontFamily = "Helvetica",
                FontSize = 12,
                Margin = new Thickness(3, 0, 3, 0),
            };
            // Both labels bind the same Item path. The converter parameter, "Name" here and
            // "Value" below, selects which part each label shows.
            nameLabel.SetBinding(Label.TextProperty, new Binding("Item", converter: valueConverter, converterParameter: "Name"));

            var valueLabel = new Label
            {
                HorizontalOptions = LayoutOptions.Center,
                VerticalTextAlignment =  TextAlignment.Center,
                TextColor = (Color)Application.Current.Resources["ContentBackground"],
                FontFamily = "Helvetica",
                FontSize = 12,
                Margin = new Thickness(0, 0, 3, 0),
            };
            // The string format prefixes the converted value, so a value of 40 displays as " :
            // 40" beside the name.
            valueLabel.SetBinding(Label.TextProperty, new Binding("Item", converter: valueConverter, converterParameter: "Value", stringFormat: " :  {0}"));

            return new VerticalStackLayout()
            {
                Children =
                {
                    new Label
                    {
                        Text = "Truck",
                        HorizontalTextAlignment = TextAlignment.Center,
                        HorizontalOptions = LayoutOptions.Center,
                        VerticalTextAlignment =  TextAlignment.Center,
                        TextColor = (Color)Application.Current.Resources["ContentBackground"],
                        FontAttributes = FontAttributes.Bold,
                        FontFamily = "Helvetica",
                        Margin = new Thickness(0, 2, 0, 2),
                        FontSize = 12,
                    },

                    new BoxView{HeightRequest = 1, WidthRequest = 100, Color = (Color)Application.Current.Resources["ContentBackground"]},

                        new HorizontalStackLayout()
                        {
                            HorizontalOptions = LayoutOptions.Center,
                            VerticalOptions = LayoutOptions.Fill,
                            Spacing = 0,
                            Padding = new Thickness(3),
                            Margin = new Thickness(0),
                            Children =
                            {
                                new Ellipse
                                {
                                    // The outline uses the shared ContentBackground color like the
                                    // text, while the fill is a fixed color.
                                    Stroke = new SolidColorBrush((Color)Application.Current.Resources["ContentBackground"]),
                                    StrokeThickness = 2,
                                    HorizontalOptions = LayoutOptions.Center,
                                    HeightRequest = 10,
                                    WidthRequest = 10,
                                    Fill = new SolidColorBrush(Color.FromArgb("#04ABC1")),
                                    Margin = new Thickness(0,3,3,0),
                                },

                                nameLabel,
                                valueLabel
                            }
                        },
                    }
            };
        });
    }

	#endregion
}
