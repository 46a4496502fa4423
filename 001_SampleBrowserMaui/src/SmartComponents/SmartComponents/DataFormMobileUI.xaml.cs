/*
 * Builds the page in code: a prompt area, a generated-form area and an AI assistant panel, with
 * visibility bound to one shared model, while an attached assist-view behavior receives the
 * controls.
 */
using Syncfusion.Maui.Buttons;
using Syncfusion.Maui.DataForm;
using Syncfusion.Maui.Popup;
using Syncfusion.Maui.Graphics.Internals;
using Microsoft.Maui.Controls.Shapes;
using Microsoft.Maui.Layouts;
using System.ComponentModel;
using Syncfusion.Maui.AIAssistView;
using Syncfusion.Maui.Core;
using SampleBrowser.Maui.Base;
namespace SampleBrowser.Maui.SmartComponents.SmartComponents
{
    public partial class DataFormMobileUI : SampleView
    {
        public DataFormMobileUI()
        {
            InitializeComponent();
            ParentGrid.BindingContext = dataFormGeneratorModel;
            // Must follow InitializeComponent, which creates listView.
            BindableLayout.SetItemTemplate(listView, CreateMenuItemTemplate());
        }

        private void InitializeComponent()
        {
            object? GetStaticResource(string key)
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

            static VisualStateGroupList CreateCommonStates()
            {
                var normal = new VisualState { Name = "Normal" };
                normal.Setters.Add(new Setter { Property = VisualElement.BackgroundColorProperty, Value = Colors.Transparent });
                normal.Setters.Add(new Setter { Property = VisualElement.OpacityProperty, Value = 1d });

                var pressed = new VisualState { Name = "Pressed" };
                pressed.Setters.Add(new Setter { Property = VisualElement.BackgroundColorProperty, Value = Color.FromArgb("#14000000") });

                var pointerOver = new VisualState { Name = "PointerOver" };
                pointerOver.Setters.Add(new Setter { Property = VisualElement.BackgroundColorProperty, Value = Color.FromArgb("#14000000") });

                var commonStates = new VisualStateGroup { Name = "CommonStates" };
                commonStates.States.Add(normal);
                commonStates.States.Add(pressed);
                commonStates.States.Add(pointerOver);

                var groups = new VisualStateGroupList();
                groups.Add(commonStates);
                return groups;
            }

            dataFormGeneratorModel = new DataFormGeneratorModel();
            ParentGrid = new Grid { BindingContext = dataFormGeneratorModel };

            var backgroundImage = new Image
            {
                Source = ImageSource.FromFile("feedbackform.png"),
                Aspect = Aspect.Fill
            };
            ParentGrid.Children.Add(backgroundImage);

            // Prompt input area
            var inputBorder = new Border
            {
                IsVisible = true,
                VerticalOptions = LayoutOptions.Center,
                StrokeShape = new RoundRectangle { CornerRadius = new CornerRadius(10) },
                Margin = new Thickness(20)
            };
            inputBorder.SetDynamicResource(VisualElement.BackgroundColorProperty, "SfDataFormNormalEditorBackground");

            var inputGrid = new Grid
            {
                RowDefinitions = new RowDefinitionCollection
                {
                    new RowDefinition(new GridLength(0.3, GridUnitType.Star)),
                    new RowDefinition(new GridLength(0.7, GridUnitType.Star))
                }
            };
            inputGrid.SetBinding(VisualElement.IsVisibleProperty, new Binding("ShowInputView"));

            var inputStack = new VerticalStackLayout
            {
                Margin = new Thickness(20),
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Center
            };

            describeLabel = new Label
            {
                Text = "Create AI-Powered Smart Forms in .NET MAUI for Efficient Productivity.",
                LineBreakMode = LineBreakMode.WordWrap,
                FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)),
                FontAttributes = FontAttributes.Bold
            };
            inputStack.Children.Add(describeLabel);

            var entryGrid = new Grid
            {
                ColumnDefinitions = new ColumnDefinitionCollection
                {
                    new ColumnDefinition(new GridLength(0.7, GridUnitType.Star)),
                    new ColumnDefinition(new GridLength(0.3, GridUnitType.Star))
                },
                Margin = new Thickness(10),
                ColumnSpacing = 5
            };

            entry = new Editor
            {
                AutoSize = EditorAutoSizeOption.TextChanges,
                PlaceholderColor = Colors.Gray,
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Fill,
                Placeholder = "Create your own data form"
            };
            entryGrid.Children.Add(entry);

            createButton = new Button
            {
                IsEnabled = false,
                CornerRadius = 10,
                HeightRequest = 35,
                Text = "\uE784",
                FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Button)),
                FontFamily = "MauiMaterialAssets",
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Start
            };
            Grid.SetColumn(createButton, 1);
            entryGrid.Children.Add(createButton);

            inputStack.Children.Add(entryGrid);
            inputGrid.Children.Add(inputStack);

            listView = new VerticalStackLayout { HorizontalOptions = LayoutOptions.Center };
            listView.SetBinding(BindableLayout.ItemsSourceProperty, new Binding("Templates"));
            Grid.SetRow(listView, 1);
            inputGrid.Children.Add(listView);

            inputBorder.Content = inputGrid;
            ParentGrid.Children.Add(inputBorder);

            // Generated form area
            mainGrid = new Grid();
            mainGrid.SetBinding(VisualElement.IsVisibleProperty, new Binding("ShowDataForm"));

            var dataFormBorder = new Border
            {
                VerticalOptions = LayoutOptions.Center,
                StrokeShape = new RoundRectangle { CornerRadius = new CornerRadius(10) },
                Stroke = new SolidColorBrush(Color.FromArgb("#CAC4D0")),
                HorizontalOptions = LayoutOptions.Center,
                Padding = new Thickness(10),
                Margin = new Thickness(40),
                StrokeThickness = 1
            };

            var dataFormGrid = new Grid();
            dataFormGrid.SetDynamicResource(VisualElement.BackgroundColorProperty, "SfDataFormNormalBackground");
            dataFormGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(40) });
            dataFormGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(0.8, GridUnitType.Star) });
            dataFormGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1) });
            dataFormGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(40) });

            dataFormNameLabel = new Label
            {
                Text = "Your Data Form Renders Here.",
                FontSize = Device.GetNamedSize(NamedSize.Subtitle, typeof(Label)),
                FontAttributes = FontAttributes.Bold,
                VerticalTextAlignment = TextAlignment.Center,
                HorizontalTextAlignment = TextAlignment.Center
            };
            dataFormGrid.Children.Add(dataFormNameLabel);

            var offlineLabel = new Label
            {
                VerticalTextAlignment = TextAlignment.Center,
                Text = "The Azure API key or endpoint is missing or incorrect. Please verify your credentials. Alternatively, you can continue using offline data. Click the AI button to assist with offline data form creation."
            };
            Grid.SetRow(offlineLabel, 1);
            offlineLabel.SetBinding(VisualElement.IsVisibleProperty, new Binding("ShowOfflineLabel"));
            dataFormGrid.Children.Add(offlineLabel);

            dataForm = new SfDataForm
            {
                AutoGenerateItems = false,
                ValidationMode = DataFormValidationMode.PropertyChanged,
                LayoutType = DataFormLayoutType.TextInputLayout,
                MinimumWidthRequest = 0,
                HorizontalOptions = LayoutOptions.Center,
                TextInputLayoutSettings = new TextInputLayoutSettings { ShowHelperText = true }
            };
            Grid.SetRowSpan(dataForm, 1);
            Grid.SetRow(dataForm, 1);
            dataFormGrid.Children.Add(dataForm);

            var separatorLine = new Line
            {
                Background = new SolidColorBrush(Color.FromArgb("#F5F5F5"))
            };
            Grid.SetRow(separatorLine, 2);
            dataFormGrid.Children.Add(separatorLine);

            submitButton = new Button
            {
                Text = "Save",
                CornerRadius = 20,
                FontSize = 16,
                Margin = new Thickness(20, 0, 20, 0)
            };
            submitButton.SetBinding(VisualElement.IsVisibleProperty, new Binding("ShowSubmitButton"));
            Grid.SetRow(submitButton, 3);
            dataFormGrid.Children.Add(submitButton);

            dataFormBorder.Content = dataFormGrid;
            mainGrid.Children.Add(dataFormBorder);

            // AI assistant panel
            aiActionButton = new SfButton();
            busyIndicator = new SfBusyIndicator();

            headerView = new Border
            {
                Background = new SolidColorBrush(Color.FromArgb("#CAC4D0")),
                Margin = new Thickness(0, 40, 0, 38),
                Stroke = new SolidColorBrush(Color.FromArgb("#CAC4D0")),
                StrokeThickness = 1,
                StrokeShape = new RoundRectangle { CornerRadius = new CornerRadius(10) },
                HorizontalOptions = LayoutOptions.Center
            };
            headerView.SetBinding(VisualElement.IsVisibleProperty, new Binding("ShowAssistView"));

            var assistGrid = new Grid
            {
                RowDefinitions = new RowDefinitionCollection
                {
                    new RowDefinition(GridLength.Auto),
                    new RowDefinition(GridLength.Star)
                }
            };

            var headerGrid = new Grid
            {
                RowDefinitions = new RowDefinitionCollection
                {
                    new RowDefinition(GridLength.Auto),
                    new RowDefinition(GridLength.Auto)
                }
            };
            headerGrid.SetDynamicResource(VisualElement.BackgroundColorProperty, "SfDataFormNormalBackground");

            var titleGrid = new Grid
            {
                ColumnDefinitions = new ColumnDefinitionCollection
                {
                    new ColumnDefinition(GridLength.Star),
                    new ColumnDefinition(GridLength.Auto)
                },
                Margin = new Thickness(5)
            };
            titleGrid.SetDynamicResource(VisualElement.BackgroundColorProperty, "SfDataFormNormalBackground");

            var titleLabel = new Label
            {
                Text = "AI Assistant",
                FontSize = 16,
                FontFamily = "Roboto-Medium",
                Padding = new Thickness(16, 0, 0, 0),
                FontAttributes = FontAttributes.Bold,
                VerticalOptions = LayoutOptions.Center
            };
            Grid.SetColumn(titleLabel, 0);
            titleGrid.Children.Add(titleLabel);

            close = new Button
            {
                BorderWidth = 0,
                CornerRadius = 20,
                FontSize = 15,
                Text = "\uE70B",
                HorizontalOptions = LayoutOptions.End,
                FontFamily = "MauiMaterialAssets",
                Padding = new Thickness(0),
                Margin = new Thickness(0)
            };
            Grid.SetColumn(close, 1);
            close.SetAppThemeColor(VisualElement.BackgroundColorProperty, Color.FromArgb("#f7f2fb"), Color.FromArgb("#49454F"));
            close.SetAppTheme(Button.TextColorProperty, GetStaticResource("IconColourLight"), GetStaticResource("IconColour"));
            ToolTipProperties.SetText(close, "Close");
            VisualStateManager.SetVisualStateGroups(close, CreateCommonStates());
            titleGrid.Children.Add(close);

            refreshButton = new Button
            {
                BorderWidth = 0,
                CornerRadius = 20,
                FontSize = 15,
                Text = "\uE72B",
                HorizontalOptions = LayoutOptions.End,
                FontFamily = "MauiSampleFontIcon",
                Padding = new Thickness(0),
                Margin = new Thickness(0, 0, 30, 0)
            };
            Grid.SetColumn(refreshButton, 1);
            refreshButton.SetAppThemeColor(VisualElement.BackgroundColorProperty, Color.FromArgb("#f7f2fb"), Color.FromArgb("#49454F"));
            refreshButton.SetAppTheme(Button.TextColorProperty, GetStaticResource("IconColourLight"), GetStaticResource("IconColour"));
            ToolTipProperties.SetText(refreshButton, "Refresh");
            VisualStateManager.SetVisualStateGroups(refreshButton, CreateCommonStates());
            titleGrid.Children.Add(refreshButton);

            headerGrid.Children.Add(titleGrid);

            var headerSeparator = new BoxView { HeightRequest = 1 };
            Grid.SetRow(headerSeparator, 1);
            headerSeparator.SetAppThemeColor(VisualElement.BackgroundColorProperty, Color.FromArgb("#CAC4D0"), Color.FromArgb("#CAC4D0"));
            headerGrid.Children.Add(headerSeparator);

            assistGrid.Children.Add(headerGrid);

            aiAssistView = new SfAIAssistView
            {
                HorizontalOptions = LayoutOptions.Fill,
                ShowHeader = false
            };
            Grid.SetRow(aiAssistView, 1);
            aiAssistView.SetBinding(SfAIAssistView.AssistItemsProperty, new Binding("Messages"));

            dataFormAssistViewModel = new DataFormAssistViewBehavior
            {
                AIActionButton = aiActionButton,
                RefreshButton = refreshButton,
                CloseButton = close,
                DataFormNameLabel = dataFormNameLabel,
                BusyIndicator = busyIndicator,
                DataForm = dataForm,
                DataFormGeneratorModel = dataFormGeneratorModel,
                Entry = entry,
                SubmitButton = submitButton,
                CreateButton = createButton
            };
            aiAssistView.Behaviors.Add(dataFormAssistViewModel);
            assistGrid.Children.Add(aiAssistView);

            headerView.Content = assistGrid;
            mainGrid.Children.Add(headerView);
            ParentGrid.Children.Add(mainGrid);

            aiActionButton.SetBinding(VisualElement.IsVisibleProperty, new Binding("ShowDataForm"));
            aiActionButton.CornerRadius = new CornerRadius(5);
            aiActionButton.Text = "\uE7E1";
            aiActionButton.FontFamily = "MauiSampleFontIcon";
            aiActionButton.HorizontalOptions = LayoutOptions.End;
            aiActionButton.VerticalOptions = LayoutOptions.Start;
            aiActionButton.Margin = new Thickness(0, 5, 10, 2);
            aiActionButton.FontSize = 20;
            aiActionButton.SetAppTheme(VisualElement.BackgroundColorProperty, GetStaticResource("SampleBrowserBackgroundLight"), GetStaticResource("BackgroundDark"));
            aiActionButton.HeightRequest = 35;
            aiActionButton.WidthRequest = 35;
            ToolTipProperties.SetText(aiActionButton, "Click to open AI assistant");
            aiActionButton.FontAttributes = FontAttributes.Bold;
            AbsoluteLayout.SetLayoutBounds(aiActionButton, new Rect(0.9, 0.9, 50, 50));
            AbsoluteLayout.SetLayoutFlags(aiActionButton, AbsoluteLayoutFlags.PositionProportional);
            ParentGrid.Children.Add(aiActionButton);

            busyIndicator.IsVisible = false;
            busyIndicator.IsRunning = false;
            busyIndicator.AnimationType = AnimationType.HorizontalPulsingBox;
            ParentGrid.Children.Add(busyIndicator);

            Content = ParentGrid;
        }
    }
}
