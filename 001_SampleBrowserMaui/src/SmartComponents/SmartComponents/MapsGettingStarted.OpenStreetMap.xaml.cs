/*
 * Builds the maps getting-started sample page and supplies a tooltip template for it. The
 * constructor loads the XAML layout and then sets a new MapsGettingStartedViewModel as the binding
 * context. CreateTooltipTemplate returns a DataTemplate that builds a fixed-width rounded card
 * from code. The card shows an image, a name, details and an address, each bound to a DataItem
 * property. Its colours and image converter are looked up by key through FindTemplateResource,
 * which checks the page's resources first and then the application's.
 */
using System;
using Syncfusion.Maui.Maps;
using SampleBrowser.Maui.Base;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Shapes;
using Microsoft.Maui.Graphics;
using Microsoft.Maui.Controls.Xaml;
using SampleBrowser.Maui.SmartComponents.SmartComponents.Model;
namespace SampleBrowser.Maui.SmartComponents.SmartComponents
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MapsGettingStarted : SampleView
    {
        public MapsGettingStarted()
        {
            InitializeComponent();
            // Set after InitializeComponent, so bindings declared in the XAML resolve against this
            // view model once it is assigned.
            this.BindingContext = new MapsGettingStartedViewModel();
        }

        private DataTemplate CreateTooltipTemplate()
        {
            // The factory lambda runs each time the template is inflated, so every tooltip gets
            // its own view tree and looks up its resources again.
            return new DataTemplate(() =>
            {
                // A missing key gives null here, and that null is passed on to the SetAppTheme
                // calls below.
                var contentBackground = FindTemplateResource("ContentBackground");
                var contentForeground = FindTemplateResource("ContentForeground");
                var contentForegroundAlt1 = FindTemplateResource("ContentForegroundAlt1");

                var border = new Border
                {
                    Margin = new Thickness(0),
                    Padding = new Thickness(0),
                    WidthRequest = 250,
                    StrokeShape = new RoundRectangle { CornerRadius = new CornerRadius(10) }
                };
                border.SetAppTheme(VisualElement.BackgroundColorProperty, contentBackground, contentBackground);

                var stackLayout = new StackLayout
                {
                    BackgroundColor = Colors.Transparent,
                    Orientation = StackOrientation.Vertical
                };

                var image = new Image
                {
                    HeightRequest = 120,
                    Margin = new Thickness(0),
                    WidthRequest = 250,
                    Aspect = Aspect.AspectFill
                };
                // The path is relative to the tooltip's binding context and reads its DataItem. If
                // no imageConverter resource exists, the as cast yields null and the binding is
                // created without a converter.
                image.SetBinding(Image.SourceProperty, new Binding("DataItem.ImageName", converter: FindTemplateResource("imageConverter") as IValueConverter));
                stackLayout.Children.Add(image);

                var nameLabel = new Label
                {
                    FontAttributes = FontAttributes.Bold,
                    FontSize = 12,
                    LineBreakMode = LineBreakMode.WordWrap,
                    Padding = new Thickness(10, 5, 0, 0)
                };
                Grid.SetRow(nameLabel, 1);
                nameLabel.SetBinding(Label.TextProperty, new Binding("DataItem.Name"));
                nameLabel.SetAppTheme(Label.TextColorProperty, contentForeground, contentForeground);
                stackLayout.Children.Add(nameLabel);

                var detailsLabel = new Label
                {
                    LineBreakMode = LineBreakMode.WordWrap,
                    FontSize = 10,
                    Padding = new Thickness(10, 0, 0, 0)
                };
                Grid.SetRow(detailsLabel, 2);
                detailsLabel.SetBinding(Label.TextProperty, new Binding("DataItem.Details"));
                detailsLabel.SetAppTheme(Label.TextColorProperty, contentForegroundAlt1, contentForegroundAlt1);
                stackLayout.Children.Add(detailsLabel);

                var addressLabel = new Label
                {
                    Padding = new Thickness(10, 0, 0, 5)
                };
                Grid.SetRow(addressLabel, 3);

                // The glyph comes from the MauiSampleFontIcon font. The trailing space in the text
                // separates it from the address that follows.
                var iconSpan = new Span
                {
                    Text = "\uE76E ",
                    FontSize = 8,
                    FontFamily = "MauiSampleFontIcon"
                };
                iconSpan.SetAppTheme(Span.TextColorProperty, contentForegroundAlt1, contentForegroundAlt1);

                var addressSpan = new Span
                {
                    FontSize = 10
                };
                addressSpan.SetBinding(Span.TextProperty, new Binding("DataItem.Address"));
                addressSpan.SetAppTheme(Span.TextColorProperty, contentForegroundAlt1, contentForegroundAlt1);

                // The icon span is added before the address span, so both render in one label with
                // the icon first.
                var formattedString = new FormattedString();
                formattedString.Spans.Add(iconSpan);
                formattedString.Spans.Add(addressSpan);
                addressLabel.FormattedText = formattedString;
                stackLayout.Children.Add(addressLabel);

                border.Content = stackLayout;
                return border;
            });
        }

        private object FindTemplateResource(string key)
        {
            // Page resources are checked before application resources, so a page-level key with
            // the same name takes precedence.
            if (this.Resources != null && this.Resources.TryGetValue(key, out var value))
            {
                return value;
            }

            if (Application.Current != null && Application.Current.Resources.TryGetValue(key, out value))
            {
                return value;
            }

            // Reached when neither dictionary has the key; callers receive null rather than an
            // exception.
            return null;
        }
    }
}
