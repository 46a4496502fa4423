/*
 * Builds a data-bound card view in code: a 250-wide rounded border holding a vertical stack of an
 * image, a bold name, a details line and an address line that starts with an icon glyph. Every
 * visible value comes from a binding path under DataItem on the binding context the card receives,
 * so the tree itself holds no data. Colors are read from the application resources while the tree
 * is built, so those keys must already exist when the method runs.
 */
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Shapes;
using Microsoft.Maui.Graphics;
using SampleBrowser.Maui.Base;
using Syncfusion.Maui.DataSource;
using Syncfusion.Maui.Inputs;
using Syncfusion.Maui.Maps;

namespace SampleBrowser.Maui.SmartComponents.SmartComponents
{
    public partial class MapsGettingStarted : SampleView
    {
        /// <summary>
        /// Returns the root Border typed as object, and each call creates a new, independent tree,
        /// so separate cards never share child views.
        /// </summary>
        private object LoadDataTemplate()
        {
            var borderView = new Border
            {
                Margin = 0,
                Padding = 0,
                BackgroundColor = (Color)Application.Current.Resources["ContentBackground"],
                WidthRequest = 250,
                StrokeShape = new RoundRectangle { CornerRadius = 10 }
            };

            var stackLayoutView = new StackLayout
            {
                BackgroundColor = Colors.Transparent,
                Orientation = StackOrientation.Vertical
            };

            //image
            var img = new Image
            {
                HeightRequest = 120,
                Margin = 0,
                WidthRequest = 250,
                Aspect = Aspect.AspectFill,
            };
            img.SetBinding(Image.SourceProperty, new Binding("DataItem.Image"));
            stackLayoutView.Children.Add(img);

            //name
            var name = new Label
            {
                TextColor = (Color)Application.Current.Resources["ContentForeground"],
                Padding = new Thickness(10, 5, 00, 00),
                FontAttributes = FontAttributes.Bold,
                FontSize = 12,
                LineBreakMode = LineBreakMode.WordWrap,
            };
            // Only the width is fixed, so word wrapping lets long names add lines and make the
            // card taller.
            name.SetBinding(Label.TextProperty, new Binding("DataItem.Name"));
            name.SetValue(Grid.RowProperty, 1);
            stackLayoutView.Children.Add(name);

            //details
            var details = new Label
            {
                TextColor = (Color)Application.Current.Resources["ContentForegroundAlt1"],
                Padding = new Thickness(10, 0, 00, 00),
                FontSize = 10,
                LineBreakMode = LineBreakMode.WordWrap,
            };
            details.SetBinding(Label.TextProperty, new Binding("DataItem.Details"));
            details.SetValue(Grid.RowProperty, 2);
            stackLayoutView.Children.Add(details);

            var info = new Label
            {
                Padding = new Thickness(10, 0, 0, 5),
            };
            info.SetValue(Grid.RowProperty, 3);
            var iconSpan = new Span
            {
                TextColor = (Color)Application.Current.Resources["ContentForegroundAlt1"],
                FontSize = 8,
                Text = "\ue76e ",
                FontFamily = "MauiSampleFontIcon",
            };
            var addressSpan = new Span
            {
                TextColor = (Color)Application.Current.Resources["ContentForegroundAlt1"],
                FontSize = 10,
            };
            addressSpan.SetBinding(Span.TextProperty, new Binding("DataItem.Address"));

            // One Label with two spans makes the fixed glyph from the icon font and the bound
            // address wrap as a single run of text, and only the second span changes with the
            // data.
            var innerText = new FormattedString();
            innerText.Spans.Add(iconSpan);
            innerText.Spans.Add(addressSpan);

            info.FormattedText = innerText;

            stackLayoutView.Children.Add(info);

            borderView.Content = stackLayoutView;
            return borderView;
        }
    }
}
