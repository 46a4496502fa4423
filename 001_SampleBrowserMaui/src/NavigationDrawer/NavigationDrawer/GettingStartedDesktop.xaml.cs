using Microsoft.Maui.Controls.Xaml;
using SampleBrowser.Maui.Base;

namespace SampleBrowser.Maui.NavigationDrawer.NavigationDrawer
{
    /// <summary>
    /// View page for GettingStarted desktop.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class GettingStartedDesktop  : SampleView
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="GettingStartedDesktop"/> class.
        /// </summary>
        /// <seealso cref="SampleBrowser.Maui.Base.SampleView" />
        public GettingStartedDesktop()
        {
            // InitializeComponent must run first: it builds the page from the compiled XAML, and
            // the page's named elements are unset before it returns.
            InitializeComponent();
        }
    }
}
