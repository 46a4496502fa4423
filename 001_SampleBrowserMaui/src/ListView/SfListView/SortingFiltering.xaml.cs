/*
 * Code-behind for a SampleView page whose constructor does nothing but build its XAML-defined
 * content.
 */
using System.Diagnostics.CodeAnalysis;
using Microsoft.Maui.Graphics;
using SampleBrowser.Maui.Base;
using SampleBrowser.Maui.Base.Converters;
using Microsoft.Maui.Controls.Shapes;
using Microsoft.Maui.Layouts;

namespace SampleBrowser.Maui.ListView.SfListView;

public partial class SortingFiltering : SampleView
{
    public SortingFiltering()
    {
        // Named XAML elements stay null until this call creates them, so later constructor code
        // must follow it.
        InitializeComponent();
    }
}
