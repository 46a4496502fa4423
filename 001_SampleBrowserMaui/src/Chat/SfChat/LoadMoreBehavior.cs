using SampleBrowser.Maui.Base;
using Syncfusion.Maui.Chat;
using Syncfusion.Maui.Inputs;

namespace SampleBrowser.Maui.Chat.SfChat
{
    /// <summary>
    /// Switches how older messages are asked for whenever the combo box selection changes:
    /// "Manual" by the load more button, "Auto" on reaching the top.
    /// </summary>
    public class LoadMoreBehavior : Behavior<SampleView>
    {
        private SampleView? sampleView;

        private SfComboBox? comboBox;

        /// <summary>
        /// Looks up the sample's combo box when the behavior is attached.
        /// </summary>
        /// <param name="bindable">The sample view.</param>
        protected override void OnAttachedTo(SampleView bindable)
        {
            this.sampleView = bindable;
            this.comboBox = bindable.FindByName<SfComboBox>("comboBox");
            if (this.comboBox != null)
            {
                this.comboBox.SelectionChanged += this.OnComboBoxSelectionChanged;
            }

            base.OnAttachedTo(bindable);
        }

        /// <summary>
        /// Lets go of the combo box when the behavior is detached.
        /// </summary>
        /// <param name="bindable">The sample view.</param>
        protected override void OnDetachingFrom(SampleView bindable)
        {
            if (this.comboBox != null)
            {
                this.comboBox.SelectionChanged -= this.OnComboBoxSelectionChanged;
            }

            this.comboBox = null;
            this.sampleView = null;
            base.OnDetachingFrom(bindable);
        }

        private void OnComboBoxSelectionChanged(object? sender, Syncfusion.Maui.Inputs.SelectionChangedEventArgs e)
        {
            if (this.sampleView?.BindingContext is LoadMoreViewModel viewModel && e.AddedItems.FirstOrDefault() is string option && Enum.TryParse(option, out LoadMoreOption behavior))
            {
                viewModel.LoadMoreBehavior = behavior;
            }
        }
    }
}
