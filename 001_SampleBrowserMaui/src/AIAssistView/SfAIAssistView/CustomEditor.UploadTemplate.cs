/*
 * Builds in code a centered, fixed-size row holding an icon glyph and the "Upload from computer"
 * caption, and returns it as a plain object. Colors are looked up through FindTemplateResource,
 * which checks the view's own resources before the application's. Each light and dark pair is
 * registered with SetAppTheme, so the shown value follows the current app theme without rebuilding
 * the grid.
 */
using Microsoft.Maui.Controls;
using SampleBrowser.Maui.Base;

namespace SampleBrowser.Maui.AIAssistView.SfAIAssistView
{
    public partial class CustomEditor : SampleView
    {
        /// <summary>
        /// Creates a new grid on every call and keeps no reference to it, so each caller gets its
        /// own element tree.
        /// </summary>
        private object LoadUploadFromComputerTemplate()
        {
            Microsoft.Maui.Controls.Label iconLabel = new Microsoft.Maui.Controls.Label();
            Microsoft.Maui.Controls.Label textLabel = new Microsoft.Maui.Controls.Label();
            Microsoft.Maui.Controls.Grid grid = new Microsoft.Maui.Controls.Grid();

            // The icon gets a fixed 30-unit column and the caption an Auto column; with 10 padding
            // on each side and 5 spacing, the caption has about 220 - 20 - 30 - 5 = 165 units
            // before it meets the requested width.
            grid.ColumnDefinitions = new Microsoft.Maui.Controls.ColumnDefinitionCollection(
                new Microsoft.Maui.Controls.ColumnDefinition(new Microsoft.Maui.GridLength(30)),
                new Microsoft.Maui.Controls.ColumnDefinition(Microsoft.Maui.GridLength.Auto)
            );
            grid.ColumnSpacing = 5;
            grid.Padding = new Microsoft.Maui.Thickness(10);
            grid.HeightRequest = 45;
            grid.WidthRequest = 220;
            grid.HorizontalOptions = Microsoft.Maui.Controls.LayoutOptions.Center;
            grid.VerticalOptions = Microsoft.Maui.Controls.LayoutOptions.Center;

            // The first value is used in the light theme and the second in the dark theme; a key
            // found nowhere passes null.
            grid.SetAppTheme<object>(Microsoft.Maui.Controls.VisualElement.BackgroundProperty,
                FindTemplateResource("TileBackgroundLight"),
                FindTemplateResource("TileBackground"));

            iconLabel.SetValue(Microsoft.Maui.Controls.Label.TextProperty, "\uE787");
            iconLabel.SetValue(Microsoft.Maui.Controls.Label.FontFamilyProperty, "MauiSampleFontIcon");
            iconLabel.SetValue(Microsoft.Maui.Controls.Label.FontSizeProperty, 20d);
            // The Grid.Column attached property puts the glyph in the fixed first column.
            iconLabel.SetValue(Microsoft.Maui.Controls.Grid.ColumnProperty, 0);
            iconLabel.SetValue(Microsoft.Maui.Controls.Label.HorizontalTextAlignmentProperty, Microsoft.Maui.TextAlignment.Center);
            iconLabel.SetValue(Microsoft.Maui.Controls.Label.VerticalTextAlignmentProperty, Microsoft.Maui.TextAlignment.Center);

            iconLabel.SetAppTheme<object>(Microsoft.Maui.Controls.Label.TextColorProperty,
                FindTemplateResource("TextColourAlt1Light"),
                FindTemplateResource("TextColourAlt1"));

            grid.Children.Add(iconLabel);

            textLabel.SetValue(Microsoft.Maui.Controls.Label.TextProperty, "Upload from computer");
            textLabel.SetValue(Microsoft.Maui.Controls.Grid.ColumnProperty, 1);
            textLabel.SetValue(Microsoft.Maui.Controls.Label.FontSizeProperty, 16d);
            textLabel.SetValue(Microsoft.Maui.Controls.Label.HorizontalTextAlignmentProperty, Microsoft.Maui.TextAlignment.Center);
            textLabel.SetValue(Microsoft.Maui.Controls.Label.VerticalTextAlignmentProperty, Microsoft.Maui.TextAlignment.Center);

            textLabel.SetAppTheme<object>(Microsoft.Maui.Controls.Label.TextColorProperty,
                FindTemplateResource("TextColourLight"),
                FindTemplateResource("TextColour"));

            textLabel.SetValue(Microsoft.Maui.Controls.Label.CharacterSpacingProperty, 0.15);
            textLabel.SetValue(Microsoft.Maui.Controls.Label.FontFamilyProperty, "Roboto-Regular");

            grid.Children.Add(textLabel);

            return grid;
        }

        /// <summary>
        /// A key in the view's resources wins over the same key at application level; the result is
        /// null when neither has it or Application.Current is null.
        /// </summary>
        private object FindTemplateResource(string key)
        {
            if (this.Resources != null && this.Resources.TryGetValue(key, out object value))
            {
                return value;
            }

            // This fallback lets keys defined only at application level still resolve here.
            if (Application.Current != null && Application.Current.Resources.TryGetValue(key, out value))
            {
                return value;
            }

            return null;
        }
    }
}
