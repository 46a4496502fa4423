/*
 * Sets the navigation strip position, strip mode and dot placement of the rotator named sfRotator
 * from the selected index of three pickers. Each handler reads one picker's SelectedIndex and
 * writes one rotator property. The handlers share no state beyond these XAML-created fields, and
 * each does nothing while its picker field is null.
 */
using SampleBrowser.Maui.Base;
using Syncfusion.Maui.Core.Rotator;

namespace SampleBrowser.Maui.Rotator.Rotator;

public partial class GettingStartedDesktop : SampleView
{
    [Obsolete]
    public GettingStartedDesktop()
    {
        // Builds the XAML tree and assigns sfRotator and the picker fields that the handlers read.
        InitializeComponent();
    }

    private void stripPosition_SelectedIndexChanged(object sender, EventArgs e)
    {
        if (stripPosition is not null)
        {
            if (stripPosition.SelectedIndex == 0)
            {
                this.sfRotator.NavigationStripPosition = NavigationStripPosition.Bottom;
            }
            else if (stripPosition.SelectedIndex == 1)
            {
                this.sfRotator.NavigationStripPosition = NavigationStripPosition.Top;
            }
            else if (stripPosition.SelectedIndex == 2)
            {
                this.sfRotator.NavigationStripPosition = NavigationStripPosition.Left;
            }
            else
            {
                // Any index other than 0, 1 or 2 lands here, including -1 when nothing is
                // selected, so Right is the fallback.
                this.sfRotator.NavigationStripPosition = NavigationStripPosition.Right;
            }
        }
    }

    private void stripMode_SelectedIndexChanged(object sender, EventArgs e)
    {
        if (stripMode is not null)
        {
            if (stripMode.SelectedIndex == 0)
            {
                this.sfRotator.NavigationStripMode = NavigationStripMode.Thumbnail;
            }
            else
            {
                // Every index but 0, including -1, picks Dots.
                this.sfRotator.NavigationStripMode = NavigationStripMode.Dots;
            }
        }
    }

    private void dotPlacement_SelectedIndexChanged(object sender, EventArgs e)
    {
        if (dotsPlacement is not null)
        {
            if (dotsPlacement.SelectedIndex == 0)
            {
                this.sfRotator.DotPlacement = DotsPlacement.None;
            }
            else if (dotsPlacement.SelectedIndex == 1)
            {
                this.sfRotator.DotPlacement = DotsPlacement.Default;
            }
            else
            {
                // Index 2 and any other value, including -1, select Outside.
                this.sfRotator.DotPlacement = DotsPlacement.Outside;
            }
        }
    }
}
