using Syncfusion.Maui.Buttons;
using Microsoft.Maui.Layouts;
using SampleBrowser.Maui.Base;
using Microsoft.Maui.Graphics;
using Syncfusion.Maui.Core;
using Microsoft.Maui.Controls.Xaml;

namespace SampleBrowser.Maui.Buttons.Button
{
    [Microsoft.Maui.Controls.Xaml.XamlFilePath("Samples/Button/Customizations/View/CustomizationsDesktop.xaml")]
    public partial class CustomizationsDesktop : SampleView
    {
    }
}
