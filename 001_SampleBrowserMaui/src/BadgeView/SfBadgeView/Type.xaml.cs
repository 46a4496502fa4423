using SampleBrowser.Maui.Base;

namespace SampleBrowser.Maui.BadgeView.SfBadgeView
{
    /// <summary>
    /// One badge of each badge type, all declared in the XAML.
    /// </summary>
    public partial class Type : SampleView
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="Type"/> class.
        /// </summary>
        public Type()
        {
            InitializeComponent();
        }
    }
}
