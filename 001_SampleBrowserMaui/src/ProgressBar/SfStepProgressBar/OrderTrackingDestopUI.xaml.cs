/*
 * Code-behind for a XAML-defined sample page; construction only builds the markup's element tree.
 */
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Syncfusion.Maui.ProgressBar;
using SampleBrowser.Maui.Base;

namespace SampleBrowser.Maui.ProgressBar.SfStepProgressBar
{
    public partial class OrderTrackingDestopUI : SampleView
    {
        public OrderTrackingDestopUI()
        {
            // Builds the XAML elements, which exist only after this call returns.
            InitializeComponent();
        }
    }
}
