/*
 * Wires a tree map sample's option controls to the tree map while the behavior is attached to its
 * view. Attaching looks the controls up by name, subscribes to their property changes and checks
 * the grouping radio button; detaching removes the same handlers. Picking a colour option repaints
 * the leaf range brushes from a fixed shade table. Checking either radio button rebuilds the tree
 * map's levels.
 */
using System.ComponentModel;
using SampleBrowser.Maui.Base;
using Syncfusion.Maui.Buttons;
using Syncfusion.Maui.TreeMap;

namespace SampleBrowser.Maui.TreeMap.SfTreeMap
{
    /// <summary>
    /// Handles the options of the group level sample: the color option recolors the population
    /// ranges, and the group definition groups the countries by continent or not.
    /// </summary>
    public class GroupLevelBehavior : Behavior<SampleView>
    {
        /// <summary>
        /// The shades of the three population ranges, largest first, for each color option.
        /// </summary>
        private static readonly string[][] RangeShades =
        {
            new[] { "#3F8D71", "#5BA985", "#7DC59D" },
            new[] { "#1F5E9C", "#3C7FC0", "#6BA3D9" },
            new[] { "#6A3D9A", "#8963BA", "#B29DD9" },
            new[] { "#C2571A", "#E07B39", "#F2A66B" },
        };

        private Syncfusion.Maui.TreeMap.SfTreeMap? treeMap;
        private SfSegmentedControl? colorOptions;
        private SfRadioButton? optionButton;
        private SfRadioButton? groupOptionButton;

        /// <inheritdoc/>
        protected override void OnAttachedTo(SampleView bindable)
        {
            base.OnAttachedTo(bindable);
            this.treeMap = bindable.FindByName<Syncfusion.Maui.TreeMap.SfTreeMap>("treeMap");
            this.colorOptions = bindable.FindByName<SfSegmentedControl>("segmentedControlColorOption");
            this.optionButton = bindable.FindByName<SfRadioButton>("optionButton");
            this.groupOptionButton = bindable.FindByName<SfRadioButton>("groupOptionButton");
            // The handlers are subscribed before the radio button is checked, so the initial
            // check, when it changes the value, already runs the handler that adds the continent
            // level.
            this.colorOptions.PropertyChanged += this.OnColorOptionChanged;
            this.optionButton.PropertyChanged += this.OnGroupOptionChanged;
            this.groupOptionButton.PropertyChanged += this.OnGroupOptionChanged;

            // The countries start grouped by continent.
            this.groupOptionButton.IsChecked = true;
        }

        /// <inheritdoc/>
        protected override void OnDetachingFrom(SampleView bindable)
        {
            base.OnDetachingFrom(bindable);
            this.colorOptions!.PropertyChanged -= this.OnColorOptionChanged;
            this.optionButton!.PropertyChanged -= this.OnGroupOptionChanged;
            this.groupOptionButton!.PropertyChanged -= this.OnGroupOptionChanged;
        }

        private void OnColorOptionChanged(object? sender, PropertyChangedEventArgs e)
        {
            var index = this.colorOptions!.SelectedIndex;
            // Exits unless the change is the selected index, the index names a row of RangeShades
            // and the leaf brushes are range brushes; for example index 1 paints the ranges, in
            // their order, with the second row's shades.
            if (e.PropertyName != nameof(SfSegmentedControl.SelectedIndex) || index < 0 || index >= RangeShades.Length
                || this.treeMap!.LeafItemBrushSettings is not TreeMapRangeBrushSettings rangeSettings)
            {
                return;
            }

            for (var range = 0; range < rangeSettings.RangeBrushes.Count; range++)
            {
                rangeSettings.RangeBrushes[range].Brush = new SolidColorBrush(Color.FromArgb(RangeShades[index][range]));
            }
        }

        private void OnGroupOptionChanged(object? sender, PropertyChangedEventArgs e)
        {
            // Only a radio button turning checked counts; the button being unchecked also raises
            // IsChecked, and ignoring it leaves the levels to the newly checked button.
            if (e.PropertyName != nameof(SfRadioButton.IsChecked) || sender is not SfRadioButton { IsChecked: true } button)
            {
                return;
            }

            // Levels are cleared first, so the plain option leaves the countries ungrouped and the
            // group option leaves exactly one continent level instead of adding another each time.
            this.treeMap!.Levels.Clear();
            if (button == this.groupOptionButton)
            {
                this.treeMap.Levels.Add(new TreeMapLevel { GroupPath = "Continent" });
            }
        }
    }
}
