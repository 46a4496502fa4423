using SampleBrowser.Maui.Base;
using Color = Microsoft.Maui.Graphics.Color;

namespace SampleBrowser.Maui.Gauges.SfDigitalGauge;
/// <summary>
///  A class that contains the getting started of Syncfusion.Maui.Gauges.DigitalGauge in .NET MAUI.
/// </summary>
[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class GettingStartedDesktopUI : SampleView
{
    /// <summary>
    /// Initializes a new instance of the <see cref="GettingStartedDesktopUI"/> class.
    /// </summary>
    public GettingStartedDesktopUI()
    {
        // Builds the XAML-declared ViewModel as the binding context, so each two-way slider
        // updates all four gauges through shared bindings.
        InitializeComponent();
    }
}
