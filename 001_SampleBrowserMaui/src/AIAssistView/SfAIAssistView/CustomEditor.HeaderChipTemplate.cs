/*
 * Builds in code the template for a header chip: a one-column, auto-width grid holding an SfChip
 * that shows the bound item's HeaderMessage and runs the view model's ChipCommand when tapped.
 */
using SampleBrowser.Maui.Base;
using Syncfusion.Maui.Buttons;
using Syncfusion.Maui.Core;
using Syncfusion.Maui.Popup;
namespace SampleBrowser.Maui.AIAssistView.SfAIAssistView
{
    public partial class CustomEditor : SampleView
    {
        /// <summary>
        /// Handles the loading of the data template.
        /// </summary>
        /// <returns>Returns  grid.</returns>
        private object LoadDataTemplate()
        {
            Grid grid = new Grid();
            grid.Padding = new Thickness(12, 0, 0, 12);
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            var chip = new SfChip();
            chip.StyleId = "chip";
            // The chip's binding context is the template's own item, so the HeaderMessage binding
            // below resolves against that item.
            chip.SetBinding(SfChip.BindingContextProperty, new Binding("."));
            chip.SetBinding(SfChip.TextProperty, new Binding("HeaderMessage"));
            chip.HeightRequest = 32;
            // The explicit viewModel source is needed because the chip's binding context is the
            // item, not the view model.
            chip.SetBinding(SfChip.CommandProperty, new Binding("ChipCommand", source: viewModel));
            // Binding to the chip's own Text passes the displayed header message as the command's
            // argument.
            chip.SetBinding(SfChip.CommandParameterProperty, new Binding("Text", source: chip));
            grid.Children.Add(chip);
            return grid;
        }
    }
}
