namespace SampleBrowser.Maui.Toolbar.SfToolbar;
using Syncfusion.Maui.Toolbar;
using SampleBrowser.Maui.Base;

/// <summary>
/// Sample that demonstrates selection modes of the toolbar.
/// </summary>
public partial class SelectionMode : SampleView
{
	/// <summary>
	/// Toolbars, selection modes and disabled items are all declared in SelectionMode.xaml.
	/// </summary>
	public SelectionMode()
	{
		// Builds the three toolbars; the named fields stay null until this runs.
		this.InitializeComponent();
	}
}
