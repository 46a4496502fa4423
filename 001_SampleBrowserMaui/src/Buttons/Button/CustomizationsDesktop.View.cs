using SampleBrowser.Maui.Base;
using Syncfusion.Maui.Buttons;

namespace SampleBrowser.Maui.Buttons.Button
{
    /// <content>
    /// The sample's view, built in code: a button whose content, an icon and a caption, is its
    /// template's and takes its caption, colour and casing from the view model.
    /// </content>
    public partial class CustomizationsDesktop : SampleView
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CustomizationsDesktop"/> class.
        /// </summary>
        public CustomizationsDesktop()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            BindingContext = new ViewModel();
            var template = new DataTemplate();
            template.LoadTemplate = new IconCaptionTemplate().LoadDataTemplate;
            var button = new SfButton
            {
                HeightRequest = 50,
                CornerRadius = new CornerRadius(25),
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center,
                Content = template,
            };
            Content = new Grid { Children = { button } };
        }
    }
}
