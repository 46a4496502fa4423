using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;
using Syncfusion.Maui.AIAssistView.Helpers;
using Syncfusion.Maui.Chat;
using Syncfusion.Maui.Core;

namespace Syncfusion.Maui.AIAssistView.Internals
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AssistRequestTemplate : SfGrid
    {
        /// <summary>
        /// Variable definition for the message view shown in the request content view.
        /// </summary>
        private ContentView actualMessageView;

        /// <summary>
        /// Method to initialize the request template
        /// </summary>
        public AssistRequestTemplate()
        {
            // The generated InitializeComponent fills the named fields from the XAML, so it must
            // run before any of them is used, including by the handler wired next.
            InitializeComponent();
            // The template listens to its own property changes so it can restyle the name label
            // whenever AssistView is reassigned.
            this.PropertyChanged += OnRequestTemplatePropertyChanged;
        }

        /// <summary>
        /// Sets the message view shown inside the request content view.
        /// </summary>
        public ContentView ActualMessageView
        {
            set
            {
                // The field is written only here; the property has no getter.
                actualMessageView = value;
                // requestContentView is declared with IsVisible set to False, so assigning content
                // here does not on its own make the message appear.
                requestContentView.Content = value;
                OnPropertyChanged(nameof(ActualMessageView));
            }
        }
    }
}
