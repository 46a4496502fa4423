using SampleBrowser.Maui.Base;

namespace SampleBrowser.Maui.NavigationDrawer.NavigationDrawer;

public partial class GettingStartedDesktop : SampleView
{
	/// <summary>
	/// Constructor
	/// </summary>
	public GettingStartedDesktop()
	{
		// To Initialize Component
		this.InitializeComponent();
	}	
}
