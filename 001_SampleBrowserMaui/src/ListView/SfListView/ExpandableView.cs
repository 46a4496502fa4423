using Microsoft.Maui.Controls;
using SampleBrowser.Maui.Base;
using System.CodeDom.Compiler;
using System.Diagnostics.CodeAnalysis;
using Microsoft.Maui.Controls.Shapes;

namespace SampleBrowser.Maui.ListView.SfListView;

/// <summary>
/// Represents an expandable view sample in the SampleBrowser application, demonstrating expand/collapse functionality.
/// </summary>
public partial class ExpandableView : SampleView
{
	/// <summary>
	/// Initializes a new instance of the <see cref="ExpandableView"/> class.
	/// </summary>
	public ExpandableView()
	{
		// Loads the XAML, which also creates the ExpandableListViewModel used as binding context
		// and the source for the dish tap command.
		InitializeComponent();
	}
}
