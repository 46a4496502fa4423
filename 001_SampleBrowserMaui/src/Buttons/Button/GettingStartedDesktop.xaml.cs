/*
 * Builds a desktop sample page in code. Three SfButton styles go into the page resources, and nine
 * buttons are placed in a 3×3 grid of fixed 200×130 cells inside a centered stack and a scroll
 * view. Both gradient styles get a pressed/normal background pair from CreateVisualStates.
 */
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using SampleBrowser.Maui.Base;
using Syncfusion.Maui.Buttons;

namespace SampleBrowser.Maui.Buttons.Button
{
    public partial class GettingStartedDesktop : SampleView
    {
        public GettingStartedDesktop()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            var radialVisualStyle = CreateButtonStyle(CreateVisualStates(
                new RadialGradientBrush
                {
                    Radius = 1.5,
                    GradientStops =
                    {
                        new GradientStop(Color.FromArgb("#DA22FF"), 0.3f),
                        new GradientStop(Color.FromArgb("#9733EE"), 1f)
                    }
                },
                new RadialGradientBrush
                {
                    Radius = 1,
                    GradientStops =
                    {
                        new GradientStop(Color.FromArgb("#DA22FF"), 0f),
                        new GradientStop(Color.FromArgb("#9733EE"), 1f)
                    }
                }));
            Resources.Add("radialVisualStyle", radialVisualStyle);

            var linearVisualStyle = CreateButtonStyle(CreateVisualStates(
                new LinearGradientBrush
                {
                    EndPoint = new Point(0, 1),
                    GradientStops =
                    {
                        new GradientStop(Color.FromArgb("#8B60FF"), 0f),
                        new GradientStop(Color.FromArgb("#543999"), 1f)
                    }
                },
                new LinearGradientBrush
                {
                    EndPoint = new Point(0, 1),
                    GradientStops =
                    {
                        new GradientStop(Color.FromArgb("#543999"), 0f),
                        new GradientStop(Color.FromArgb("#8B60FF"), 1f)
                    }
                }));
            Resources.Add("linearVisualStyle", linearVisualStyle);

            var sfButtonStyle = CreateButtonStyle();
            Resources.Add("sfButtonStyle", sfButtonStyle);

            var scrollView = new ScrollView();
            scrollView.SetAppTheme(VisualElement.BackgroundColorProperty, FindResource("BackgroundLight"), FindResource("BackgroundDark"));

            var stackLayout = new StackLayout
            {
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center
            };

            var grid = new Grid
            {
                Padding = new Thickness(5),
                RowDefinitions =
                {
                    new RowDefinition { Height = new GridLength(130) },
                    new RowDefinition { Height = new GridLength(130) },
                    new RowDefinition { Height = new GridLength(130) }
                },
                ColumnDefinitions =
                {
                    new ColumnDefinition { Width = new GridLength(200) },
                    new ColumnDefinition { Width = new GridLength(200) },
                    new ColumnDefinition { Width = new GridLength(200) }
                }
            };

            var primaryButton = new SfButton
            {
                Text = "Primary Button",
                HeightRequest = 40,
                WidthRequest = 152,
                CornerRadius = new CornerRadius(25)
            };
            Grid.SetRow(primaryButton, 0);
            Grid.SetColumn(primaryButton, 0);
            grid.Children.Add(primaryButton);

            var templateButton = new SfButton
            {
                Style = sfButtonStyle,
                Content = new DataTemplate(CreateContentForRow1Column0)
            };
            Grid.SetRow(templateButton, 1);
            Grid.SetColumn(templateButton, 0);
            grid.Children.Add(templateButton);

            var roundButton = new SfButton
            {
                HeightRequest = 50,
                WidthRequest = 50,
                CornerRadius = new CornerRadius(25),
                Style = sfButtonStyle,
                Content = new DataTemplate(CreateContentForRow1Column1)
            };
            Grid.SetRow(roundButton, 1);
            Grid.SetColumn(roundButton, 1);
            grid.Children.Add(roundButton);

            var linearButton = new SfButton
            {
                Text = "Linear Gradient",
                TextColor = Colors.White,
                CornerRadius = new CornerRadius(25, 50, 25, 50),
                HeightRequest = 45,
                Style = linearVisualStyle
            };
            Grid.SetRow(linearButton, 2);
            Grid.SetColumn(linearButton, 0);
            grid.Children.Add(linearButton);

            var normalButton = new SfButton
            {
                Text = "Normal Button",
                HeightRequest = 40,
                WidthRequest = 152,
                CornerRadius = new CornerRadius(0)
            };
            Grid.SetRow(normalButton, 0);
            Grid.SetColumn(normalButton, 1);
            grid.Children.Add(normalButton);

            var outlineButton = new SfButton
            {
                Text = "Outline Button",
                TextColor = Colors.Blue,
                CornerRadius = new CornerRadius(0),
                HeightRequest = 40,
                WidthRequest = 152,
                Background = Brush.White,
                Stroke = Brush.Blue,
                StrokeThickness = 2
            };
            Grid.SetRow(outlineButton, 0);
            Grid.SetColumn(outlineButton, 2);
            grid.Children.Add(outlineButton);

            var secondTemplateButton = new SfButton
            {
                Style = sfButtonStyle,
                Content = new DataTemplate(CreateContentForRow1Column2)
            };
            Grid.SetRow(secondTemplateButton, 1);
            Grid.SetColumn(secondTemplateButton, 2);
            grid.Children.Add(secondTemplateButton);

            var roundOutlineButton = new SfButton
            {
                StrokeThickness = 0,
                WidthRequest = 50,
                HeightRequest = 50,
                CornerRadius = new CornerRadius(25),
                Style = sfButtonStyle,
                Background = Brush.White,
                Content = new DataTemplate(CreateContentForRow2Column1)
            };
            Grid.SetRow(roundOutlineButton, 2);
            Grid.SetColumn(roundOutlineButton, 1);
            grid.Children.Add(roundOutlineButton);

            var radialButton = new SfButton
            {
                Text = "Radial Gradient",
                HeightRequest = 45,
                TextColor = Colors.White,
                CornerRadius = new CornerRadius(20),
                Style = radialVisualStyle
            };
            Grid.SetRow(radialButton, 2);
            Grid.SetColumn(radialButton, 2);
            grid.Children.Add(radialButton);

            stackLayout.Children.Add(grid);
            scrollView.Content = stackLayout;
            Content = scrollView;
        }

        /// <summary>
        /// Returns a single Setter that installs a CommonStates group, so the background is
        /// pressedBackground while pressed and normalBackground otherwise.
        /// </summary>
        private static Setter CreateVisualStates(Brush pressedBackground, Brush normalBackground)
        {
            var pressed = new VisualState { Name = "Pressed" };
            pressed.Setters.Add(new Setter { Property = SfButton.BackgroundProperty, Value = pressedBackground });

            var normal = new VisualState { Name = "Normal" };
            normal.Setters.Add(new Setter { Property = SfButton.BackgroundProperty, Value = normalBackground });

            var group = new VisualStateGroup { Name = "CommonStates" };
            group.States.Add(pressed);
            group.States.Add(normal);

            var groups = new VisualStateGroupList { group };
            return new Setter { Property = VisualStateManager.VisualStateGroupsProperty, Value = groups };
        }

        private static Style CreateButtonStyle(Setter visualStates = null)
        {
            var style = new Style(typeof(SfButton));
            // Null gives a plain style with no background swap, as used for sfButtonStyle.
            if (visualStates != null)
            {
                style.Setters.Add(visualStates);
            }
            // These are defaults only. Buttons that set WidthRequest or HeightRequest directly,
            // such as the 45-high gradient buttons, keep their own values.
            style.Setters.Add(new Setter { Property = VisualElement.WidthRequestProperty, Value = 152d });
            style.Setters.Add(new Setter { Property = VisualElement.HeightRequestProperty, Value = 40d });
            style.Setters.Add(new Setter { Property = SfButton.PaddingProperty, Value = new Thickness(10) });
            style.Setters.Add(new Setter { Property = SfButton.StrokeThicknessProperty, Value = 0d });
            style.Setters.Add(new Setter { Property = SfButton.StrokeProperty, Value = Brush.Transparent });
            style.Setters.Add(new Setter { Property = SfButton.CornerRadiusProperty, Value = new CornerRadius(2) });
            return style;
        }

        /// <summary>
        /// Checks the page's resources first, then the application's, and returns null when neither
        /// has the key.
        /// </summary>
        private object FindResource(string key)
        {
            if (Resources.TryGetValue(key, out var value))
            {
                return value;
            }
            if (Application.Current != null && Application.Current.Resources.TryGetValue(key, out value))
            {
                return value;
            }
            return null;
        }
    }

}
