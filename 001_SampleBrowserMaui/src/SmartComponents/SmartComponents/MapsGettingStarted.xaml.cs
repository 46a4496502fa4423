/*
 * Code-behind for a sample page whose controls and layout come entirely from the paired XAML
 * markup.
 */
using Microsoft.Maui.Controls;
using Microsoft.Maui.Layouts;
using Microsoft.Maui.Media;
using Microsoft.Maui.Platform;
using Syncfusion.Maui.Buttons;
using Syncfusion.Maui.Core;
using Syncfusion.Maui.Inputs;
using Syncfusion.Maui.Maps;
using Syncfusion.Maui.Popup;
using SampleBrowser.Maui.Base;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Net.Http;
using System.Net.Http.Headers;
using Microsoft.Maui.ApplicationModel;

namespace SampleBrowser.Maui.SmartComponents.SmartComponents
{
    public partial class MapsGettingStarted : SampleView
    {
        /// <summary>
        /// Takes no arguments and adds no behaviour beyond loading the markup.
        /// </summary>
        public MapsGettingStarted()
        {
            // Builds the XAML-declared element tree; named elements are unset until this call
            // returns.
            InitializeComponent();
        }
    }
}
