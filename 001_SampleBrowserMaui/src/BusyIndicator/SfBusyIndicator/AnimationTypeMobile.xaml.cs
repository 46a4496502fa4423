using SampleBrowser.Maui.Base;
using Syncfusion.Maui.Core;

namespace SampleBrowser.Maui.BusyIndicator.SfBusyIndicator
{
    /// <summary>
    /// Represents the mobile sample that shows the busy indicator animation types.
    /// </summary>
    public partial class AnimationTypeMobile : SampleView
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="AnimationTypeMobile"/> class.
        /// </summary>
        public AnimationTypeMobile()
        {
            // Loads the XAML layout, including the seven running spinners and the theme-bound
            // background; without this call the page stays empty.
            InitializeComponent();
        }
    }
}
