/*
 * Supplies, within a partial sample view, a DataTemplate producing an "About" label with fixed
 * font, size, alignment and margins.
 */
using Syncfusion.Maui.Inputs;
using Syncfusion.Maui.DataGrid;
using SampleBrowser.Maui.Base;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using Microsoft.Maui.Controls.Shapes;

namespace SampleBrowser.Maui.DataGrid.SfDataGrid;

public partial class CellTemplate : SampleView
{
    private DataTemplate CreateAboutHeaderTemplate()
    {
        // The lambda runs each time the template is instantiated, so every use gets its own Label
        // instead of sharing one.
        return new DataTemplate(() => new Label
        {
            Text = "About",
            FontFamily = "Roboto-Medium",
            FontSize = 14d,
            HorizontalOptions = LayoutOptions.Start,
            VerticalOptions = LayoutOptions.Center,
            Margin = new Thickness(0d, 16d, 0d, 15d),
        });
    }
}
