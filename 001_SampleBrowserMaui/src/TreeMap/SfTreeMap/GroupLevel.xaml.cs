using Syncfusion.Maui.Buttons;
using Syncfusion.Maui.TreeMap;

namespace SampleBrowser.Maui.TreeMap.SfTreeMap
{
	/// <summary>
	/// Represents a <see cref="SfTreeMap"/> element.
	/// </summary>
	public partial class GroupLevel : SampleBrowser.Maui.Base.SampleView
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="GroupLevel" /> class.
		/// </summary>
		public GroupLevel()
		{
			// Loads the XAML, which creates the view model and attaches the behaviour that handles
			// the options panel.
			InitializeComponent();
		}
	}
}
