/*
 * Sets up a pull-to-refresh sample page: the constructor loads the XAML and gives it a new
 * PullToRefreshViewModel as its binding source. A private helper builds a list item template in
 * code, a rounded translucent card showing a bound weather icon, a converted date and a fixed
 * temperature line.
 */
using Microsoft.Maui.Controls.Shapes;
using SampleBrowser.Maui.Base;
using Syncfusion.Maui.Toolkit.PullToRefresh;

namespace SampleBrowser.Maui.PullToRefresh.SfPullToRefresh;

public partial class PullToRefreshView : SampleView
{
    public PullToRefreshView()
    {
        InitializeComponent();
        // Each page instance creates its own view model, which the XAML bindings use as their
        // source.
        BindingContext = new PullToRefreshViewModel();
    }

    private DataTemplate CreateListViewItemTemplate()
    {
        // The factory runs for each item the list realizes, so every item gets its own controls,
        // and their bindings read from that item.
        return new DataTemplate(() =>
        {
            var grid = new Grid();

            var listviewTemplate = new Border
            {
                BackgroundColor = Color.FromArgb("#A6FFFFFF"),
                StrokeShape = new RoundRectangle { CornerRadius = new CornerRadius(8) },
            };

            // The two 7-high rows pad the icon (28), date (18) and temperature (14) rows, and the
            // 4-unit spacing adds 16 more, giving a content height of 90.
            var content = new Grid
            {
                RowSpacing = 4,
                RowDefinitions =
                {
                    new RowDefinition(new GridLength(7)),
                    new RowDefinition(new GridLength(28)),
                    new RowDefinition(new GridLength(18)),
                    new RowDefinition(new GridLength(14)),
                    new RowDefinition(new GridLength(7)),
                },
            };

            var weatherIcon = new Label
            {
                TextColor = Color.FromArgb("#1C1B1F"),
                FontSize = 28,
                HorizontalOptions = LayoutOptions.Center,
                FontFamily = "MauiSampleFontIcon",
            };
            // The icon text is drawn with the icon font, so it renders as a glyph.
            weatherIcon.SetBinding(Label.TextProperty, new Binding("WeatherIcon"));
            Grid.SetRow(weatherIcon, 1);
            content.Children.Add(weatherIcon);

            var listDay = new Label
            {
                TextColor = Color.FromArgb("#1C1B1F"),
                FontSize = 14,
                FontFamily = "Roboto-Regular",
                HorizontalOptions = LayoutOptions.Center,
            };
            // The date goes through the converter held in this page's Resources, with listView
            // passed as the converter parameter.
            listDay.SetBinding(Label.TextProperty, new Binding("Date",
                converter: (IValueConverter)Resources["datestringconverter"],
                converterParameter: listView));
            Grid.SetRow(listDay, 2);
            content.Children.Add(listDay);

            // This text is fixed rather than bound, so every item shows the same temperature.
            var temp = new Label
            {
                Text = "32° / 29°",
                FontSize = 12,
                FontFamily = "Roboto-Regular",
                TextColor = Color.FromArgb("#CC000000"),
                HorizontalOptions = LayoutOptions.Center,
            };
            Grid.SetRow(temp, 3);
            content.Children.Add(temp);

            // The Border wraps the grid so the rounded corners and background cover the whole
            // card.
            listviewTemplate.Content = content;
            grid.Children.Add(listviewTemplate);
            return grid;
        });
    }
}
