/*
 * On attach it finds the pager and the combo box by name and subscribes to the combo box's
 * selection changes. Each change parses the selected item's text into DataPagerButtonShape and
 * sets it on the pager. Detaching removes the handler, so the combo box no longer calls into the
 * behavior.
 */
using SampleBrowser.Maui.Base;
using Syncfusion.Maui.DataGrid.DataPager;
using Syncfusion.Maui.Inputs;

namespace SampleBrowser.Maui.DataGrid
{
    /// <summary>
    /// Gives the paging sample's pager the button shape chosen in its combo box.
    /// </summary>
    public class PagingBehavior : Behavior<SampleView>
    {
        private SfDataPager dataPager;

        private SfComboBox comboBox;

        /// <inheritdoc/>
        protected override void OnAttachedTo(SampleView bindable)
        {
            base.OnAttachedTo(bindable);
            this.dataPager = bindable.FindByName<SfDataPager>("dataPager");
            this.comboBox = bindable.FindByName<SfComboBox>("comboBox");
            this.comboBox.SelectionChanged += this.OnShapeChanged;
        }

        /// <inheritdoc/>
        protected override void OnDetachingFrom(SampleView bindable)
        {
            this.comboBox.SelectionChanged -= this.OnShapeChanged;
            base.OnDetachingFrom(bindable);
        }

        private void OnShapeChanged(object sender, Syncfusion.Maui.Inputs.SelectionChangedEventArgs e)
        {
            // The item's text must match an enum name exactly, or Enum.Parse throws
            // ArgumentException; a null SelectedItem throws at ToString.
            this.dataPager.ButtonShape = Enum.Parse<DataPagerButtonShape>(this.comboBox.SelectedItem.ToString());
        }
    }
}
