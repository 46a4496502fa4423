/*
 * Builds the GettingStartedMobile sample page; its constructor only runs InitializeComponent.
 */
using Microsoft.Maui.Controls;
using SampleBrowser.Maui.Base;
using Syncfusion.Maui.Toolkit;
using Syncfusion.Maui.Toolkit.NavigationDrawer;

    namespace SampleBrowser.Maui.NavigationDrawer.NavigationDrawer
    { 
    public partial class GettingStartedMobile : SampleView
    {
        public GettingStartedMobile()
        {
            // Creates the page's declared elements, so any code using them must follow this call.
            this.InitializeComponent();
        }
    }
 }
