/*
 * Builds a data template whose content is a left-aligned, vertically centred "Profile Picture"
 * text label, usable as a header.
 */
using Syncfusion.Maui.DataGrid;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;
using Syncfusion.Maui.Data;

namespace SampleBrowser.Maui.DataGrid.SfDataGrid
{
    [XamlFilePath("Samples/DataGrid/CellTemplate/CellTemplate.xaml")]
    public partial class CellTemplate : SampleView
    {
        private static DataTemplate CreateProfilePictureHeaderTemplate()
        {
            // The lambda runs each time the template is inflated, so every use gets its own new
            // Label rather than sharing one instance.
            return new DataTemplate(() => new Label
            {
                Text = "Profile Picture",
                FontFamily = "Roboto-Medium",
                FontSize = 14d,
                HorizontalOptions = LayoutOptions.Start,
                VerticalOptions = LayoutOptions.Center,
                Margin = new Thickness(21d, 16d, 0d, 15d),
            });
        }
    }
}
