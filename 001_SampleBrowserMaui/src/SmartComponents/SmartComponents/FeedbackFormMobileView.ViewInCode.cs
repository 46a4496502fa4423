/*
 * Builds the feedback page in code: a data form with Smart Paste and Submit buttons, and a
 * scrollable panel of three bound sample texts, then attaches a behavior.
 */
using System.Collections.Generic;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Shapes;
using Microsoft.Maui.Graphics;
using Syncfusion.Maui.DataForm;
using Syncfusion.Maui.Popup;

namespace SampleBrowser.Maui.SmartComponents.SmartComponents
{
    public partial class FeedbackFormMobileView : SampleBrowser.Maui.Base.SampleView
    {
        private static Color GetAppColor(string key)
        {
            // Throws if the key is missing or its value isn't a Color.
            return (Color)Application.Current!.Resources[key];
        }

        private void InitializeComponent()
        {
            this.SetValue(BackgroundProperty, Brush.WhiteSmoke);
            this.SetValue(MarginProperty, (Thickness)new OnPlatform<Thickness>
            {
                Platforms = {
                    new() { Value = "-4,-4,-6,-6", Platform = new List<string> { "MacCatalyst" } },
                    new() { Value = "-4,-4,-6,-6", Platform = new List<string> { "UWP" } },
                }
            });
            this.Resources.Add("ButtonForegroundLight", new Color(1f, 1f, 1f, 1f));
            this.Resources.Add("ButtonForegroundDark", new Color(0.21960784f, 0.11764706f, 0.44705883f, 1f));
            this.BindingContext = new FeedbackFormModel();
            Grid grid = new Grid()
            {
                RowDefinitions = new RowDefinitionCollection()
                {
                    new RowDefinition(GridLength.Star),
                    new RowDefinition(GridLength.Auto)
                },
            };
            grid.SetAppThemeColor(BackgroundColorProperty, GetAppColor("SampleBrowserBackgroundLight"), GetAppColor("BackgroundDark"));
            Shadow shadow = new Shadow
            {
                Offset = new Point(0d, 0d),
                Radius = 1f,
                Opacity = 0.5f
            };
            shadow.SetAppTheme<Brush>(Shadow.BrushProperty, new SolidColorBrush(GetAppColor("IconColourLight")), new SolidColorBrush(GetAppColor("IconColour")));
            grid.Shadow = shadow;
            // Container with Form and Button
            Grid grid2 = new Grid
            {
                HorizontalOptions = LayoutOptions.Center
            };

            Border border = new Border()
            {
                VerticalOptions = LayoutOptions.Fill,
                HorizontalOptions = LayoutOptions.Fill
            };
            Grid.SetRow(border, 1);
            border
            .SetDynamicResource(BackgroundColorProperty, "SfDataFormNormalBackground");
            border.StrokeShape = new RoundRectangle
            {
                CornerRadius = new CornerRadius(10d, 10d, 10d, 10d)
            };
            Grid grid3 = new Grid()
            {
                RowDefinitions = new RowDefinitionCollection()
                {
                    new RowDefinition(GridLength.Auto),
                    new RowDefinition(new GridLength(0.9, GridUnitType.Star)),
                    new RowDefinition(1.0),
                    new RowDefinition(new GridLength(0.1, GridUnitType.Star)),
                },
                BindingContext = new FeedbackFormModel()
            };
            grid3.SetDynamicResource(BackgroundColorProperty, "SfDataFormNormalBackground");

            // Label
            Label label = new Label()
            {
                Text = "Product feedback",
                VerticalTextAlignment = TextAlignment.Center,
                FontSize = Device.GetNamedSize(NamedSize.Subtitle, typeof(Label)),
                FontAttributes = FontAttributes.Bold,
                HorizontalTextAlignment = TextAlignment.Center
            };
            Grid.SetRow(label, 0);
            label.SetDynamicResource(Label.TextColorProperty, "SfDataFormNormalEditorTextColor");
            grid3.Children.Add(label);

            // Feedback SfDataForm
            SfDataForm sfDataForm = new SfDataForm();
            Grid.SetRowSpan(sfDataForm, 2);
            Grid.SetRow(sfDataForm, 1);
            sfDataForm.StyleId = "feedbackForm";
            sfDataForm.SetBinding(SfDataForm.DataObjectProperty, "FeedbackForm");
            sfDataForm.ValidationMode = DataFormValidationMode.PropertyChanged;
            sfDataForm.LayoutType = DataFormLayoutType.TextInputLayout;
            sfDataForm.HorizontalOptions = LayoutOptions.Fill;
            sfDataForm.TextInputLayoutSettings = new TextInputLayoutSettings
            {
                ShowHelperText = true
            };
            sfDataForm.TextInputLayoutSettings.SetDynamicResource(TextInputLayoutSettings.FocusedStrokeProperty, "SfDataFormFocusedEditorStroke");
            grid3.Children.Add(sfDataForm);
            this.feedbackForm = sfDataForm;
            Line line = new Line()
            {
                Background = new SolidColorBrush(Color.FromRgba(245, 245, 245, 255))
            };
            Grid.SetRow(line, 2);
            grid3.Children.Add(line);
            HorizontalStackLayout horizontalStackLayout = new HorizontalStackLayout()
            {
                HorizontalOptions = LayoutOptions.End
            };
            Grid.SetRow(horizontalStackLayout, 4);

            // Button to auto fill the feedback form with corresponding input.
            Button button = new Button()
            {
                Text = "Smart Paste",
                IsVisible = false,
                StyleId = "onlineSmartPaste"
            };
            button.SetDynamicResource(BackgroundProperty, "SfDataFormFocusedEditorStroke");
            button.SetAppThemeColor(Button.TextColorProperty, (Color)this.Resources["ButtonForegroundLight"], (Color)this.Resources["ButtonForegroundDark"]);
            button.CornerRadius = 20;
            button.FontSize = 16d;
            button.Margin = new Thickness(20d, 0d, 20d, 0d);
            button.HeightRequest = 40d;
            ToolTipProperties.SetText(button, "Click to smart paste based on copied text through online.");
            this.onlineSmartPaste = button;
            horizontalStackLayout.Children.Add(button);
            
            // Submit Button
            Button button2 = new Button()
            {
                Text = "Submit",
                StyleId = "submitButton"
            };
            button2.SetDynamicResource(BackgroundProperty, "SfDataFormFocusedEditorStroke");
            button2.SetAppThemeColor(Button.TextColorProperty, (Color)this.Resources["ButtonForegroundLight"], (Color)this.Resources["ButtonForegroundDark"]);
            button2.CornerRadius = 20;
            button2.FontSize = 16d;
            button2.Margin = new Thickness(20d, 0d, 20d, 0d);
            button2.HeightRequest = 40d;
            this.submitButton = button2;
            
            horizontalStackLayout.Children.Add(button2);
            grid3.Children.Add(horizontalStackLayout);
            border.Content = grid3;
            grid2.Children.Add(border);
            SfPopup sfPopup = new SfPopup()
            {
                Padding = new Thickness(0d, 20d),
                IsVisible= false,
                FooterHeight = 80,
                ShowHeader= false,
                ShowFooter = true,
                HeightRequest = 200,
                PopupStyle = new PopupStyle() { CornerRadius = new Microsoft.Maui.CornerRadius(15d),MessageFontSize = 16},
            };
            Grid.SetRow(sfPopup, 0);
            Grid.SetRowSpan(sfPopup, 3);
            sfPopup.StyleId = "popup";
            grid2.Children.Add(sfPopup);
            this.popup = sfPopup;
            grid.Children.Add(grid2);
            Grid grid4 = new Grid()
            {
                HeightRequest = 230,
                RowDefinitions = new RowDefinitionCollection()
                {
                    new RowDefinition(GridLength.Auto),
                    new RowDefinition(GridLength.Star)
                }
            };
            Grid.SetRow(grid4, 1);
            Grid.SetColumn(grid4, 0);
            grid4.StyleId = "MobileCopiedData";
            this.MobileCopiedData = grid4;
            grid4.SetAppThemeColor(BackgroundColorProperty, GetAppColor("SampleBrowserBackgroundLight"), GetAppColor("BackgroundDark"));
            grid4.IsVisible = true;

            VerticalStackLayout verticalStackLayout = new VerticalStackLayout()
            {
                Spacing = 0.0
            };
            Grid.SetRow(verticalStackLayout, 0);
            verticalStackLayout.StyleId = "titleMobile";
            this.titleMobile = verticalStackLayout;
            BoxView boxView = new BoxView()
            {
                HeightRequest = 1d,
                Opacity = 1.0
            };
            boxView.SetAppThemeColor(BackgroundColorProperty, Color.FromArgb("#CAC4D0"), Color.FromArgb("#CAC4D0"));
            verticalStackLayout.Children.Add(boxView);
            Grid grid5 = new Grid
            {
                RowDefinitions = new RowDefinitionCollection()
                {
                    new RowDefinition(GridLength.Auto),
                    new RowDefinition(GridLength.Auto)
                },
                RowSpacing = 0.0
            };
            grid5.StyleId = "ChooseMobile";
            this.ChooseMobile = grid5;
            Button button3 = new Button()
            {
                Text = "\uE702",
                FontFamily = "MauiSampleFontIcon",
                Padding = new Thickness(2d),
                BackgroundColor = Colors.Transparent,
                FontSize = 20d
            };
            Grid.SetRow(button3, 0);
            button3.StyleId = "CopiedDataViewButton";
            button3.SetAppThemeColor(Button.TextColorProperty, GetAppColor("IconColourLight"), GetAppColor("IconColour"));
            grid5.Children.Add(button3);
            this.CopiedDataViewButton = button3;
            Label label2 = new Label()
            {
                StyleId = "SmartFillMobile",
                FontSize = 16d,
                Text = "Sample content to copy",
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center,
                Padding = new Thickness(10.0, 0.0, 10.0, 10.0),
                FontFamily = "Roboto",
                FontAttributes = FontAttributes.Bold
            };
            Grid.SetRow(label2, 1);
            grid5.Children.Add(label2);
            this.SmartFillMobile = label2;
            verticalStackLayout.Children.Add(grid5);
            BoxView boxView2 = new BoxView()
            {
                HeightRequest = 1d,
                Opacity = 1.0
            };
            boxView2.SetAppThemeColor(BackgroundColorProperty, Color.FromArgb("#CAC4D0"), Color.FromArgb("#CAC4D0"));
            verticalStackLayout.Children.Add(boxView2);
            grid4.Children.Add(verticalStackLayout);
            ScrollView scrollView = new ScrollView()
            {
                Orientation = ScrollOrientation.Vertical,
                VerticalScrollBarVisibility = ScrollBarVisibility.Never,
                StyleId = "ScrollView_Mobile",
            };
            Grid.SetRow(scrollView, 1);
            Grid grid6 = new Grid
            {
                RowDefinitions = new RowDefinitionCollection
                {
                    new RowDefinition(GridLength.Auto),
                    new RowDefinition(GridLength.Auto),
                    new RowDefinition(GridLength.Auto)
                }
            };
            Grid.SetColumn(grid6, 0);
            Grid grid7 = new Grid
            {
                Padding = 10.0,
                Margin = new Thickness(15d),
                RowDefinitions = new RowDefinitionCollection
                {
                    new RowDefinition(GridLength.Auto),
                    new RowDefinition(GridLength.Star)
                },
                ColumnDefinitions = new ColumnDefinitionCollection
                {
                    new ColumnDefinition(GridLength.Star),
                    new ColumnDefinition(GridLength.Auto)
                },
                RowSpacing = 5.0
            };
            Grid.SetRow(grid7, 0);
            grid7.SetAppThemeColor(BackgroundColorProperty, GetAppColor("SampleBrowserBackgroundLight"), GetAppColor("BackgroundDark"));
            Shadow shadow2 = new Shadow
            {
                Offset = new Point(0d, 0d),
                Radius = 1f
            };
            shadow2.SetAppTheme<Brush>(Shadow.BrushProperty, new SolidColorBrush(GetAppColor("IconColourLight")), new SolidColorBrush(GetAppColor("IconColour")));
            grid7.Shadow = shadow2;
            Button button4 = new Button()
            {
                Text = "\uE737",
                StyleId = "CopiedButton1",
                AutomationId = "CopiedButton1",
                BorderWidth = 0d
            };
            button4.SetAppThemeColor(Button.TextColorProperty, GetAppColor("IconColourLight"), GetAppColor("IconColour"));
            Grid.SetRow(button4, 0);
            button4.BackgroundColor = Colors.Transparent;
            button4.FontFamily = "MauiSampleFontIcon";
            button4.HorizontalOptions = LayoutOptions.End;
            button4.Padding = new Thickness(0d);
            button4.VerticalOptions = LayoutOptions.Start;
            button4.FontAttributes = FontAttributes.Bold;
            button4.FontSize = 14d;
            grid7.Children.Add(button4);
            this.CopiedButton1 = button4;
            Label label3 = new Label()
            {
                LineHeight = 1.25,
                StyleId = "InputData1",
                VerticalOptions = LayoutOptions.FillAndExpand,
                FontFamily = "MauiSampleFontIcon",
                FontSize = 14d,
                LineBreakMode = LineBreakMode.WordWrap
            };
            Grid.SetRow(label3, 1);
            Grid.SetColumnSpan(label3, 2);
            label3.SetAppThemeColor(Label.TextColorProperty, GetAppColor("IconColourLight"), GetAppColor("IconColour"));
            label3.SetBinding(Label.TextProperty, new Microsoft.Maui.Controls.Binding("FeedbackForm1"));
            grid7.Children.Add(label3);
            this.InputData1 = label3;
            grid6.Children.Add(grid7);
            Grid grid8 = new Grid()
            {
                Padding = 10.0,
                Margin = new Thickness(15d, 0d),
                RowDefinitions = new RowDefinitionCollection()
                {
                    new RowDefinition(GridLength.Auto),
                    new RowDefinition(GridLength.Star)
                },
                ColumnDefinitions = new ColumnDefinitionCollection()
                {
                    new ColumnDefinition(GridLength.Star),
                    new ColumnDefinition(GridLength.Auto)
                },
                RowSpacing = 5.0
            };
            Grid.SetRow(grid8, 1);
            grid8.SetAppThemeColor(BackgroundColorProperty, GetAppColor("SampleBrowserBackgroundLight"), GetAppColor("BackgroundDark"));
            Shadow shadow3 = new Shadow
            {
                Offset = new Point(0d, 0d),
                Radius = 1f
            };
            shadow3.SetAppTheme<Brush>(Shadow.BrushProperty, new SolidColorBrush(GetAppColor("IconColourLight")), new SolidColorBrush(GetAppColor("IconColour")));
            grid8.Shadow = shadow3;
            Button button5 = new Button()
            {
                Text = "\uE737",
                StyleId = "CopiedButton2",
                AutomationId = "CopiedButton2",
                BorderWidth = 0d,
            };
            button5.SetAppThemeColor(Button.TextColorProperty, GetAppColor("IconColourLight"), GetAppColor("IconColour"));
            Grid.SetRow(button5, 0);
            button5.BackgroundColor = Colors.Transparent;
            button5.FontFamily = "MauiSampleFontIcon";
            button5.HorizontalOptions = LayoutOptions.End;
            button5.VerticalOptions = LayoutOptions.Start;
            button5.FontAttributes = FontAttributes.Bold;
            button5.FontSize = 14d;
            button5.Padding = new Thickness(0d);
            grid8.Children.Add(button5);
            this.CopiedButton2 = button5;
            Label label4 = new Label()
            {
                LineHeight = 1.25,
                StyleId = "InputData2",
                VerticalOptions = LayoutOptions.FillAndExpand,
                FontFamily = "MauiSampleFontIcon",
                FontSize = 14d,
                LineBreakMode = LineBreakMode.WordWrap
            };
            Grid.SetRow(label4, 1);
            Grid.SetColumnSpan(label4, 2);
            label4.SetAppThemeColor(Label.TextColorProperty, GetAppColor("IconColourLight"), GetAppColor("IconColour"));
            label4.SetBinding(Label.TextProperty, new Microsoft.Maui.Controls.Binding("FeedbackForm2"));
            
            grid8.Children.Add(label4);
            this.InputData2 = label4;
            grid6.Children.Add(grid8);
            Grid grid9 = new Grid
            {
                Margin = new Thickness(15d, 15d),
                RowDefinitions = new RowDefinitionCollection
                {
                    new RowDefinition(GridLength.Auto),
                    new RowDefinition(GridLength.Star)
                },
                RowSpacing = 5.0
            };
            Grid.SetRow(grid9, 2);
            grid9.SetAppThemeColor(BackgroundColorProperty, GetAppColor("SampleBrowserBackgroundLight"), GetAppColor("BackgroundDark"));
            Shadow shadow4 = new Shadow
            {
                Offset = new Point(0d, 0d),
                Radius = 1f
            };
            shadow4.SetAppTheme<Brush>(Shadow.BrushProperty, new SolidColorBrush(GetAppColor("IconColourLight")), new SolidColorBrush(GetAppColor("IconColour")));
            grid9.Shadow = shadow4;
            grid9.Padding = new Thickness(10d);
            grid9.ColumnDefinitions = new ColumnDefinitionCollection
            {
                new ColumnDefinition(GridLength.Star),
                new ColumnDefinition(GridLength.Auto)
            };
            Button button6 = new Button()
            {
                Text = "\uE737",
                StyleId = "CopiedButton3",
                AutomationId = "CopiedButton3",
                BorderWidth = 0d
            };
            button6.SetAppThemeColor(Button.TextColorProperty, GetAppColor("IconColourLight"), GetAppColor("IconColour"));
            Grid.SetRow(button6, 0);
            button6.BackgroundColor = Colors.Transparent;
            button6.FontFamily = "MauiSampleFontIcon";
            button6.HorizontalOptions = LayoutOptions.End;
            button6.VerticalOptions = LayoutOptions.Start;
            button6.FontAttributes = FontAttributes.Bold;
            button6.Padding = new Thickness(0d);
            button6.FontSize = 14d;
            grid9.Children.Add(button6);
            this.CopiedButton3 = button6;
            Label label5 = new Label()
            {
                LineHeight = 1.25,
                StyleId = "InputData3",
                VerticalOptions = LayoutOptions.FillAndExpand,
                FontFamily = "MauiSampleFontIcon",
                FontSize = 14d,
                LineBreakMode = LineBreakMode.WordWrap
            };
            Grid.SetRow(label5, 1);
            label5.SetAppThemeColor(Label.TextColorProperty, GetAppColor("IconColourLight"), GetAppColor("IconColour"));
            label5.SetBinding(Label.TextProperty, new Microsoft.Maui.Controls.Binding("FeedbackForm3"));
            grid9.Children.Add(label5);
            this.InputData3 = label5;
            grid6.Children.Add(grid9);
            Grid grid10 = new Grid();
            grid10.Children.Add(grid6);
            scrollView.Content = grid10;
            this.ScrollView_Mobile = scrollView;
            grid4.Children.Add(scrollView);
            grid.Children.Add(grid4);
            base.Content = grid;
            Behavior item = new FeedbackFormBehavior();
            base.Behaviors.Add(item);
        }
    }
}
