/*
 * Builds, in code, the item template for a menu of cards: each card is a rounded bordered box with
 * an icon glyph on the left and a bold title above a wrapping description on the right, bound to
 * the item's Font, Title and Description. Each card gets its own name scope, a tap recognizer
 * wired to this class's handler, and a hover background. Theme colors come from FindThemeResource,
 * which looks in page resources, then application resources, then falls back to a fixed gray.
 */
using Microsoft.Maui.Controls.Internals;
using Microsoft.Maui.Controls.Shapes;
using System.ComponentModel;

namespace SampleBrowser.Maui.SmartComponents.SmartComponents
{
    public partial class DataFormMobileUI : SampleView, INotifyPropertyChanged
    {
        private DataTemplate CreateMenuItemTemplate()
        {
            // The factory runs for each created item, so every card gets fresh controls and its
            // own tap recognizer.
            return new DataTemplate(() =>
            {
                var menuItem = new Border
                {
                    Margin = new Thickness(5),
                    Stroke = new SolidColorBrush(Color.FromArgb("#CAC4D0")),
                    StrokeShape = new RoundRectangle { CornerRadius = new CornerRadius(10) }
                };

                // A separate scope per card lets every card register the same name "Description"
                // without colliding with the other cards.
                var nameScope = new NameScope();
                NameScope.SetNameScope(menuItem, nameScope);

                var tapGesture = new TapGestureRecognizer();
                // The sender passed to the handler is this Border.
                tapGesture.Tapped += TapGestureRecognizer_Tapped;
                menuItem.GestureRecognizers.Add(tapGesture);

                // "CommonStates", "Normal" and "PointerOver" are the names VisualStateManager
                // uses; Normal clears the background and PointerOver applies a translucent overlay
                // while hovering.
                var commonStates = new VisualStateGroup { Name = "CommonStates" };
                var normalState = new VisualState { Name = "Normal" };
                normalState.Setters.Add(new Setter { Property = VisualElement.BackgroundProperty, Value = Brush.Transparent });
                commonStates.States.Add(normalState);
                var pointerOverState = new VisualState { Name = "PointerOver" };
                pointerOverState.Setters.Add(new Setter { Property = VisualElement.BackgroundProperty, Value = new SolidColorBrush(Color.FromArgb("#14000000")) });
                commonStates.States.Add(pointerOverState);
                VisualStateManager.GetVisualStateGroups(menuItem).Add(commonStates);

                var iconLabel = new Label
                {
                    FontFamily = "MauiSampleFontIcon",
                    FontSize = 25,
                    Margin = new Thickness(15, 0, 0, 0),
                    VerticalOptions = LayoutOptions.Center,
                    HorizontalOptions = LayoutOptions.Fill
                };
                iconLabel.SetBinding(Label.TextProperty, new Binding("Font"));
                // The light theme gets BackgroundDark and the dark theme gets
                // SampleBrowserBackgroundLight; both values are resolved once, when the template
                // builds the card.
                iconLabel.SetAppTheme<object>(Label.TextColorProperty, FindThemeResource("BackgroundDark"), FindThemeResource("SampleBrowserBackgroundLight"));

                var textGrid = new Grid
                {
                    Padding = new Thickness(16),
                    RowDefinitions =
                    {
                        new RowDefinition(GridLength.Auto),
                        new RowDefinition(GridLength.Auto)
                    }
                };

                var titleLabel = new Label
                {
                    FontAttributes = FontAttributes.Bold,
                    FontSize = 16,
                    HorizontalOptions = LayoutOptions.Fill
                };
                titleLabel.SetBinding(Label.TextProperty, new Binding("Title"));
                textGrid.Children.Add(titleLabel);

                var descriptionLabel = new Label
                {
                    StyleId = "Description",
                    FontSize = 14,
                    HorizontalOptions = LayoutOptions.Fill,
                    LineBreakMode = LineBreakMode.WordWrap
                };
                ((INameScope)nameScope).RegisterName("Description", descriptionLabel);
                // Row 1 places the description under the title in row 0; both rows are Auto, so
                // card height follows the wrapped text.
                Grid.SetRow(descriptionLabel, 1);
                descriptionLabel.SetBinding(Label.TextProperty, new Binding("Description"));
                textGrid.Children.Add(descriptionLabel);

                var content = new Grid
                {
                    ColumnDefinitions =
                    {
                        new ColumnDefinition(GridLength.Auto),
                        new ColumnDefinition(GridLength.Star)
                    }
                };
                content.Children.Add(iconLabel);
                // Column 0 sizes to the glyph and the text grid takes the remaining width, which
                // gives WordWrap a bounded width to wrap in.
                Grid.SetColumn(textGrid, 1);
                content.Children.Add(textGrid);
                menuItem.Content = content;

                return menuItem;
            });
        }

        private object FindThemeResource(string key)
        {
            // The page's own resources win over application-level ones with the same key.
            if (Resources.TryGetValue(key, out var value))
            {
                return value;
            }

            // The null check skips the application lookup when no application instance exists.
            if (Application.Current != null && Application.Current.Resources.TryGetValue(key, out value))
            {
                return value;
            }

            // When neither dictionary has the key, the border's stroke gray is returned.
            return Color.FromArgb("#CAC4D0");
        }
    }
}
