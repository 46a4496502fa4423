/*
 * Sample page whose constructor only builds the layout declared in its paired XAML markup.
 */
using SampleBrowser.Maui.Base;
using Syncfusion.Maui.Core;

namespace SampleBrowser.Maui.AvatarView.SfAvatarView
{
    public partial class VisualStyleSample : SampleView
    {
        public VisualStyleSample()
        {
            InitializeComponent();
        }
    }
}
