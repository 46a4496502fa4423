/*
 * Builds, in code, the sign-up layout for a popup: a centred header with a title and subtitle, a
 * scrollable data form bound to the view model's FullScreenModel, and a footer with sign-up and
 * sign-in tap targets. CreateSignUpTemplate takes its styles and colours from FindResource, which
 * checks the view's own resources before the application's, so a key defined on the view overrides
 * the same key at app level. Both tap recognizers bind their command on the viewModel field and
 * pass the fullScreen field as the command parameter.
 */
using Syncfusion.Maui.Popup;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Shapes;
using Microsoft.Maui.Graphics;
using Syncfusion.Maui.DataForm;
using SampleBrowser.Maui.Base;

namespace SampleBrowser.Maui.Popup.SfPopup
{
    public partial class GettingStarted : SampleView
    {
        /// <summary>
        /// Looks up key in this view's Resources first, then in Application.Current's resources,
        /// and returns null if neither has it. Callers pass the result straight into SetValue and
        /// SetAppTheme, so a missing key gives that property a null value.
        /// </summary>
        private object? FindResource(string key)
        {
            if (Resources != null && Resources.TryGetValue(key, out var value))
            {
                return value;
            }

            // Application.Current is null when no application is running, so it is checked before
            // its resources are read.
            if (Application.Current != null && Application.Current.Resources.TryGetValue(key, out var appValue))
            {
                return appValue;
            }

            return null;
        }

        private Grid CreateSignUpTemplate()
        {
            var rootGrid = new Grid();
            // Row 0 sizes to the header, and row 1 takes all remaining height for the form and
            // footer.
            rootGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            rootGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });

            var headerGrid = new Grid
            {
                RowSpacing = 12,
                VerticalOptions = LayoutOptions.Center,
                Padding = new Thickness(0, 0, 0, 24),
            };
            // The title stays in the default row 0 and the subtitle goes in row 1, with 12 units
            // of spacing between them.
            headerGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            headerGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });

            var titleLabel = new Label
            {
                Text = "Sign Up",
                FontSize = 32,
                FontFamily = "Roboto-Regular",
                HorizontalTextAlignment = TextAlignment.Center,
            };
            headerGrid.Children.Add(titleLabel);

            var subTitleLabel = new Label
            {
                Text = "It is simple and quick.",
            };
            Grid.SetRow(subTitleLabel, 1);
            // The alignment set on the next line is a local value, so it takes precedence over any
            // alignment the style sets.
            subTitleLabel.SetValue(VisualElement.StyleProperty, FindResource("PopupContentLabelStyle"));
            subTitleLabel.HorizontalTextAlignment = TextAlignment.Center;
            headerGrid.Children.Add(subTitleLabel);

            rootGrid.Children.Add(headerGrid);

            var contentGrid = new Grid
            {
                Padding = new Thickness(24, 0),
            };
            // contentGrid fills rootGrid's star row. Its own row 0 holds the scrolling form and
            // its row 1 holds the footer.
            Grid.SetRow(contentGrid, 1);
            contentGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            contentGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });

            var dataForm = new SfDataForm();
            // The explicit source ties the form's DataObject to viewModel's FullScreenModel,
            // whatever BindingContext the form inherits.
            dataForm.SetBinding(SfDataForm.DataObjectProperty, new Binding("FullScreenModel", source: viewModel));
            dataForm.LayoutType = DataFormLayoutType.TextInputLayout;
            dataForm.BackgroundColor = Colors.Transparent;
            dataForm.Behaviors.Add(new DataFormBehavior());
            dataForm.TextInputLayoutSettings = new TextInputLayoutSettings
            {
                ShowHelperText = false,
            };

            var scrollView = new ScrollView
            {
                Content = dataForm,
            };
            contentGrid.Children.Add(scrollView);

            var footerGrid = new Grid
            {
                RowSpacing = 24,
                VerticalOptions = LayoutOptions.Start,
                Margin = new Thickness(0, 0, 0, 24),
            };
            // VerticalOptions Start keeps the footer directly under the form instead of stretching
            // it through the star row.
            Grid.SetRow(footerGrid, 1);
            footerGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            footerGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            footerGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });

            var signUpBorder = new Border
            {
                HeightRequest = 50,
                WidthRequest = 206,
                HorizontalOptions = LayoutOptions.Center,
                StrokeShape = new RoundRectangle { CornerRadius = new CornerRadius(20) },
            };
            // The first value applies in the light theme and the second in the dark theme.
            signUpBorder.SetAppTheme<object?>(VisualElement.BackgroundColorProperty, FindResource("PrimaryBackgroundLight"), FindResource("PrimaryBorder"));

            var signUpTap = new TapGestureRecognizer();
            signUpTap.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("SignUpCommand", source: viewModel));
            // fullScreen is handed to the bound command each time the border is tapped.
            signUpTap.CommandParameter = fullScreen;
            signUpBorder.GestureRecognizers.Add(signUpTap);

            var signUpLabel = new Label
            {
                Text = "Sign Up",
                FontSize = 14,
                FontFamily = "Roboto-Medium",
                CharacterSpacing = 0.1,
                VerticalTextAlignment = TextAlignment.Center,
                HorizontalTextAlignment = TextAlignment.Center,
            };
            // The text colour uses a separate pair of keys from the background so the label stays
            // readable on the filled border in both themes.
            signUpLabel.SetAppTheme<object?>(Label.TextColorProperty, FindResource("PrimaryForegroundLight"), FindResource("PrimaryForeground"));
            signUpBorder.Content = signUpLabel;
            footerGrid.Children.Add(signUpBorder);

            var accountLabel = new Label
            {
                Text = "Already have an account?",
            };
            Grid.SetRow(accountLabel, 1);
            accountLabel.SetValue(VisualElement.StyleProperty, FindResource("PopupContentLabelStyle"));
            accountLabel.HorizontalTextAlignment = TextAlignment.Center;
            footerGrid.Children.Add(accountLabel);

            var signInLabel = new Label
            {
                Text = "Sign in here",
                FontSize = 14,
                FontFamily = "Roboto-Medium",
            };
            Grid.SetRow(signInLabel, 2);
            // This label uses the same key pair as the sign-up border's background, so the link
            // text matches the button fill.
            signInLabel.SetAppTheme<object?>(Label.TextColorProperty, FindResource("PrimaryBackgroundLight"), FindResource("PrimaryBorder"));
            signInLabel.CharacterSpacing = 0.1;
            signInLabel.HorizontalTextAlignment = TextAlignment.Center;

            var signInTap = new TapGestureRecognizer();
            // This binds the same SignUpCommand with the same fullScreen parameter as the sign-up
            // button.
            signInTap.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("SignUpCommand", source: viewModel));
            signInTap.CommandParameter = fullScreen;
            signInLabel.GestureRecognizers.Add(signInTap);
            footerGrid.Children.Add(signInLabel);

            contentGrid.Children.Add(footerGrid);
            rootGrid.Children.Add(contentGrid);

            // Each call builds a new tree of controls, including a new SfDataForm and behavior.
            return rootGrid;
        }
    }
}
