using Syncfusion.Maui.AIAssistView;
using Microsoft.Maui.Controls;
using SampleBrowser.Maui.Base;

namespace SampleBrowser.Maui.SmartComponents.SmartComponents
{
    /// <summary>
    /// Getting started sample for SfMaps
    /// </summary>
    public partial class MapsGettingStarted : SampleView
    {
    }
}
