/*
 * Builds the button sample page in code: three SfButton styles go into the page resources, then
 * ten buttons fill a five-row, two-column grid that becomes the page content.
 */
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using SampleBrowser.Maui.Base;
using Syncfusion.Maui.Buttons;

namespace SampleBrowser.Maui.Buttons.Button
{
    /// <summary>
    /// A control that briefly introduces the functionality of Syncfusion Button.
    /// </summary>
    /// <example>
    /// Defining button.
    /// <code lang = "C#" >
    /// <![CDATA[
    /// SfButton button = new SfButton();
    /// ]]>
    /// </code>
    /// </example>
    public partial class GettingStartedMobile : SampleView
    {
        /// <summary>
        /// The styles are registered before any button looks them up; FindResource checks page
        /// resources first and then falls back to application resources.
        /// </summary>
        private void InitializeComponent()
        {
            void AddCommonSetters(Style style)
            {
                style.Setters.Add(new Setter { Property = VisualElement.WidthRequestProperty, Value = 152d });
                style.Setters.Add(new Setter { Property = VisualElement.HeightRequestProperty, Value = 40d });
                style.Setters.Add(new Setter { Property = SfButton.PaddingProperty, Value = new Thickness(10) });
                style.Setters.Add(new Setter { Property = SfButton.StrokeThicknessProperty, Value = 0d });
                style.Setters.Add(new Setter { Property = SfButton.StrokeProperty, Value = Brush.Transparent });
                style.Setters.Add(new Setter { Property = SfButton.CornerRadiusProperty, Value = new CornerRadius(2) });
            }

            object FindResource(string key) =>
                Resources.TryGetValue(key, out var value) ? value : Application.Current?.Resources[key];

            // Radial gradient style
            var radialPressedBrush = new RadialGradientBrush { Radius = 1.5 };
            radialPressedBrush.GradientStops.Add(new GradientStop(Color.FromArgb("#DA22FF"), 0.3f));
            radialPressedBrush.GradientStops.Add(new GradientStop(Color.FromArgb("#9733EE"), 1f));
            var radialPressed = new VisualState { Name = "Pressed" };
            radialPressed.Setters.Add(new Setter { Property = SfButton.BackgroundProperty, Value = radialPressedBrush });

            var radialNormalBrush = new RadialGradientBrush { Radius = 1 };
            radialNormalBrush.GradientStops.Add(new GradientStop(Color.FromArgb("#9733EE"), 0f));
            radialNormalBrush.GradientStops.Add(new GradientStop(Color.FromArgb("#DA22FF"), 1f));
            var radialNormal = new VisualState { Name = "Normal" };
            radialNormal.Setters.Add(new Setter { Property = SfButton.BackgroundProperty, Value = radialNormalBrush });

            var radialStates = new VisualStateGroup { Name = "CommonStates" };
            radialStates.States.Add(radialPressed);
            radialStates.States.Add(radialNormal);

            var radialVisualStyle = new Style(typeof(SfButton));
            radialVisualStyle.Setters.Add(new Setter
            {
                Property = VisualStateManager.VisualStateGroupsProperty,
                Value = new VisualStateGroupList { radialStates }
            });
            AddCommonSetters(radialVisualStyle);
            Resources.Add("radialVisualStyle", radialVisualStyle);

            // Linear gradient style
            var linearPressedBrush = new LinearGradientBrush { EndPoint = new Point(0, 1) };
            linearPressedBrush.GradientStops.Add(new GradientStop(Color.FromArgb("#8B60FF"), 0f));
            linearPressedBrush.GradientStops.Add(new GradientStop(Color.FromArgb("#543999"), 1f));
            var linearPressed = new VisualState { Name = "Pressed" };
            linearPressed.Setters.Add(new Setter { Property = SfButton.BackgroundProperty, Value = linearPressedBrush });

            var linearNormalBrush = new LinearGradientBrush { EndPoint = new Point(0, 1) };
            linearNormalBrush.GradientStops.Add(new GradientStop(Color.FromArgb("#543999"), 0f));
            linearNormalBrush.GradientStops.Add(new GradientStop(Color.FromArgb("#8B60FF"), 1f));
            var linearNormal = new VisualState { Name = "Normal" };
            linearNormal.Setters.Add(new Setter { Property = SfButton.BackgroundProperty, Value = linearNormalBrush });

            var linearStates = new VisualStateGroup { Name = "CommonStates" };
            linearStates.States.Add(linearPressed);
            linearStates.States.Add(linearNormal);

            var linearVisualStyle = new Style(typeof(SfButton));
            linearVisualStyle.Setters.Add(new Setter
            {
                Property = VisualStateManager.VisualStateGroupsProperty,
                Value = new VisualStateGroupList { linearStates }
            });
            AddCommonSetters(linearVisualStyle);
            Resources.Add("linearVisualStyle", linearVisualStyle);

            // Plain button style
            var sfButtonStyle = new Style(typeof(SfButton));
            AddCommonSetters(sfButtonStyle);
            Resources.Add("sfButtonStyle", sfButtonStyle);

            // Layout
            var grid = new Grid { Padding = new Thickness(5) };
            grid.SetAppTheme(VisualElement.BackgroundColorProperty, FindResource("BackgroundLight"), FindResource("BackgroundDark"));
            for (int row = 0; row < 5; row++)
            {
                grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });
            }
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });

            var primaryButton = new SfButton
            {
                Text = "Primary Button",
                HeightRequest = 40,
                WidthRequest = 152,
                CornerRadius = new CornerRadius(25)
            };
            grid.Add(primaryButton, 0, 0);

            var flatButton = new SfButton
            {
                Text = "Flat Button",
                TextColor = Colors.Blue,
                HeightRequest = 45,
                Background = Brush.White,
                Style = (Style)FindResource("sfButtonStyle")
            };
            grid.Add(flatButton, 0, 1);

            var iconTextButton = new SfButton { Style = (Style)FindResource("sfButtonStyle") };
            var iconTextTemplate = new DataTemplate();
            iconTextTemplate.LoadTemplate = new IconTextContentTemplate
            {
                root = this,
                parentValues = new object[] { iconTextTemplate, iconTextButton, grid, this }
            }.LoadDataTemplate;
            iconTextButton.Content = iconTextTemplate;
            grid.Add(iconTextButton, 0, 2);

            var iconButton = new SfButton
            {
                WidthRequest = 50,
                HeightRequest = 50,
                CornerRadius = new CornerRadius(25),
                Style = (Style)FindResource("sfButtonStyle")
            };
            var iconTemplate = new DataTemplate();
            iconTemplate.LoadTemplate = new IconContentTemplate
            {
                root = this,
                parentValues = new object[] { iconTemplate, iconButton, grid, this }
            }.LoadDataTemplate;
            iconButton.Content = iconTemplate;
            grid.Add(iconButton, 0, 3);

            var linearButton = new SfButton
            {
                Text = "Linear Gradient",
                TextColor = Colors.White,
                HeightRequest = 45,
                CornerRadius = new CornerRadius(22.5),
                Style = (Style)FindResource("linearVisualStyle")
            };
            grid.Add(linearButton, 0, 4);

            var normalButton = new SfButton
            {
                Text = "Normal Button",
                HeightRequest = 40,
                WidthRequest = 152,
                CornerRadius = new CornerRadius(0)
            };
            grid.Add(normalButton, 1, 0);

            var outlineButton = new SfButton
            {
                Text = "Outline Button",
                TextColor = Colors.Blue,
                HeightRequest = 40,
                WidthRequest = 152,
                CornerRadius = new CornerRadius(0),
                Background = Brush.White,
                Stroke = Brush.Blue,
                StrokeThickness = 2
            };
            grid.Add(outlineButton, 1, 1);

            var secondIconTextButton = new SfButton { Style = (Style)FindResource("sfButtonStyle") };
            var secondIconTextTemplate = new DataTemplate();
            secondIconTextTemplate.LoadTemplate = new TextIconContentTemplate
            {
                root = this,
                parentValues = new object[] { secondIconTextTemplate, secondIconTextButton, grid, this }
            }.LoadDataTemplate;
            secondIconTextButton.Content = secondIconTextTemplate;
            grid.Add(secondIconTextButton, 1, 2);

            var outlineIconButton = new SfButton
            {
                StrokeThickness = 0,
                WidthRequest = 50,
                HeightRequest = 50,
                CornerRadius = new CornerRadius(25),
                Style = (Style)FindResource("sfButtonStyle"),
                Background = Brush.White
            };
            var outlineIconTemplate = new DataTemplate();
            outlineIconTemplate.LoadTemplate = new OutlineIconContentTemplate
            {
                root = this,
                parentValues = new object[] { outlineIconTemplate, outlineIconButton, grid, this }
            }.LoadDataTemplate;
            outlineIconButton.Content = outlineIconTemplate;
            grid.Add(outlineIconButton, 1, 3);

            var radialButton = new SfButton
            {
                Text = "Radial Gradient",
                TextColor = Colors.White,
                HeightRequest = 45,
                CornerRadius = new CornerRadius(22.5),
                Style = (Style)FindResource("radialVisualStyle")
            };
            grid.Add(radialButton, 1, 4);

            Content = grid;
        }
    }
}
