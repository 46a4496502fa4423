using SampleBrowser.Maui.Base;

namespace SampleBrowser.Maui.Gauges.SfDigitalGauge;

/// <summary>
/// Represents the control used to demonstrate the GettingStarted sample.
/// </summary>
public partial class GettingStartedMobileUI : SampleView
{
    /// <summary>
    /// Sample page; its layout and bindings come from the paired XAML file.
    /// </summary>
    public GettingStartedMobileUI()
    {
        // Must run first so named XAML elements exist before any use.
        this.InitializeComponent();
    }
}
