/*
 * Builds, in code, the header shown above the assist view: a title row with an icon and the name,
 * a subtitle row, and a carousel row flanked by left and right arrow buttons. All the dynamic
 * parts bind by path to the inherited binding context: the carousel to CurrentIndex and
 * HeaderInfoCollection, and the arrows to next/previous commands, hover commands and flags, and
 * enabled flags. A name scope on the outer layout registers the carousel and both arrow labels so
 * they can be found by name. FindResource supplies theme colors, brushes and the converter,
 * looking in root's resources before the application's.
 */
namespace SampleBrowser.Maui.AIAssistView.SfAIAssistView;
using Syncfusion.Maui.Carousel;
using SampleBrowser.Maui.Base;
using SampleBrowser.Maui.Base.Converters;
using Microsoft.Maui.Controls.Shapes;
using Syncfusion.Maui.Buttons;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Internals;
using Microsoft.Maui.Graphics;

public partial class ControlTemplateDemo : SampleView
{
    private sealed partial class HeaderTemplate
    {
        /// <summary>
        /// Each call builds and returns a new, independent tree. The object return type matches the
        /// factory shape that DataTemplate accepts, as the carousel's own item template uses below.
        /// </summary>
        internal object LoadDataTemplate()
        {
            var headerLayout = new VerticalStackLayout() { Padding = new Thickness(0, 23, 0, 0) };
            // The scope is attached to this tree only, so names registered here do not clash with
            // those of another tree built by a later call.
            var nameScope = new NameScope();
            NameScope.SetNameScope(headerLayout, nameScope);

            // The two fixed 30-unit rows hold the title and subtitle, and the Auto row holds the
            // carousel. With RowSpacing 10, the carousel starts 30+10+30+10 = 80 units below the
            // top padding.
            var headerGrid = new Grid()
            {
                RowDefinitions = new RowDefinitionCollection(new RowDefinition(new GridLength(30)), new RowDefinition(new GridLength(30)), new RowDefinition(GridLength.Auto)),
                RowSpacing = 10
            };

            var titleLayout = new HorizontalStackLayout() { HorizontalOptions = LayoutOptions.Center };
            var iconBorder = new Border() { VerticalOptions = LayoutOptions.Center, HeightRequest = 30, WidthRequest = 30, StrokeShape = new RoundRectangle() { CornerRadius = new CornerRadius(6) } };
            // The first color applies in the light theme and the second in the dark theme. The
            // same light/dark order holds for every SetAppTheme call below.
            iconBorder.SetAppThemeColor(VisualElement.BackgroundColorProperty, Color.FromArgb("#6750A4"), Color.FromArgb("#D0BCFF"));
            iconBorder.SetAppTheme(Border.StrokeProperty, FindResource("BorderLight"), FindResource("Border"));
            var iconLabel = new Label() { Text = "\uE7E1", FontSize = 18, HorizontalTextAlignment = TextAlignment.Center, VerticalTextAlignment = TextAlignment.Center, FontFamily = "MauiSampleFontIcon", HorizontalOptions = LayoutOptions.Center };
            iconLabel.SetAppTheme(Label.TextColorProperty, FindResource("White"), FindResource("PrimaryForeground"));
            iconBorder.Content = iconLabel;
            titleLayout.Children.Add(iconBorder);
            var titleLabel = new Label() { Text = "AssistView", FontFamily = "Roboto-Regular", FontSize = 20, VerticalOptions = LayoutOptions.Center, Padding = new Thickness(10, 0, 0, 0) };
            titleLayout.Children.Add(titleLabel);
            // No row is set here, so the title layout takes the default row 0.
            headerGrid.Children.Add(titleLayout);

            var subtitleLabel = new Label() { Text = "Your everyday AI Companion", HorizontalOptions = LayoutOptions.Center, FontFamily = "Roboto-Regular", FontSize = 16 };
            Grid.SetRow(subtitleLabel, 1);
            headerGrid.Children.Add(subtitleLabel);

            // Clipping stops carousel items laid out past this grid's edges from drawing outside
            // it.
            var carouselGrid = new Grid() { Margin = new Thickness(8, 0, 8, 0), IsClippedToBounds = true };
            Grid.SetRow(carouselGrid, 2);
            var carouselLayout = new VerticalStackLayout();
            // RotationAngle 0 keeps side items unrotated, and ScaleOffset 1 keeps them at full
            // size. Each item is 328 by 250.
            var carousel = new SfCarousel()
            {
                StyleId = "headerlayout",
                RotationAngle = 0,
                SelectedItemOffset = 172,
                Offset = 100f,
                ScaleOffset = 1f,
                Duration = 0,
                ItemWidth = 328,
                ItemHeight = 250,
                ItemTemplate = new DataTemplate(new CarouselItemTemplate() { root = root }.LoadDataTemplate)
            };
            // These paths resolve against whatever binding context the header inherits, so the
            // carousel's position and items follow CurrentIndex and HeaderInfoCollection.
            carousel.SetBinding(SfCarousel.SelectedIndexProperty, new Binding("CurrentIndex"));
            carousel.SetBinding(SfCarousel.ItemsSourceProperty, new Binding("HeaderInfoCollection"));
            ((INameScope)nameScope).RegisterName("headerlayout", carousel);
            carouselLayout.Children.Add(carousel);
            carouselGrid.Children.Add(carouselLayout);

            // carouselGrid has a single cell, so this grid overlays the carousel's left edge. It
            // is added after the carousel and therefore draws on top of it.
            var leftGrid = new Grid() { HorizontalOptions = LayoutOptions.Start, VerticalOptions = LayoutOptions.Center };
            Grid.SetRow(leftGrid, 2);
            // A tap anywhere on the grid, not just on the glyph, runs PreviousItemCommand.
            var leftTap = new TapGestureRecognizer();
            leftTap.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("PreviousItemCommand"));
            leftGrid.GestureRecognizers.Add(leftTap);
            // The pointer-entered and pointer-exited commands let the view model set the hover
            // flag that the triggers below read. Exiting uses the same PointerExitCommand on both
            // sides.
            var leftPointer = new PointerGestureRecognizer();
            leftPointer.SetBinding(PointerGestureRecognizer.PointerEnteredCommandProperty, new Binding("LeftNavigationHoveredCommand"));
            leftPointer.SetBinding(PointerGestureRecognizer.PointerExitedCommandProperty, new Binding("PointerExitCommand"));
            leftGrid.GestureRecognizers.Add(leftPointer);
            var leftBorder = new Border() { StrokeShape = new RoundRectangle() { CornerRadius = new CornerRadius(20) } };
            leftBorder.SetAppTheme(VisualElement.BackgroundProperty, FindResource("White"), FindResource("Black"));
            leftBorder.SetAppTheme(Border.StrokeProperty, FindResource("BorderLight"), FindResource("Border"));
            var leftNavigation = new Label() { StyleId = "leftNavigation", Text = "\uE700", FontSize = 30, Padding = new Thickness(0, 0, 2, 0), HorizontalTextAlignment = TextAlignment.Center, VerticalTextAlignment = TextAlignment.Center, FontFamily = "MauiSampleFontIcon", HeightRequest = 40, WidthRequest = 40 };
            // The arrow's color comes from LeftNavigationEnabled through the converter. If the
            // resource is missing or is not an IValueConverter, the cast yields null and the value
            // is bound unconverted.
            leftNavigation.SetBinding(Label.TextColorProperty, new Binding("LeftNavigationEnabled", converter: FindResource("navigationColorConverter") as IValueConverter));
            leftNavigation.Triggers.Add(new DataTrigger(typeof(Label)) { Binding = new Binding("IsLeftNavigationHovered"), Value = true, Setters = { new Setter { Property = Label.FontAttributesProperty, Value = FontAttributes.Bold } } });
            // A second trigger for false is added alongside the one for true, and the false
            // trigger sets FontAttributes.None.
            leftNavigation.Triggers.Add(new DataTrigger(typeof(Label)) { Binding = new Binding("IsLeftNavigationHovered"), Value = false, Setters = { new Setter { Property = Label.FontAttributesProperty, Value = FontAttributes.None } } });
            ((INameScope)nameScope).RegisterName("leftNavigation", leftNavigation);
            leftBorder.Content = leftNavigation;
            leftGrid.Children.Add(leftBorder);
            carouselGrid.Children.Add(leftGrid);

            // This mirrors the left side at the right edge and runs NextItemCommand with its own
            // hover command and flag.
            var rightGrid = new Grid() { HorizontalOptions = LayoutOptions.End, VerticalOptions = LayoutOptions.Center };
            Grid.SetRow(rightGrid, 2);
            var rightTap = new TapGestureRecognizer();
            rightTap.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("NextItemCommand"));
            rightGrid.GestureRecognizers.Add(rightTap);
            var rightPointer = new PointerGestureRecognizer();
            rightPointer.SetBinding(PointerGestureRecognizer.PointerEnteredCommandProperty, new Binding("RightNavigationHoveredCommand"));
            rightPointer.SetBinding(PointerGestureRecognizer.PointerExitedCommandProperty, new Binding("PointerExitCommand"));
            rightGrid.GestureRecognizers.Add(rightPointer);
            var rightBorder = new Border() { StrokeShape = new RoundRectangle() { CornerRadius = new CornerRadius(20) } };
            rightBorder.SetAppTheme(VisualElement.BackgroundProperty, FindResource("White"), FindResource("Black"));
            rightBorder.SetAppTheme(Border.StrokeProperty, FindResource("BorderLight"), FindResource("Border"));
            // The 2-unit padding sits on the left here and on the right for the left arrow.
            var rightNavigation = new Label() { StyleId = "rightNavigation", Text = "\uE701", FontSize = 30, Padding = new Thickness(2, 0, 0, 0), HorizontalTextAlignment = TextAlignment.Center, VerticalTextAlignment = TextAlignment.Center, FontFamily = "MauiSampleFontIcon", HeightRequest = 40, WidthRequest = 40 };
            rightNavigation.SetBinding(Label.TextColorProperty, new Binding("RightNavigationEnabled", converter: FindResource("navigationColorConverter") as IValueConverter));
            rightNavigation.Triggers.Add(new DataTrigger(typeof(Label)) { Binding = new Binding("IsRightNavigationHovered"), Value = true, Setters = { new Setter { Property = Label.FontAttributesProperty, Value = FontAttributes.Bold } } });
            rightNavigation.Triggers.Add(new DataTrigger(typeof(Label)) { Binding = new Binding("IsRightNavigationHovered"), Value = false, Setters = { new Setter { Property = Label.FontAttributesProperty, Value = FontAttributes.None } } });
            ((INameScope)nameScope).RegisterName("rightNavigation", rightNavigation);
            rightBorder.Content = rightNavigation;
            rightGrid.Children.Add(rightBorder);
            carouselGrid.Children.Add(rightGrid);

            // The carousel grid goes into row 2 of the header grid, below the subtitle.
            headerGrid.Children.Add(carouselGrid);
            headerLayout.Children.Add(headerGrid);
            return headerLayout;
        }

        /// <summary>
        /// Looks up a resource by key, first in root's resources and then in the application's, and
        /// returns the first match.
        /// </summary>
        private object FindResource(string key)
        {
            // Checking root first lets a key defined there shadow one with the same key at the
            // application level.
            if (root != null && root.Resources.TryGetValue(key, out var value))
            {
                return value;
            }

            if (Application.Current != null && Application.Current.Resources.TryGetValue(key, out value))
            {
                return value;
            }

            // When neither dictionary holds the key, the result is null, and the callers above
            // pass it on unchanged as a theme value or converter.
            return null;
        }
    }
}
