/*
 * Lets a combo box on the sample page move the tree view's expander arrow between the start and
 * end of each item. On attach, both controls are found by name and the combo box's selection event
 * is hooked. Each selection maps its index to an expander position. Detaching unhooks the event
 * and drops both references.
 */
using SampleBrowser.Maui.Base;
using Syncfusion.Maui.Inputs;
using Syncfusion.TreeView.Engine;

namespace SampleBrowser.Maui.TreeView
{
    public class SfTreeViewGettingStartedBehavior : Microsoft.Maui.Controls.Behavior<SampleView>
    {
        Syncfusion.Maui.TreeView.SfTreeView? treeView;
        SfComboBox? comboBox;
        /// <summary>
        /// Looks up the tree view and the combo box of the sample when the behavior is attached.
        /// </summary>
        /// <param name="bindable">The sample view</param>
        protected override void OnAttachedTo(SampleView bindable)
        {
            treeView = bindable.FindByName<Syncfusion.Maui.TreeView.SfTreeView>("treeView");
            comboBox = bindable.FindByName<SfComboBox>("comboBox");
            if (comboBox != null)
                comboBox.SelectionChanged += ComboBox_SelectionChanged;
            base.OnAttachedTo(bindable);
        }

        /// <summary>
        /// The null-forgiving access holds because this handler is only subscribed when the lookup
        /// found the combo box.
        /// </summary>
        private void ComboBox_SelectionChanged(object? sender, Syncfusion.Maui.Inputs.SelectionChangedEventArgs e)
        {
            SelectArrowPosition(comboBox!.SelectedIndex);
        }

        protected override void OnDetachingFrom(SampleView bindable)
        {
            if (this.comboBox != null)
                this.comboBox.SelectionChanged -= ComboBox_SelectionChanged;
            this.comboBox = null;
            this.treeView = null;
            base.OnDetachingFrom(bindable);
        }

        #region Arrow Position
        /// <summary>
        /// Index 0 maps to code 1 (Start) and index 1 maps to code 2 (End); any other index leaves
        /// the position unchanged.
        /// </summary>
        private void SelectArrowPosition(int arrowPositionIndex) {
            switch (arrowPositionIndex) {
                case 0:
                    // Start
                    this.Selecteditem(1);
                    break;
                case 1:
                    // End
                    this.Selecteditem(2);
                    break;
            }
        }

        private void Selecteditem(int arrowPosition) {
            if (this.treeView == null)
                return;
            // Any code other than 1 yields End, not just 2.
            this.treeView.ExpanderPosition = arrowPosition == 1 ? TreeViewExpanderPosition.Start : TreeViewExpanderPosition.End;
        }
        #endregion
    }
}
