/*
 * Sample view with no logic of its own; its constructor only loads the interface declared in its
 * XAML markup.
 */
using SampleBrowser.Maui.Base;
using Syncfusion.Maui.Core;

namespace SampleBrowser.Maui.BadgeView.SfBadgeView;

public partial class Icon : SampleView
{
    public Icon()
    {
        InitializeComponent();
    }
}
