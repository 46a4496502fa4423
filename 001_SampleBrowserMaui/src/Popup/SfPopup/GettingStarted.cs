/*
 * Builds the NO/YES button row for a popup's footer and resolves the theme colours it uses. Each
 * button is a rounded Border that holds an SfEffectsViewAdv, which holds a centred Label. A tap on
 * the label runs DeclineCommand or AcceptCommand on viewModel, passing alertWithIcon as the
 * parameter. Each colour depends on the light or dark app theme and is looked up by key with
 * GetTemplateResource.
 */
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Shapes;
using Microsoft.Maui.Graphics;
using SampleBrowser.Maui.Base;
using Syncfusion.Maui.Core;

namespace SampleBrowser.Maui.Popup.SfPopup
{
    public partial class GettingStarted : SampleView
    {
        /// <summary>
        /// Builds a fresh control tree on every call and returns it as object, the form a template
        /// factory expects.
        /// </summary>
        internal object LoadDataTemplate()
        {
            Grid grid = new Grid
            {
                ColumnSpacing = 12.0,
                Padding = new Thickness(24.0),
            };

            // Both Auto columns size to their 126-wide borders, so the row measures 24 + 126 + 12
            // + 126 + 24 = 312 units wide, counting padding and column spacing.
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });

            Border border = new Border
            {
                WidthRequest = 126.0,
                HeightRequest = 40.0,
                Margin = new Thickness(0.0),
                Padding = new Thickness(0.0),
                Stroke = Brush.Transparent,
                StrokeShape = new RoundRectangle { CornerRadius = new CornerRadius(20.0) },
            };

            SfEffectsViewAdv sfEffectsViewAdv = new SfEffectsViewAdv
            {
                VerticalOptions = LayoutOptions.FillAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand,
            };

            // SetAppTheme applies the first value under the light theme and the second under the
            // dark theme.
            sfEffectsViewAdv.SetAppTheme<object>(SfEffectsView.HighlightBackgroundProperty, GetTemplateResource("PrimaryBackgroundLight"), GetTemplateResource("PrimaryBackground"));
            sfEffectsViewAdv.SetAppTheme<object>(SfEffectsView.RippleBackgroundProperty, GetTemplateResource("PrimaryBackgroundLight"), GetTemplateResource("PrimaryBackground"));

            Label label = new Label
            {
                Text = "NO",
                FontSize = 14.0,
                FontFamily = "Roboto-Medium",
                CharacterSpacing = 0.5,
                HorizontalTextAlignment = TextAlignment.Center,
                VerticalTextAlignment = TextAlignment.Center,
            };

            label.SetAppTheme<object>(Label.TextColorProperty, GetTemplateResource("PrimaryBackgroundLight"), GetTemplateResource("PrimaryBorder"));

            TapGestureRecognizer tapGestureRecognizer = new TapGestureRecognizer();

            // The command comes from a binding with viewModel as its source rather than from the
            // page's BindingContext. Both buttons send the same alertWithIcon object, so the
            // handlers get the same argument.
            tapGestureRecognizer.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("DeclineCommand", source: viewModel));
            tapGestureRecognizer.CommandParameter = alertWithIcon;
            // The gesture is attached to the label, and the label is the content that fills the
            // effects view, so the whole button area receives the tap.
            label.GestureRecognizers.Add(tapGestureRecognizer);
            sfEffectsViewAdv.Content = label;
            border.Content = sfEffectsViewAdv;
            grid.Children.Add(border);

            Border border1 = new Border
            {
                WidthRequest = 126.0,
                HeightRequest = 40.0,
                Stroke = Brush.Transparent,
                StrokeShape = new RoundRectangle { CornerRadius = new CornerRadius(20.0) },
            };

            // The first border has no column set, so it stays in column 0. This border goes to
            // column 1 to sit beside it.
            Grid.SetColumn(border1, 1);
            // Only the YES border gets a themed background. The NO border has none of its own, so
            // what lies behind it shows through.
            border1.SetAppTheme<object>(VisualElement.BackgroundColorProperty, GetTemplateResource("PrimaryBackgroundLight"), GetTemplateResource("PrimaryBackground"));

            SfEffectsViewAdv sfEffectsViewAdv1 = new SfEffectsViewAdv
            {
                VerticalOptions = LayoutOptions.FillAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand,
            };

            sfEffectsViewAdv1.SetAppTheme<object>(SfEffectsView.HighlightBackgroundProperty, new SolidColorBrush(Color.FromArgb("#CFBCFF")), GetTemplateResource("PrimaryBackgroundLight"));
            sfEffectsViewAdv1.SetAppTheme<object>(SfEffectsView.RippleBackgroundProperty, new SolidColorBrush(Color.FromArgb("#CFBCFF")), GetTemplateResource("PrimaryBackgroundLight"));

            Label label1 = new Label
            {
                Text = "YES",
                FontSize = 14.0,
                FontFamily = "Roboto-Medium",
                CharacterSpacing = 0.5,
                HorizontalTextAlignment = TextAlignment.Center,
                VerticalTextAlignment = TextAlignment.Center,
            };

            label1.SetAppTheme<object>(Label.TextColorProperty, GetTemplateResource("PrimaryForegroundLight"), GetTemplateResource("PrimaryForeground"));

            TapGestureRecognizer tapGestureRecognizer1 = new TapGestureRecognizer();

            tapGestureRecognizer1.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("AcceptCommand", source: viewModel));
            tapGestureRecognizer1.CommandParameter = alertWithIcon;
            label1.GestureRecognizers.Add(tapGestureRecognizer1);
            sfEffectsViewAdv1.Content = label1;
            border1.Content = sfEffectsViewAdv1;
            grid.Children.Add(border1);
            return grid;
        }

        /// <summary>
        /// Looks up the key in this view's own resources first and then in the application's
        /// resources, returning the first match. If neither has the key, it returns null, and the
        /// theme setters then receive null for that theme.
        /// </summary>
        private object GetTemplateResource(string key)
        {
            if (Resources != null && Resources.TryGetValue(key, out object value))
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
