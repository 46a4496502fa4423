/*
 * Shows the multiple selection sample by borrowing the content and option panel from a newly built
 * desktop view.
 */
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;

namespace SampleBrowser.Maui.Inputs.SfComboBox;

/// <summary>
/// Code behind for multiple selection sample.
/// </summary>
public partial class ComboBoxMultiSelection : Base.SampleView
{
    public ComboBoxMultiSelection()
    {
        InitializeComponent();

        ComboBoxMultiSelectionDesktop control = new ComboBoxMultiSelectionDesktop();
        // Assigned after InitializeComponent, so this replaces any content that call set.
        Content = control.Content;
        OptionView = control.OptionView;
    }
}
