/*
 * Sample view whose constructor only builds the layout defined in its compiled XAML.
 */
namespace SampleBrowser.Maui.Buttons.SfSegmentedControl;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class GettingStartedDesktopUI : SampleView
{
	public GettingStartedDesktopUI()
	{
		InitializeComponent();
	}
}
