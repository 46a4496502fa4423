using Syncfusion.Maui.ListView;
using Microsoft.Maui.Graphics;
using SampleBrowser.Maui.Base;
using SampleBrowser.Maui.Base.Converters;

namespace SampleBrowser.Maui.ListView.SfListView
{
	/// <summary>
	/// Control ItemReordering init file
	/// </summary>
	public partial class ItemReordering : SampleView
	{
		/// <summary>
		///  init
		/// </summary>
		public ItemReordering()
		{
			// Builds the XAML tree, including the view model and listView; members referencing
			// listView must run after this.
			InitializeComponent();
		}
	}
}
