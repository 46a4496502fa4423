using System.Text.Json;
using Microsoft.Extensions.AI;
using Microsoft.Maui.Controls.Shapes;
using Syncfusion.Maui.AIAssistView;
using Syncfusion.Maui.Buttons;
using Syncfusion.Maui.DataForm;
#if __IOS__ || __MACCATALYST__
using UIKit;
using Microsoft.Maui.Handlers;
#elif __ANDROID__
using Microsoft.Maui.Platform;
#endif

namespace SampleBrowser.Maui.SmartComponents.SmartComponents
{
    /// <summary>
    /// Represents a desktop-optimized user interface view for smart data form interactions, combining a data form and an AI assistant for guided data entry and response handling.
    /// </summary>
    public partial class DataFormDesktopUI : SampleView
    {
        /// <summary>
        /// Loads the data template for displaying a card view containing an icon, a title and a description.
        /// </summary>
        /// <remarks>The template includes visual state management for normal and pointer-over states, providing visual
        /// feedback to users when interacting with the card.</remarks>
        /// <returns>A DataTemplate that defines the structure and appearance of a card with a prominent title and a descriptive
        /// subtitle.</returns>
        private object LoadDataTemplate()
        {
            return new DataTemplate(() =>
            {
                Border border = new Border();
                border.Margin = new Thickness(5);
                border.Stroke = new SolidColorBrush(Color.FromArgb("#CAC4D0"));
                border.StrokeShape = new RoundRectangle() { CornerRadius = 10, };
                TapGestureRecognizer tapGesture = new TapGestureRecognizer();
                tapGesture.Tapped += TapGestureRecognizer_Tapped;
                border.GestureRecognizers.Add(tapGesture);
                VisualStateGroup commonStates = new VisualStateGroup() { Name = "CommonStates" };
                VisualState normalState = new VisualState() { Name = "Normal" };
                Setter normalSetters = new Setter() { Property = Border.BackgroundProperty, Value = "Transparent" };
                normalSetters.Value = Brush.Transparent;
                normalState.Setters.Add(normalSetters);
                commonStates.States.Add(normalState);
                VisualState pointerOverState = new VisualState() { Name = "PointerOver" };
                Setter pointerSetters = new Setter() { Property = Border.BackgroundProperty, Value = "#14000000" };
                pointerSetters.Value = new SolidColorBrush(Color.FromArgb("#14000000"));
                pointerOverState.Setters.Add(pointerSetters);
                commonStates.States.Add(pointerOverState);
                border.SetValue(VisualStateManager.VisualStateGroupsProperty, new VisualStateGroupList() { commonStates });

                HorizontalStackLayout stack = new HorizontalStackLayout();

                Label label = new Label()
                {
                    FontFamily = "MauiSampleFontIcon",
                    FontSize = 25,
                    Margin = new Thickness(15, 0, 0, 0),
                    VerticalOptions = LayoutOptions.Center,
                    HorizontalOptions = LayoutOptions.Fill
                };
                label.SetBinding(Label.TextProperty, new Binding("Font"));
                object lightColor = null;
                object darkColor = null;
                if (!Resources.TryGetValue("BackgroundDark", out lightColor))
                {
                    Application.Current?.Resources.TryGetValue("BackgroundDark", out lightColor);
                }
                if (!Resources.TryGetValue("SampleBrowserBackgroundLight", out darkColor))
                {
                    Application.Current?.Resources.TryGetValue("SampleBrowserBackgroundLight", out darkColor);
                }
                label.SetAppThemeColor(Label.TextColorProperty, lightColor as Color, darkColor as Color);
                stack.Children.Add(label);

                Grid grid = new Grid();
                grid.RowDefinitions = new RowDefinitionCollection
                {
                    new RowDefinition() { Height = GridLength.Auto },
                    new RowDefinition() { Height = GridLength.Auto },
                };
                grid.Padding = new Thickness(16);

                Label title = new Label()
                {
                    FontAttributes = FontAttributes.Bold,
                    FontSize = 16,
                    HorizontalOptions = LayoutOptions.Fill,
                };
                title.SetBinding(Label.TextProperty, new Binding("Title"));
                grid.Children.Add(title);

                Label description = new Label()
                {
                    StyleId = "Description",
                    FontSize = 14,
                    HorizontalOptions = LayoutOptions.Fill,
                    LineBreakMode = LineBreakMode.WordWrap,
                };
                Grid.SetRow(description, 1);
                description.SetBinding(Label.TextProperty, new Binding("Description"));
                grid.Children.Add(description);
                stack.Children.Add(grid);
                border.Content = stack;
                return border;
            });
        }
    }
}
