/*
 * Builds the "Add account" footer view in code: a rounded, transparent-stroked border holding an
 * effects view, whose content is a centered label. Colors are chosen per light or dark theme from
 * resource lookups, which check the root element's resources before the application's. Tapping the
 * label runs AcceptCommand on the object found by the name "viewModel", with the element named
 * "simple" as its parameter; both are resolved by searching several name scopes in turn.
 */
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Internals;
using Microsoft.Maui.Controls.Shapes;
using Microsoft.Maui.Graphics;
using SampleBrowser.Maui.Base;
using Syncfusion.Maui.Core;

namespace SampleBrowser.Maui.Popup.SfPopup;

public partial class GettingStarted : SampleView
{
    private sealed partial class AddAccountFooterTemplate
    {
        internal object LoadDataTemplate()
        {
            var border = new Border
            {
                WidthRequest = 289,
                HeightRequest = 40,
                Stroke = Brush.Transparent,
                StrokeShape = new RoundRectangle { CornerRadius = new CornerRadius(20) }
            };
            // SetAppTheme uses the first value in the light theme and the second in the dark
            // theme; a missing resource key gives null for that theme.
            border.SetAppTheme<object>(VisualElement.BackgroundColorProperty, GetResource("PrimaryBackgroundLight"), GetResource("PrimaryBackground"));

            var effectsView = new SfEffectsViewAdv
            {
                VerticalOptions = LayoutOptions.FillAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand
            };
            // Highlight and ripple get the same color pair, so both effects look alike in either
            // theme.
            effectsView.SetAppTheme<object>(SfEffectsView.HighlightBackgroundProperty, Color.FromArgb("#CFBCFF"), GetResource("PrimaryBackgroundLight"));
            effectsView.SetAppTheme<object>(SfEffectsView.RippleBackgroundProperty, Color.FromArgb("#CFBCFF"), GetResource("PrimaryBackgroundLight"));

            var label = new Label
            {
                Text = "Add account",
                FontSize = 14,
                FontFamily = "Roboto-Medium",
                CharacterSpacing = 0.5,
                HorizontalTextAlignment = TextAlignment.Center,
                VerticalTextAlignment = TextAlignment.Center
            };
            label.SetAppTheme<object>(Label.TextColorProperty, GetResource("PrimaryForegroundLight"), GetResource("PrimaryForeground"));

            var tapGesture = new TapGestureRecognizer();
            // The binding source is the object found by name, so AcceptCommand is read from that
            // object.
            tapGesture.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("AcceptCommand", source: FindReference("viewModel")));
            tapGesture.CommandParameter = FindReference("simple");
            label.GestureRecognizers.Add(tapGesture);

            // Content is assigned through its bindable property.
            effectsView.SetValue(SfContentView.ContentProperty, label);
            border.Content = effectsView;
            return border;
        }

        private object GetResource(string key)
        {
            // Resources on root take precedence over application-wide resources with the same key.
            if (root is VisualElement element && element.Resources.TryGetValue(key, out var value))
            {
                return value;
            }

            if (Application.Current != null && Application.Current.Resources.TryGetValue(key, out value))
            {
                return value;
            }

            return null;
        }

        private object FindReference(string name)
        {
            // Scopes are searched in this order and the first non-null match wins; a null scope is
            // skipped by the null-conditional call.
            foreach (INameScope scope in new INameScope[] { _scope142, _scope129, _scope3, pageScope })
            {
                var value = scope?.FindByName(name);
                if (value != null)
                {
                    return value;
                }
            }

            // Null when no scope holds the name.
            return null;
        }
    }
}
