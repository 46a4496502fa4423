/*
 * Builds the desktop sample's whole visual tree in code: a background image, a prompt editor with
 * a template strip, a data form panel and an AI assistant panel. Every panel binds to one
 * DataFormGeneratorModel, whose ShowInputView, ShowDataForm and ShowAssistView flags switch
 * between them. The buttons, editor, form and busy indicator are then handed to a
 * DataFormAssistViewBehavior on the assist view, which drives them.
 */
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Shapes;
using Microsoft.Maui.Graphics;
using Microsoft.Maui.Layouts;
using Syncfusion.Maui.AIAssistView;
using Syncfusion.Maui.Buttons;
using Syncfusion.Maui.Core;
using Syncfusion.Maui.DataForm;
namespace SampleBrowser.Maui.SmartComponents.SmartComponents
{
    public partial class DataFormDesktopUI : SampleView
    {
        /// <summary>
        /// The model is created first because ParentGrid's BindingContext, and every binding below,
        /// depends on it; the busy indicator is added to ParentGrid last so it draws above the
        /// other panels.
        /// </summary>
        private void InitializeComponent()
        {
            dataFormGeneratorModel = new DataFormGeneratorModel();
            ParentGrid = new Grid { BindingContext = dataFormGeneratorModel };

            var backgroundImage = new Image
            {
                Source = ImageSource.FromFile("feedbackform.png"),
                Aspect = Aspect.Fill
            };
            ParentGrid.Children.Add(backgroundImage);

            aiActionButton = new SfButton
            {
                CornerRadius = new CornerRadius(5),
                Text = "\uE7E1",
                FontFamily = "MauiSampleFontIcon",
                HorizontalOptions = LayoutOptions.End,
                VerticalOptions = LayoutOptions.Start,
                Margin = new Thickness(0, 5, 10, 2),
                FontSize = 20,
                HeightRequest = 35,
                WidthRequest = 35,
                FontAttributes = FontAttributes.Bold
            };
            aiActionButton.SetBinding(VisualElement.IsVisibleProperty, "ShowDataForm");
            aiActionButton.SetAppThemeColor(VisualElement.BackgroundColorProperty, FindColorResource("SampleBrowserBackgroundLight"), FindColorResource("BackgroundDark"));
            ToolTipProperties.SetText(aiActionButton, "Click to open AI assistant");
            AbsoluteLayout.SetLayoutBounds(aiActionButton, new Rect(0.9, 0.9, 50, 50));
            AbsoluteLayout.SetLayoutFlags(aiActionButton, AbsoluteLayoutFlags.PositionProportional);
            ParentGrid.Children.Add(aiActionButton);

            var inputGrid = new Grid
            {
                RowDefinitions =
                {
                    new RowDefinition(new GridLength(0.5, GridUnitType.Star)),
                    new RowDefinition(new GridLength(0.5, GridUnitType.Star))
                }
            };
            inputGrid.SetBinding(VisualElement.IsVisibleProperty, "ShowInputView");

            var inputStack = new VerticalStackLayout
            {
                VerticalOptions = LayoutOptions.End,
                HorizontalOptions = LayoutOptions.Center,
                WidthRequest = 500
            };

            describeLabel = new Label
            {
                Text = "Create AI-Powered Smart Forms in .NET MAUI for Efficient Data Capture.",
                LineBreakMode = LineBreakMode.WordWrap,
                FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)),
                FontAttributes = FontAttributes.Bold
            };
            inputStack.Children.Add(describeLabel);

            var entryGrid = new Grid
            {
                ColumnDefinitions =
                {
                    new ColumnDefinition(GridLength.Auto),
                    new ColumnDefinition(GridLength.Auto)
                },
                Margin = new Thickness(0, 20, 0, 0),
                ColumnSpacing = 5
            };

            entry = new Editor
            {
                AutoSize = EditorAutoSizeOption.TextChanges,
                PlaceholderColor = Colors.Gray,
                HeightRequest = 60,
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Center,
                WidthRequest = 400,
                Placeholder = "Create your own data form"
            };
            Grid.SetColumn(entry, 0);
            entry.SetDynamicResource(VisualElement.BackgroundColorProperty, "SfDataFormNormalEditorBackground");
            entryGrid.Children.Add(entry);

            createButton = new Button
            {
                IsEnabled = false,
                Margin = new Thickness(0, 20, 0, 0),
                CornerRadius = 10,
                Text = "\uE784",
                FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Button)),
                FontFamily = "MauiMaterialAssets",
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.End
            };
            Grid.SetColumn(createButton, 1);
            entryGrid.Children.Add(createButton);

            inputStack.Children.Add(entryGrid);
            inputGrid.Children.Add(inputStack);

            var templateScrollView = new ScrollView { Orientation = ScrollOrientation.Horizontal };
            Grid.SetRow(templateScrollView, 1);

            listView = new HorizontalStackLayout
            {
                Padding = new Thickness(20, 0, 0, 0),
                HorizontalOptions = LayoutOptions.Center,
                HeightRequest = 80
            };
            listView.SetBinding(BindableLayout.ItemsSourceProperty, "Templates");
            templateScrollView.Content = listView;
            inputGrid.Children.Add(templateScrollView);
            ParentGrid.Children.Add(inputGrid);

            mainGrid = new Grid
            {
                ColumnDefinitions =
                {
                    new ColumnDefinition(GridLength.Star),
                    new ColumnDefinition(GridLength.Star)
                },
                HorizontalOptions = LayoutOptions.Center
            };
            mainGrid.SetBinding(VisualElement.IsVisibleProperty, "ShowDataForm");
            mainGrid.SetDynamicResource(VisualElement.BackgroundColorProperty, "SfDataFormNormalBackground");

            var dataFormHost = new Grid
            {
                MaximumHeightRequest = 450,
                MaximumWidthRequest = 450
            };
            Grid.SetColumn(dataFormHost, 0);
            dataFormHost.SetDynamicResource(VisualElement.BackgroundColorProperty, "SfDataFormNormalBackground");

            var dataFormBorder = new Border
            {
                StrokeShape = new RoundRectangle { CornerRadius = new CornerRadius(10, 10, 10, 10) },
                Stroke = new SolidColorBrush(Color.FromArgb("#CAC4D0")),
                StrokeThickness = 1,
                Padding = new Thickness(10),
                Margin = new Thickness(0, 0, 25, 0)
            };

            var dataFormGrid = new Grid
            {
                RowDefinitions =
                {
                    new RowDefinition(new GridLength(40)),
                    new RowDefinition(new GridLength(0.8, GridUnitType.Star)),
                    new RowDefinition(new GridLength(1)),
                    new RowDefinition(new GridLength(40))
                }
            };
            dataFormGrid.SetDynamicResource(VisualElement.BackgroundColorProperty, "SfDataFormNormalBackground");

            dataFormNameLabel = new Label
            {
                Text = "Your Data Form Renders Here.",
                FontSize = Device.GetNamedSize(NamedSize.Subtitle, typeof(Label)),
                FontAttributes = FontAttributes.Bold,
                VerticalTextAlignment = TextAlignment.Center,
                HorizontalTextAlignment = TextAlignment.Center
            };
            dataFormNameLabel.SetDynamicResource(Label.TextColorProperty, "SfDataFormNormalEditorTextColor");
            dataFormGrid.Children.Add(dataFormNameLabel);

            var offlineLabel = new Label
            {
                VerticalTextAlignment = TextAlignment.Center,
                HorizontalTextAlignment = TextAlignment.Center,
                Text = "The Azure API key or endpoint is missing or incorrect. Please verify your credentials. Alternatively, you can continue using offline data. AI assistance is available for offline data form creation."
            };
            Grid.SetRow(offlineLabel, 1);
            offlineLabel.SetBinding(VisualElement.IsVisibleProperty, "ShowOfflineLabel");
            dataFormGrid.Children.Add(offlineLabel);

            dataForm = new SfDataForm
            {
                AutoGenerateItems = false,
                MinimumWidthRequest = 0,
                ValidationMode = DataFormValidationMode.PropertyChanged,
                LayoutType = DataFormLayoutType.TextInputLayout,
                HorizontalOptions = LayoutOptions.Center
            };
            Grid.SetRowSpan(dataForm, 1);
            Grid.SetRow(dataForm, 1);
            var textInputLayoutSettings = new TextInputLayoutSettings { ShowHelperText = true };
            textInputLayoutSettings.SetDynamicResource(TextInputLayoutSettings.FocusedStrokeProperty, "SfDataFormFocusedEditorStroke");
            dataForm.TextInputLayoutSettings = textInputLayoutSettings;
            dataFormGrid.Children.Add(dataForm);

            var separatorLine = new Line { Background = new SolidColorBrush(Color.FromArgb("#F5F5F5")) };
            Grid.SetRow(separatorLine, 2);
            dataFormGrid.Children.Add(separatorLine);

            submitButton = new Button
            {
                Text = "Save",
                CornerRadius = 20,
                FontSize = 16,
                Margin = new Thickness(20, 0, 20, 0)
            };
            submitButton.SetBinding(VisualElement.IsVisibleProperty, "ShowSubmitButton");
            Grid.SetRow(submitButton, 3);
            dataFormGrid.Children.Add(submitButton);

            dataFormBorder.Content = dataFormGrid;
            dataFormHost.Children.Add(dataFormBorder);
            mainGrid.Children.Add(dataFormHost);

            headerView = new Border
            {
                HeightRequest = 450,
                Stroke = new SolidColorBrush(Color.FromArgb("#CAC4D0")),
                StrokeThickness = 1,
                StrokeShape = new RoundRectangle { CornerRadius = new CornerRadius(10, 10, 10, 10) },
                HorizontalOptions = LayoutOptions.Center
            };
            headerView.SetBinding(VisualElement.IsVisibleProperty, "ShowAssistView");
            Grid.SetColumn(headerView, 1);

            var assistStack = new VerticalStackLayout();

            var assistHeaderGrid = new Grid
            {
                RowDefinitions =
                {
                    new RowDefinition(GridLength.Auto),
                    new RowDefinition(GridLength.Auto)
                }
            };

            var assistTitleGrid = new Grid
            {
                ColumnDefinitions =
                {
                    new ColumnDefinition(GridLength.Auto),
                    new ColumnDefinition(GridLength.Star)
                }
            };
            assistTitleGrid.SetDynamicResource(VisualElement.BackgroundColorProperty, "SfDataFormNormalBackground");

            var assistTitleLabel = new Label
            {
                Text = "AI Assistant",
                FontSize = 16,
                FontFamily = "Roboto-Medium",
                Padding = new Thickness(16, 0, 0, 0),
                VerticalTextAlignment = TextAlignment.Center,
                FontAttributes = FontAttributes.Bold,
                VerticalOptions = LayoutOptions.Center
            };
            Grid.SetColumn(assistTitleLabel, 0);
            assistTitleGrid.Children.Add(assistTitleLabel);

            close = new Button
            {
                BorderWidth = 0,
                CornerRadius = 20,
                Text = "\uE70B",
                HeightRequest = 30,
                WidthRequest = 30,
                FontSize = 15,
                FontAttributes = FontAttributes.Bold,
                HorizontalOptions = LayoutOptions.End,
                FontFamily = "MauiMaterialAssets",
                Padding = new Thickness(0),
                Margin = new Thickness(5)
            };
            Grid.SetColumn(close, 1);
            close.SetAppThemeColor(VisualElement.BackgroundColorProperty, Color.FromArgb("#f7f2fb"), Color.FromArgb("#49454F"));
            close.SetAppThemeColor(Button.TextColorProperty, FindColorResource("IconColourLight"), FindColorResource("IconColour"));
            ToolTipProperties.SetText(close, "Close");
            VisualStateManager.SetVisualStateGroups(close, CreateCommonStates());
            assistTitleGrid.Children.Add(close);

            refreshButton = new Button
            {
                CornerRadius = 30,
                HeightRequest = 30,
                WidthRequest = 30,
                FontSize = 15,
                Text = "\uE72B",
                HorizontalOptions = LayoutOptions.End,
                FontFamily = "MauiSampleFontIcon",
                Margin = new Thickness(0, 5, 35, 5),
                Padding = new Thickness(0)
            };
            Grid.SetColumn(refreshButton, 1);
            refreshButton.SetAppThemeColor(VisualElement.BackgroundColorProperty, Color.FromArgb("#f7f2fb"), Color.FromArgb("#49454F"));
            refreshButton.SetAppThemeColor(Button.TextColorProperty, FindColorResource("IconColourLight"), FindColorResource("IconColour"));
            ToolTipProperties.SetText(refreshButton, "Refresh");
            VisualStateManager.SetVisualStateGroups(refreshButton, CreateCommonStates());
            assistTitleGrid.Children.Add(refreshButton);

            assistHeaderGrid.Children.Add(assistTitleGrid);

            var headerSeparator = new BoxView
            {
                HeightRequest = 1,
                Margin = new Thickness(1),
                BackgroundColor = Color.FromArgb("#CAC4D0")
            };
            Grid.SetRow(headerSeparator, 1);
            assistHeaderGrid.Children.Add(headerSeparator);

            assistStack.Children.Add(assistHeaderGrid);

            aiAssistView = new SfAIAssistView
            {
                WidthRequest = 300,
                HeightRequest = 400,
                VerticalOptions = LayoutOptions.End,
                ShowHeader = false
            };
            Grid.SetRow(aiAssistView, 2);
            aiAssistView.SetBinding(SfAIAssistView.AssistItemsProperty, "Messages");

            busyIndicator = new SfBusyIndicator
            {
                IsVisible = false,
                IsRunning = false,
                AnimationType = AnimationType.Cupertino
            };

            dataFormAssistViewModel = new DataFormAssistViewBehavior
            {
                AIActionButton = aiActionButton,
                CloseButton = close,
                DataFormNameLabel = dataFormNameLabel,
                RefreshButton = refreshButton,
                BusyIndicator = busyIndicator,
                DataForm = dataForm,
                DataFormGeneratorModel = dataFormGeneratorModel,
                Entry = entry,
                SubmitButton = submitButton,
                CreateButton = createButton
            };
            aiAssistView.Behaviors.Add(dataFormAssistViewModel);
            assistStack.Children.Add(aiAssistView);

            headerView.Content = assistStack;
            mainGrid.Children.Add(headerView);
            ParentGrid.Children.Add(mainGrid);

            ParentGrid.Children.Add(busyIndicator);

            Content = ParentGrid;
        }

        private static Color FindColorResource(string key)
        {
            // Returns Transparent when there is no running application, the key is absent, or the
            // resource is not a Color.
            if (Application.Current != null && Application.Current.Resources.TryGetValue(key, out var value) && value is Color color)
            {
                return color;
            }

            return Colors.Transparent;
        }

        /// <summary>
        /// Builds a new group list on each call, so the close and refresh buttons each get their
        /// own instance.
        /// </summary>
        private static VisualStateGroupList CreateCommonStates()
        {
            // Normal resets the background to transparent and the opacity to full, so leaving
            // Pressed or PointerOver restores the button.
            var normalState = new VisualState { Name = "Normal" };
            normalState.Setters.Add(new Setter { Property = VisualElement.BackgroundColorProperty, Value = Colors.Transparent });
            normalState.Setters.Add(new Setter { Property = VisualElement.OpacityProperty, Value = 1d });

            var pressedState = new VisualState { Name = "Pressed" };
            pressedState.Setters.Add(new Setter { Property = VisualElement.BackgroundColorProperty, Value = Color.FromArgb("#14000000") });

            var pointerOverState = new VisualState { Name = "PointerOver" };
            pointerOverState.Setters.Add(new Setter { Property = VisualElement.BackgroundColorProperty, Value = Color.FromArgb("#14000000") });

            var commonStates = new VisualStateGroup { Name = "CommonStates" };
            commonStates.States.Add(normalState);
            commonStates.States.Add(pressedState);
            commonStates.States.Add(pointerOverState);

            return new VisualStateGroupList { commonStates };
        }
    }
}
