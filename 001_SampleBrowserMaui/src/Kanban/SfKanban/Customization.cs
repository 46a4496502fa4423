/*
 * Builds a centered "No orders" label whose text colour follows an app resource, as part of the
 * Kanban customization sample view.
 */
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;
using Microsoft.Maui.Graphics;
using Syncfusion.Maui.Buttons;
using Syncfusion.Maui.Inputs;
using Syncfusion.Maui.Kanban;
using SampleBrowser.Maui.Base;

namespace SampleBrowser.Maui.Kanban.SfKanban
{
    public partial class Customization : SampleView
    {
        /// <summary>
        /// Creates a new Label on each call, so separate callers never share one view.
        /// </summary>
        private object LoadDataTemplate()
        {
            Label nullColumnTemplate = new Label()
            {
                Text = "No orders",
                FontSize = 14,
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center
            };
            // A dynamic resource re-applies the colour whenever the ContentForegroundAlt1 entry is
            // replaced at runtime.
            nullColumnTemplate.SetDynamicResource(Label.TextColorProperty, "ContentForegroundAlt1");
            return nullColumnTemplate;
        }
    }
}
