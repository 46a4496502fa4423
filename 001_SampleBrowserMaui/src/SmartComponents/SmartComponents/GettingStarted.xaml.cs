/*
 * Builds the page's visual tree in code: a timeline-day scheduler spanning both grid columns, and
 * an AI assistant panel, header, busy indicator and toggle button stacked in the right column. The
 * view model is set as binding context first, so the resource, visibility, header, message and
 * indicator bindings resolve against it. The assistant's behavior gets this same view model and
 * the scheduler. Colors are chosen per light and dark theme from application resources.
 */
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using SampleBrowser.Maui.Base;
using SampleBrowser.Maui.Base.Converters;
using Syncfusion.Maui.AIAssistView;
using Syncfusion.Maui.Buttons;
using Syncfusion.Maui.ListView;
using Syncfusion.Maui.Scheduler;

namespace SampleBrowser.Maui.SmartComponents.SmartComponents;

public partial class GettingStarted : SampleView
{
	public GettingStarted()
	{
		InitializeComponent();
    }

	private void InitializeComponent()
	{
		viewModel = new SchedulerViewModel();
		BindingContext = viewModel;
		Resources.Add("imageConverter", new SfImageSourceConverter());

		var mainGrid = new Grid
		{
			ColumnDefinitions = new ColumnDefinitionCollection(
				new ColumnDefinition(new GridLength(7, GridUnitType.Star)),
				new ColumnDefinition(new GridLength(3, GridUnitType.Star))),
		};
		mainGrid.SetAppThemeColor(VisualElement.BackgroundColorProperty, GetResourceColor("SampleBrowserBackgroundLight"), GetResourceColor("BackgroundDark"));

		var timelineView = new SchedulerTimelineView
		{
			StartHour = 9,
			TimeInterval = TimeSpan.FromMinutes(30),
			TimeIntervalWidth = 90,
			TimeFormat = "hh:mm",
			EndHour = 18,
		};

		var resourceView = new SchedulerResourceView
		{
			Mapping = new SchedulerResourceMapping
			{
				Name = "Name",
				Id = "Id",
				Background = "Background",
				Foreground = "Foreground",
			},
		};
		resourceView.SetBinding(SchedulerResourceView.ResourcesProperty, new Binding("Resources"));

		scheduler = new SfScheduler
		{
			StyleId = "scheduler",
			View = SchedulerView.TimelineDay,
			ShowTodayButton = false,
			Margin = new Thickness(0, 2),
			TimelineView = timelineView,
			ResourceView = resourceView,
		};
		Grid.SetColumn(scheduler, 0);
		Grid.SetColumnSpan(scheduler, 2);
		mainGrid.Children.Add(scheduler);

		var titleLabel = new Label
		{
			Text = "AI Assistant",
			FontSize = 16,
			FontFamily = "Roboto-Medium",
			Padding = new Thickness(16, 0, 0, 0),
			FontAttributes = FontAttributes.Bold,
			VerticalOptions = LayoutOptions.Center,
		};
		Grid.SetColumn(titleLabel, 0);
		titleLabel.SetAppThemeColor(Label.TextColorProperty, GetResourceColor("SidebaritemTextColourLight"), GetResourceColor("SidebaritemTextColour"));

		close = CreateHeaderButton("close", "\uE70B", "MauiMaterialAssets", "Close", new Thickness(0, 0, 14, 0));
		refreshButton = CreateHeaderButton("refreshButton", "\uE72B", "MauiSampleFontIcon", "Refresh", new Thickness(0, 0, 50, 0));

		var headerGrid = new Grid
		{
			ColumnDefinitions = new ColumnDefinitionCollection(
				new ColumnDefinition(GridLength.Star),
				new ColumnDefinition(GridLength.Auto)),
			HeightRequest = 50,
		};
		headerGrid.Children.Add(titleLabel);
		headerGrid.Children.Add(close);
		headerGrid.Children.Add(refreshButton);

		var separator = new BoxView { HeightRequest = 1 };
		Grid.SetRow(separator, 1);
		separator.SetAppThemeColor(VisualElement.BackgroundColorProperty, Color.FromArgb("#CAC4D0"), Color.FromArgb("#CAC4D0"));

		var headerContent = new Grid
		{
			RowDefinitions = new RowDefinitionCollection(
				new RowDefinition(GridLength.Auto),
				new RowDefinition(GridLength.Auto)),
		};
		headerContent.Children.Add(headerGrid);
		headerContent.Children.Add(separator);

		headerView = new Border
		{
			StyleId = "headerView",
			IsVisible = false,
			Margin = new Thickness(0, 50),
			VerticalOptions = LayoutOptions.Start,
			StrokeThickness = 0.4,
			Stroke = Brush.Gray,
			Content = headerContent,
		};
		Grid.SetColumn(headerView, 1);
		headerView.SetAppThemeColor(VisualElement.BackgroundColorProperty, GetResourceColor("SampleBrowserBackgroundLight"), GetResourceColor("BackgroundDark"));
		mainGrid.Children.Add(headerView);

		aiAssistView = new SfAIAssistView
		{
			StyleId = "aiAssistView",
			Margin = new Thickness(0, 100, 0, 0),
			HorizontalOptions = LayoutOptions.End,
			Shadow = new Shadow
			{
				Brush = Brush.Black,
				Offset = new Point(0, 0),
				Radius = 1,
				Opacity = 0.5f,
			},
		};
		Grid.SetColumn(aiAssistView, 1);
		aiAssistView.SetBinding(VisualElement.IsVisibleProperty, new Binding("ShowAssistView", BindingMode.TwoWay));
		aiAssistView.SetBinding(SfAIAssistView.ShowHeaderProperty, new Binding("ShowHeader"));
		aiAssistView.SetBinding(SfAIAssistView.AssistItemsProperty, new Binding("Messages"));
		aiAssistView.Behaviors.Add(new AssistViewBehavior
		{
			SchedulerViewModel = viewModel,
			Scheduler = scheduler,
		});
		mainGrid.Children.Add(aiAssistView);

		Indicator = new ActivityIndicator
		{
			StyleId = "Indicator",
			VerticalOptions = LayoutOptions.Center,
			HorizontalOptions = LayoutOptions.Center,
		};
		Grid.SetColumn(Indicator, 1);
		Indicator.SetBinding(ActivityIndicator.IsRunningProperty, new Binding("ShowIndicator"));
		Indicator.SetAppThemeColor(ActivityIndicator.ColorProperty, Color.FromArgb("#1E201E"), Color.FromArgb("#FEFAF6"));
		mainGrid.Children.Add(Indicator);

		aibutton = new SfButton
		{
			StyleId = "aibutton",
			Text = "\uE7E1",
			CornerRadius = new CornerRadius(5),
			FontSize = 20,
			WidthRequest = 30,
			HeightRequest = 30,
			FontFamily = "MauiSampleFontIcon",
			Margin = new Thickness(8, 13),
			FontAttributes = FontAttributes.Bold,
			VerticalOptions = LayoutOptions.Start,
			HorizontalOptions = LayoutOptions.End,
		};
		Grid.SetColumn(aibutton, 1);
		aibutton.SetAppThemeColor(VisualElement.BackgroundColorProperty, GetResourceColor("SampleBrowserBackgroundLight"), GetResourceColor("BackgroundDark"));
		ToolTipProperties.SetText(aibutton, "Click to open AI assistant");
		mainGrid.Children.Add(aibutton);

		var rootGrid = new Grid();
		rootGrid.Children.Add(mainGrid);
		Content = rootGrid;

		behavior = new SchedulerBehavior();
		Behaviors.Add(behavior);
	}

	private static Button CreateHeaderButton(string styleId, string text, string fontFamily, string toolTip, Thickness margin)
	{
		var button = new Button
		{
			StyleId = styleId,
			BorderWidth = 0,
			CornerRadius = 20,
			HeightRequest = 40,
			WidthRequest = 40,
			FontSize = 15,
			Text = text,
			HorizontalOptions = LayoutOptions.End,
			FontFamily = fontFamily,
			Padding = new Thickness(0),
			Margin = margin,
		};
		// Column 1 of the header grid is its Auto column, so each button sits to the right of the
		// title.
		Grid.SetColumn(button, 1);
		button.SetAppThemeColor(Button.TextColorProperty, GetResourceColor("IconColourLight"), GetResourceColor("IconColour"));
		button.SetAppThemeColor(VisualElement.BackgroundColorProperty, Color.FromArgb("#f7f2fb"), Color.FromArgb("#49454F"));
		ToolTipProperties.SetText(button, toolTip);
		VisualStateManager.SetVisualStateGroups(button, CreateIconButtonStates());
		return button;
	}

	private static VisualStateGroupList CreateIconButtonStates()
	{
		// The Normal state resets to a transparent background and full opacity. Pressed and
		// PointerOver apply the same translucent tint.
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

	private static Color? GetResourceColor(string key)
	{
		// This returns null when no application exists, when the key is missing, or when the value
		// is not a Color.
		if (Application.Current != null && Application.Current.Resources.TryGetValue(key, out var value))
		{
			return value as Color;
		}

		return null;
	}
}
