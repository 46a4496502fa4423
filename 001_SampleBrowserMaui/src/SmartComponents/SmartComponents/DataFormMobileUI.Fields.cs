using Syncfusion.Maui.AIAssistView;
using Syncfusion.Maui.Buttons;
using Syncfusion.Maui.Core;
using Syncfusion.Maui.DataForm;

namespace SampleBrowser.Maui.SmartComponents.SmartComponents
{
    /// <summary>
    /// The named elements that <see cref="DataFormMobileUI"/> builds in code.
    /// </summary>
    public partial class DataFormMobileUI
    {
        private DataFormGeneratorModel dataFormGeneratorModel;
        private Grid ParentGrid;
        private SfButton aiActionButton;
        private Label describeLabel;
        private Editor entry;
        private Button createButton;
        private VerticalStackLayout listView;
        private Grid mainGrid;
        private Label dataFormNameLabel;
        private SfDataForm dataForm;
        private Button submitButton;
        private Border headerView;
        private Button close;
        private Button refreshButton;
        private SfAIAssistView aiAssistView;
        private SfBusyIndicator busyIndicator;
        private DataFormAssistViewBehavior dataFormAssistViewModel;

        /// <summary>
        /// Puts the prompt of a tapped ready-made form in the prompt's editor.
        /// </summary>
        private void TapGestureRecognizer_Tapped(object? sender, TappedEventArgs e)
        {
            entry.Text = ((DataFormTemplate)((BindableObject)sender!).BindingContext).Description;
        }
    }
}
