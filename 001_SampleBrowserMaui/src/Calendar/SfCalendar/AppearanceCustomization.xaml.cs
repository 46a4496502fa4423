/*
 * Builds a sample page whose content comes from its paired XAML markup.
 */
using SampleBrowser.Maui.Base;

namespace SampleBrowser.Maui.Calendar.SfCalendar;

public partial class AppearanceCustomization : SampleView
{
    public AppearanceCustomization()
    {
        // Creates the controls that the paired XAML markup declares.
        this.InitializeComponent();
    }
}
