/*
 * Builds, in code, the header view for one Kanban column: a rounded panel holding a circular icon
 * on the left and a row of title and item-count labels on the right. CreateReadyToServeHeader
 * assembles the nested Border, Grid and HorizontalStackLayout tree and returns it.
 * GetStaticResource supplies theme colors looked up by key, while the labels bind their text to
 * "Title" and "ItemsCount" on whatever BindingContext the header receives. The icon comes from the
 * ReadyToServeIconData path markup, which is parsed into a Geometry each time a header is built.
 */
using Microsoft.Maui.Controls.Shapes;
using Microsoft.Maui.Graphics;
using SampleBrowser.Maui.Base;

namespace SampleBrowser.Maui.Kanban.SfKanban
{
    public partial class Customization : SampleView
    {
        /// <summary>
        /// Path markup in the standard MAUI geometry mini-language, made of M, L, H, V and Z
        /// commands. It is turned into a Geometry by PathGeometryConverter when the header is
        /// created, so a malformed edit here only fails at that point, not at compile time.
        /// </summary>
        private const string ReadyToServeIconData = "M9.375 13.375L9.5625 13.625L9.78125 13.875L10.2812 14.3438L10.8125 14.7812L11.375 15.125L11.9688 15.4375L12.625 15.6562L13.25 15.8438L13.9375 15.9375L14.5938 15.9688L15.2812 15.9375L15.9375 15.8125L16.5938 15.6562L17.2188 15.4062L17.8125 15.125L18.375 14.75L18.9062 14.3438L20.6562 16.3125L20.2812 16.625L19.9062 16.9062L19.5312 17.1562L19.125 17.4062L18.6875 17.625L18.2812 17.8125L17.8438 18L17.4062 18.1562L16.9375 18.2812L16.4688 18.4062L16.0312 18.5L15.5625 18.5312L15.0938 18.5938H14.625H14.1562L13.6562 18.5625L13.1875 18.5L12.75 18.4062L12.2812 18.3125L11.8438 18.1562L11.375 18.0312L10.9375 17.8438L10.5312 17.6562L10.0938 17.4375L9.6875 17.1875L9.3125 16.9375L8.9375 16.6562L8.5625 16.3438L8.21875 16.0312L7.875 15.6875L7.5625 15.3438L7.28125 14.9688L9.375 13.375ZM25.0938 7.4375H25L24.75 7.53125L24.5938 7.59375L24.4375 7.71875L24.2812 7.84375L24.0312 8.15625L23.7812 8.5625L23.625 8.875L23.4688 9.21875L23.3438 9.625L23.25 10L23.1875 10.4375L23.125 10.9062V11.375V11.8438L23.1875 12.3125L23.25 12.75L23.3438 13.125L23.4688 13.5312L23.625 13.875L23.7812 14.1875L23.9375 14.4688L24.2188 14.8125L24.4375 15.0312L24.5938 15.1562L24.75 15.2188L25 15.3125H25.1875L25.4062 15.2188L25.5625 15.1562L25.7188 15.0312L25.875 14.9062L26.1562 14.5938L26.4062 14.1875L26.5625 13.875L26.6875 13.5312L26.8125 13.125L26.9062 12.75L27 12.3125L27.0312 11.8438L27.0625 11.375L27.0312 10.9062L27 10.4375L26.9062 10L26.8125 9.625L26.6875 9.21875L26.5625 8.875L26.4062 8.5625L26.2188 8.28125L25.9688 7.9375L25.7188 7.71875L25.5625 7.59375L25.4062 7.53125L25.2812 7.46875L25.0938 7.4375ZM25.0938 5.46875H25.2812L25.5 5.5L25.875 5.59375L26.25 5.71875L26.625 5.9375L26.9688 6.1875L27.2812 6.46875L27.5938 6.8125L27.875 7.1875L28.125 7.625L28.3438 8.0625L28.5625 8.5625L28.7188 9.0625L28.8438 9.625L28.9375 10.1875L29 10.7812L29.0312 11.375L29 11.9062L28.9688 12.4375L28.875 12.9375L28.7812 13.4375L28.6562 13.9062L28.5 14.3438L28.3125 14.7812L28.0938 15.1562L27.875 15.5312L27.625 15.875L27.375 16.1875L27.0938 16.4688L26.7812 16.7188L26.4688 16.9062L26.1562 17.0625L25.8125 17.1875L26.3125 26.4688V26.7188L26.25 26.9688L26.125 27.1875L26 27.4062L25.8125 27.5625L25.5938 27.6875L25.3438 27.75L25.0938 27.7812L24.8125 27.75L24.5938 27.6875L24.375 27.5625L24.1875 27.4062L24.0312 27.1875L23.9062 26.9688L23.875 26.8438L23.8438 26.5938L24.375 17.1875L24.0312 17.0625L23.6875 16.9062L23.375 16.7188L23.0938 16.4688L22.8125 16.1875L22.5312 15.875L22.2812 15.5312L22.0625 15.1562L21.875 14.7812L21.6875 14.3438L21.5312 13.9062L21.4062 13.4375L21.2812 12.9375L21.2188 12.4375L21.1562 11.9062V11.375V10.7812L21.2188 10.1875L21.3125 9.625L21.4688 9.0625L21.625 8.5625L21.8125 8.0625L22.0625 7.625L22.3125 7.1875L22.5938 6.8125L22.875 6.46875L23.2188 6.1875L23.5625 5.9375L23.9062 5.71875L24.2812 5.59375L24.6875 5.5L25.0938 5.46875ZM2.09375 1.53125H2.21875L2.375 1.59375L2.46875 1.65625L2.5625 1.71875L2.65625 1.84375L2.71875 1.9375L2.75 2.0625L2.78125 2.21875V10.0625H4.09375L4.6875 2.1875L4.71875 2.0625L4.75 1.9375L4.84375 1.8125L4.90625 1.71875L5.03125 1.65625L5.125 1.59375L5.25 1.53125H5.40625H5.53125L5.65625 1.59375L5.78125 1.65625L5.875 1.71875L5.96875 1.8125L6.03125 1.9375L6.09375 2.0625V2.1875L6.71875 10.0625H8.03125V2.21875V2.09375L8.09375 1.96875L8.15625 1.84375L8.21875 1.75L8.34375 1.65625L8.4375 1.59375L8.59375 1.53125H8.71875H8.84375L8.96875 1.5625L9.09375 1.625L9.1875 1.71875L9.28125 1.78125L9.34375 1.90625L9.375 2L9.40625 2.125L10.2812 9.09375L10.3125 9.375L10.2812 9.65625L10.25 9.9375L10.1875 10.1875L10.0938 10.4688L9.96875 10.6875L9.8125 10.9375L9.65625 11.1562L9.46875 11.3438L9.25 11.5L9.03125 11.6562L8.78125 11.7812L8.53125 11.9062L8.25 11.9688L7.96875 12L7.6875 12.0312H6.125L6.65625 22.5312L6.625 22.7812L6.5625 23.0312L6.46875 23.25L6.3125 23.4688L6.125 23.625L5.90625 23.75L5.65625 23.8125L5.40625 23.8438L5.125 23.8125L4.90625 23.75L4.6875 23.625L4.5 23.4688L4.34375 23.25L4.21875 23.0312L4.1875 22.9062L4.15625 22.6562L4.6875 12.0312H3.59375H3.3125L3.03125 11.9688L2.78125 11.9062L2.53125 11.8125L2.3125 11.6875L2.09375 11.5625L1.875 11.375L1.6875 11.2188L1.5 11L1.375 10.7812L1.25 10.5625L1.125 10.3125L1.0625 10.0625L1 9.8125L0.96875 9.53125V9.25L1.4375 2.15625V2.03125L1.5 1.90625L1.5625 1.8125L1.625 1.71875L1.71875 1.625L1.84375 1.59375L1.96875 1.53125H2.09375ZM14.6562 0.21875H15L15.375 0.25L16.0625 0.34375L16.7812 0.46875L17.4688 0.6875L18.2188 0.96875L18.9688 1.3125L19.6562 1.75L20.3125 2.21875L20.9062 2.75L21.4688 3.34375L22 3.96875L22.4375 4.65625L20.1875 6L19.875 5.53125L19.5 5.0625L19.0938 4.65625L18.6562 4.28125L18.1875 3.9375L17.7188 3.625L17.1875 3.375L16.625 3.1875L16.0625 3L15.5 2.90625L14.9375 2.84375H14.3438L13.7812 2.90625L13.1875 3L12.625 3.125L12.0938 3.34375L11.0938 0.90625L11.5312 0.75L11.9688 0.59375L12.4062 0.46875L12.8438 0.375L13.2812 0.3125L13.75 0.25L14.1875 0.21875H14.6562Z";

        /// <summary>
        /// Builds the header of the "ready to serve" column: a round icon, the column title and its item count.
        /// </summary>
        private Border CreateReadyToServeHeader()
        {
            // Only the top-left and top-right corners are rounded (8); the bottom corners stay
            // square. A zero stroke means no outline is drawn.
            var header = new Border
            {
                StrokeThickness = 0d,
                StrokeShape = new RoundRectangle { CornerRadius = new CornerRadius(8d, 8d, 0d, 0d) },
            };
            // Chooses the background from the light or dark resource by app theme. Both values are
            // read once through GetStaticResource, so a resource swapped later under the same key
            // is not picked up; a missing key yields null.
            header.SetAppTheme<object>(
                VisualElement.BackgroundColorProperty,
                GetStaticResource("LightReadyToServeBackgroundColor"),
                GetStaticResource("DarkReadyToServeBackgroundColor"));

            // Column 0 is Auto, sized to the icon, and column 1 is Star, taking all remaining
            // width for the text row.
            var layout = new Grid
            {
                Padding = new Thickness(8d),
                ColumnSpacing = 8d,
                VerticalOptions = LayoutOptions.Center,
                ColumnDefinitions =
                {
                    new ColumnDefinition(GridLength.Auto),
                    new ColumnDefinition(GridLength.Star),
                },
            };

            // The fully qualified Path name keeps this shape type apart from System.IO.Path.
            var iconPath = new Microsoft.Maui.Controls.Shapes.Path
            {
                Data = (Geometry)new PathGeometryConverter().ConvertFromInvariantString(ReadyToServeIconData),
                Stroke = Brush.White,
                HeightRequest = 16d,
                WidthRequest = 16d,
                Aspect = Stretch.UniformToFill,
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Center,
                StrokeThickness = 0.25,
                Margin = new Thickness(-0.5, 0d),
            };
            // The fill is read once from the light-keyed resource and has no dark counterpart, so
            // the icon color does not follow the theme the way the header background does.
            iconPath.SetValue(Shape.FillProperty, GetStaticResource("LightReadyToServeColor"));

            // A 30 by 30 border with every corner radius 15, half its size, draws a full circle
            // behind the 16-unit icon. Its fixed RGB background does not depend on resources or
            // theme.
            var iconCircle = new Border
            {
                Margin = new Thickness(0d),
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Center,
                StrokeShape = new RoundRectangle { CornerRadius = new CornerRadius(15d, 15d, 15d, 15d) },
                HeightRequest = 30d,
                WidthRequest = 30d,
                Background = new SolidColorBrush(Color.FromRgb(232, 181, 179)),
                Content = iconPath,
            };
            // This column setting is on the circle, which is nested in iconHolder rather than
            // placed in the grid directly.
            Grid.SetColumn(iconCircle, 0);

            var iconHolder = new Border
            {
                StrokeThickness = 0d,
                StrokeShape = new RoundRectangle { CornerRadius = new CornerRadius(8d, 8d, 8d, 8d) },
                Content = iconCircle,
            };
            // iconHolder has no column set, so it goes into the grid's default column 0, the Auto
            // column.
            layout.Children.Add(iconHolder);

            // Each of the four labels added below is separated by 4 units. For ItemsCount 3 the
            // row reads as the title, then "-", then "3", then "Items".
            var textLayout = new HorizontalStackLayout
            {
                VerticalOptions = LayoutOptions.Center,
                Spacing = 4d,
            };
            // Places the text row in the Star column, so long titles take the spare width instead
            // of pushing the icon.
            Grid.SetColumn(textLayout, 1);

            var titleLabel = new Label
            {
                FontFamily = "Roboto-Medium",
                FontSize = 14d,
                CharacterSpacing = 0.1,
            };
            // The binding path is resolved against the header's BindingContext; if that object has
            // no Title property, the label stays empty.
            titleLabel.SetBinding(Label.TextProperty, "Title");
            // A dynamic resource, unlike GetStaticResource, keeps tracking the key, so the text
            // color updates when the ContentForeground entry is replaced, for example on a theme
            // change.
            titleLabel.SetDynamicResource(Label.TextColorProperty, "ContentForeground");
            textLayout.Children.Add(titleLabel);

            var separatorLabel = new Label
            {
                Text = "-",
                FontFamily = "Roboto-Regular",
                Opacity = 0.8,
                FontSize = 14d,
                CharacterSpacing = 0.1,
            };
            separatorLabel.SetDynamicResource(Label.TextColorProperty, "ContentForeground");
            textLayout.Children.Add(separatorLabel);

            var countLabel = new Label
            {
                FontFamily = "Roboto-Regular",
                Opacity = 0.8,
                FontSize = 14d,
                CharacterSpacing = 0.1,
            };
            // Bound the same way as the title; a numeric ItemsCount is shown through its default
            // string conversion.
            countLabel.SetBinding(Label.TextProperty, "ItemsCount");
            countLabel.SetDynamicResource(Label.TextColorProperty, "ContentForegroundAlt1");
            // End alignment pushes the count text to the bottom of its label.
            countLabel.VerticalTextAlignment = TextAlignment.End;
            textLayout.Children.Add(countLabel);

            var itemsLabel = new Label
            {
                Text = "Items",
                FontFamily = "Roboto-Regular",
                Opacity = 0.8,
                FontSize = 14d,
                CharacterSpacing = 0.1,
            };
            itemsLabel.SetDynamicResource(Label.TextColorProperty, "ContentForegroundAlt1");
            itemsLabel.VerticalTextAlignment = TextAlignment.End;
            textLayout.Children.Add(itemsLabel);

            layout.Children.Add(textLayout);

            header.Content = layout;
            return header;
        }

        /// <summary>
        /// Looks a key up first in this page's own Resources, then in the application's resources,
        /// so a page entry overrides an application entry with the same key.
        /// </summary>
        private object GetStaticResource(string key)
        {
            // The Resources null check keeps the lookup going when the page has no dictionary of
            // its own.
            if (Resources != null && Resources.TryGetValue(key, out object value))
            {
                return value;
            }

            // Application.Current can be null, for example outside a running application, which
            // this check guards before reaching into its resources.
            if (Application.Current != null && Application.Current.Resources.TryGetValue(key, out value))
            {
                return value;
            }

            // Callers receive null for an unknown key and pass it on as the property value, so a
            // typo in a key gives no error, only a default or empty look.
            return null;
        }
    }
}
