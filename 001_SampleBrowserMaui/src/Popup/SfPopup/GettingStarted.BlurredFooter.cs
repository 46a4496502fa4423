/*
 * Builds the two-button footer of a popup in code: a two-column grid holding a NO button and a YES
 * button. Each button is a rounded Border that holds an SfEffectsViewAdv, which holds a Label with
 * a tap gesture. Theme-dependent colors come from FindResource, which searches parentValues and
 * then the application's resources. The command source and the command parameter come from
 * FindReference, which searches a fixed list of name scopes. If a lookup finds nothing it throws,
 * so building the footer fails as a whole.
 */
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Internals;
using Microsoft.Maui.Controls.Shapes;
using Microsoft.Maui.Graphics;
using SampleBrowser.Maui.Base;
using Syncfusion.Maui.Core;
using Syncfusion.Maui.Popup;

namespace SampleBrowser.Maui.Popup.SfPopup
{
	public partial class GettingStarted : SampleView
    {
        private sealed partial class ActionButtonsTemplate
        {
            /// <summary>
            /// Each call creates a new set of controls and returns the grid as an object.
            /// </summary>
            internal object LoadDataTemplate()
            {
                var grid = new Grid
                {
                    ColumnSpacing = 12.0,
                    Padding = new Thickness(24),
                };
                // Both columns are Auto, so each one takes the width of its 126-wide border. With
                // 12 of spacing and 24 of padding on each side, the grid asks for 126 + 12 + 126 +
                // 48 = 312 in width.
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });

                var declineBorder = new Border
                {
                    WidthRequest = 126.0,
                    HeightRequest = 40.0,
                    Margin = new Thickness(0),
                    Padding = new Thickness(0),
                    Stroke = Brush.Transparent,
                    StrokeShape = new RoundRectangle { CornerRadius = new CornerRadius(20) },
                };

                var declineEffects = new SfEffectsViewAdv();
                // SetAppTheme takes the light-theme value first and the dark-theme value second.
                // Both resources are looked up right away, while the footer is being built.
                declineEffects.SetAppTheme<object>(SfEffectsView.HighlightBackgroundProperty, FindResource("PrimaryBackgroundLight"), FindResource("PrimaryBackground"));
                declineEffects.SetAppTheme<object>(SfEffectsView.RippleBackgroundProperty, FindResource("PrimaryBackgroundLight"), FindResource("PrimaryBackground"));
                declineEffects.VerticalOptions = LayoutOptions.FillAndExpand;
                declineEffects.HorizontalOptions = LayoutOptions.FillAndExpand;

                var declineLabel = new Label
                {
                    Text = "NO",
                    FontSize = 14.0,
                    FontFamily = "Roboto-Medium",
                };
                declineLabel.SetAppTheme<object>(Label.TextColorProperty, FindResource("PrimaryBackgroundLight"), FindResource("PrimaryBorder"));
                declineLabel.CharacterSpacing = 0.5;
                declineLabel.HorizontalTextAlignment = TextAlignment.Center;
                declineLabel.VerticalTextAlignment = TextAlignment.Center;

                var declineTap = new TapGestureRecognizer();
                // The binding's source is whatever object FindReference returns for "viewModel" at
                // build time. The command path "DeclineCommand" is then resolved on that object.
                declineTap.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("DeclineCommand", source: FindReference("viewModel")));
                // The command gets the object found under "blurredbackground" itself as its
                // parameter, not a value bound from it.
                declineTap.CommandParameter = FindReference("blurredbackground");
                // The recognizer is attached to the label rather than to the border or the effects
                // view.
                declineLabel.GestureRecognizers.Add(declineTap);

                // Places the label inside the effects view through its ContentProperty, and the
                // border then wraps the effects view.
                declineEffects.SetValue(SfContentView.ContentProperty, declineLabel);
                declineBorder.Content = declineEffects;
                grid.Children.Add(declineBorder);

                var acceptBorder = new Border
                {
                    WidthRequest = 126.0,
                    HeightRequest = 40.0,
                    Stroke = Brush.Transparent,
                };
                // Puts the YES button in the second column. The decline border is never given a
                // column, so it stays in column 0, to the left.
                Grid.SetColumn(acceptBorder, 1);
                // Unlike the decline border, this border gets a themed background fill. Its label
                // below uses the foreground resources rather than the background ones.
                acceptBorder.SetAppTheme<object>(VisualElement.BackgroundColorProperty, FindResource("PrimaryBackgroundLight"), FindResource("PrimaryBackground"));
                acceptBorder.StrokeShape = new RoundRectangle { CornerRadius = new CornerRadius(20) };

                var acceptEffects = new SfEffectsViewAdv();
                // In the light theme the highlight and ripple use a fixed color literal, and in
                // the dark theme they use a resource.
                acceptEffects.SetAppTheme<object>(SfEffectsView.HighlightBackgroundProperty, new SolidColorBrush(Color.FromArgb("#CFBCFF")), FindResource("PrimaryBackgroundLight"));
                acceptEffects.SetAppTheme<object>(SfEffectsView.RippleBackgroundProperty, new SolidColorBrush(Color.FromArgb("#CFBCFF")), FindResource("PrimaryBackgroundLight"));
                acceptEffects.VerticalOptions = LayoutOptions.FillAndExpand;
                acceptEffects.HorizontalOptions = LayoutOptions.FillAndExpand;

                var acceptLabel = new Label
                {
                    Text = "YES",
                    FontSize = 14.0,
                    FontFamily = "Roboto-Medium",
                };
                acceptLabel.SetAppTheme<object>(Label.TextColorProperty, FindResource("PrimaryForegroundLight"), FindResource("PrimaryForeground"));
                acceptLabel.CharacterSpacing = 0.5;
                acceptLabel.HorizontalTextAlignment = TextAlignment.Center;
                acceptLabel.VerticalTextAlignment = TextAlignment.Center;

                var acceptTap = new TapGestureRecognizer();
                acceptTap.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("AcceptCommand", source: FindReference("viewModel")));
                acceptTap.CommandParameter = FindReference("blurredbackground");
                acceptLabel.GestureRecognizers.Add(acceptTap);

                acceptEffects.SetValue(SfContentView.ContentProperty, acceptLabel);
                acceptBorder.Content = acceptEffects;
                grid.Children.Add(acceptBorder);

                return grid;
            }

            /// <summary>
            /// Walks parentValues in order and returns the first match found in the Resources of a
            /// VisualElement. Entries that are not VisualElements, or whose Resources is null, are
            /// skipped.
            /// </summary>
            private object FindResource(string key)
            {
                foreach (var parent in parentValues)
                {
                    if (parent is VisualElement element && element.Resources != null && element.Resources.TryGetValue(key, out var value))
                    {
                        return value;
                    }
                }

                // Falls back to the application-level resources. When Application.Current is null,
                // the lookup goes straight to the exception.
                if (Application.Current != null && Application.Current.Resources.TryGetValue(key, out var applicationValue))
                {
                    return applicationValue;
                }

                throw new System.InvalidOperationException($"Resource '{key}' was not found.");
            }

            private object FindReference(string name)
            {
                // Searches the scopes in array order and skips null scopes through the
                // null-conditional call. The first non-null result wins, so a name found in an
                // earlier scope hides the same name in any later scope.
                INameScope[] scopes = { _scope218, _scope206, _scope3, pageScope };
                foreach (var scope in scopes)
                {
                    var value = scope?.FindByName(name);
                    if (value != null)
                    {
                        return value;
                    }
                }

                throw new System.InvalidOperationException($"Can not find the object referenced by '{name}'.");
            }
        }
    }
}
