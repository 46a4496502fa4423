/*
 * Builds the cell template for the About column, where each cell is a padded, word-wrapping label
 * bound to the row's About text. Its light and dark text colors are looked up in the view's
 * resources first, then in the application's.
 */
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;
using SampleBrowser.Maui.Base;

namespace SampleBrowser.Maui.DataGrid.SfDataGrid
{
    [XamlFilePath("Samples/DataGrid/CellTemplate/CellTemplate.xaml")]
    public partial class CellTemplate : SampleView
    {
        private DataTemplate CreateAboutTemplate()
        {
            return new DataTemplate(() =>
            {
                var label = new Label
                {
                    LineHeight = 1.2,
                    LineBreakMode = LineBreakMode.WordWrap,
                    VerticalOptions = LayoutOptions.Center
                };
                label.SetBinding(Label.TextProperty, nameof(Employee.About));
                // Both colors are looked up each time the template creates a cell. SetAppTheme
                // then picks one of them for the active theme.
                label.SetAppTheme(Label.TextColorProperty, FindResource("lightThemeColor"), FindResource("darkThemeColor"));

                return new ContentView
                {
                    Padding = new Thickness(0, 10, 0, 10),
                    Content = label
                };
            });
        }

        private object FindResource(string key)
        {
            if (Resources.TryGetValue(key, out var value))
            {
                return value;
            }

            // Falls back to the application resources, and yields null when there is no current
            // application.
            return Application.Current?.Resources[key];
        }
    }
}
