/*
 * Sample view whose constructor only builds the controls declared in its paired XAML markup.
 */
using SampleBrowser.Maui.Base;
using Syncfusion.Maui.Picker;
using Syncfusion.Maui.Buttons;

namespace SampleBrowser.Maui.Picker.SfDateTimePicker;

public partial class GettingStarted : SampleView
{
    public GettingStarted()
    {
        InitializeComponent();
    }
}
