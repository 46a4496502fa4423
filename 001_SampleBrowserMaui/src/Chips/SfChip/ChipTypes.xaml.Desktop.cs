/*
 * Sample page whose constructor only builds the layout defined in its paired XAML markup.
 */
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using SampleBrowser.Maui.Base;
using Syncfusion.Maui.Core;

namespace SampleBrowser.Maui.Chips.SfChip
{
    public partial class ChipTypesDesktop : SampleView
    {
        public ChipTypesDesktop()
        {
            this.InitializeComponent();
        }
    }
}
