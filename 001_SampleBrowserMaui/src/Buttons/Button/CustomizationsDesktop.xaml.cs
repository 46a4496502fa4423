using Microsoft.Maui.Controls.Xaml;
using SampleBrowser.Maui.Base;


namespace SampleBrowser.Maui.Buttons.Button
{
    [XamlFilePath("Samples/Button/Customizations/View/CustomizationsDesktop.xaml")]
    public partial class CustomizationsDesktop : SampleView
    {
    }
}
