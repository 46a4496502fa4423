/*
 * Builds the assist page in code: a themed border holds a new-chat button row above an
 * SfAIAssistView, whose empty view and editor template are stored as page resources, all bound to
 * a GettingStartedViewModel.
 */
using System.Diagnostics.CodeAnalysis;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Devices;
using Microsoft.Maui.Graphics;
using Microsoft.Maui.Layouts;
using SampleBrowser.Maui.Base;

namespace SampleBrowser.Maui.AIAssistView.SfAIAssistView
{
	public partial class CustomEditor : SampleView
	{
		/// <summary>
		/// Resources is assigned before any GetStaticResource call, so theme lookups already see
		/// the page dictionary.
		/// </summary>
		[MemberNotNull("sampleView")]
		[MemberNotNull("viewModel")]
		[MemberNotNull("border")]
		[MemberNotNull("NewChatView")]
		[MemberNotNull("newchatGrid")]
		[MemberNotNull("NewChatIcon")]
		[MemberNotNull("chat")]
		[MemberNotNull("sfAIAssistView")]
		private void InitializeComponent()
		{
			sampleView = this;
			viewModel = new GettingStartedViewModel();

			var resources = new ResourceDictionary();
			Resources = resources;

			var emptyView = new Grid
			{
				RowDefinitions = new RowDefinitionCollection(
					new RowDefinition(new GridLength(47)),
					new RowDefinition(new GridLength(36)),
					new RowDefinition(GridLength.Auto)),
				RowSpacing = 12,
				VerticalOptions = LayoutOptions.Center,
			};

			var headerIcon = new Label
			{
				Text = "\ue7e1",
				FontSize = 22,
				HorizontalTextAlignment = TextAlignment.Center,
				VerticalTextAlignment = TextAlignment.Center,
				FontFamily = "MauiSampleFontIcon",
				HeightRequest = 45,
				WidthRequest = 45,
				HorizontalOptions = LayoutOptions.Center,
			};
			headerIcon.SetAppTheme(Label.TextColorProperty, GetStaticResource("White"), GetStaticResource("PrimaryForeground"));

			var headerIconBorder = new Border
			{
				HorizontalOptions = LayoutOptions.Center,
				StrokeShape = new Microsoft.Maui.Controls.Shapes.RoundRectangle { CornerRadius = new CornerRadius(11) },
				Content = headerIcon,
			};
			headerIconBorder.SetAppTheme(VisualElement.BackgroundColorProperty, GetStaticResource("PrimaryBackgroundLight"), GetStaticResource("PrimaryBackground"));
			headerIconBorder.SetAppTheme(Border.StrokeProperty, GetStaticResource("BorderLight"), GetStaticResource("Border"));
			emptyView.Children.Add(headerIconBorder);

			var headerTitle = new Label
			{
				Text = "How can I help you?",
				HorizontalOptions = LayoutOptions.Center,
				FontFamily = "Roboto-Regular",
				FontSize = 24,
			};
			Grid.SetRow(headerTitle, 1);
			emptyView.Children.Add(headerTitle);

			var headerLayout = new FlexLayout
			{
				Wrap = FlexWrap.Wrap,
				AlignItems = FlexAlignItems.Start,
				JustifyContent = FlexJustify.Center,
				Direction = FlexDirection.Row,
			};
			Grid.SetRow(headerLayout, 2);
			headerLayout.SetBinding(VisualElement.IsVisibleProperty, "IsHeaderVisible");
			headerLayout.SetBinding(BindableLayout.ItemsSourceProperty, "HeaderInfoCollection");
			BindableLayout.SetItemTemplate(headerLayout, new DataTemplate(new HeaderItemTemplateLoader { root = this }.LoadDataTemplate));
			emptyView.Children.Add(headerLayout);

			resources.Add("emptyView", emptyView);

			var editorViewTemplate = new DataTemplate(new EditorViewTemplateLoader { root = this }.LoadDataTemplate);
			resources.Add("editorViewTemplate", editorViewTemplate);

			BindingContext = viewModel;
			Behaviors.Add(new SfAssistViewHeaderBehavior());

			border = new Border
			{
				Padding = new Thickness(0),
				StrokeThickness = 1,
				MaximumWidthRequest = 670,
				HorizontalOptions = LayoutOptions.Center,
				StrokeShape = new Microsoft.Maui.Controls.Shapes.RoundRectangle { CornerRadius = new CornerRadius(10) },
				Margin = DeviceInfo.Platform == DevicePlatform.MacCatalyst ? new Thickness(20) : new Thickness(),
			};
			border.SetAppTheme(VisualElement.BackgroundProperty, GetStaticResource("BackgroundLight"), GetStaticResource("BackgroundDark"));
			border.SetAppTheme(Border.StrokeProperty, GetStaticResource("BorderLight"), GetStaticResource("Border"));

			var mainGrid = new Grid
			{
				RowDefinitions = new RowDefinitionCollection(
					new RowDefinition(GridLength.Auto),
					new RowDefinition(GridLength.Star)),
			};

			var newChatContainer = new Grid
			{
				RowDefinitions = new RowDefinitionCollection(
					new RowDefinition(GridLength.Auto),
					new RowDefinition(GridLength.Auto)),
				Background = Brush.Transparent,
			};
			newChatContainer.SetBinding(VisualElement.IsVisibleProperty, "IsNewChatViewVisible");

			NewChatView = new Border
			{
				HorizontalOptions = LayoutOptions.Start,
				VerticalOptions = LayoutOptions.Center,
				WidthRequest = 87,
				HeightRequest = 40,
				Margin = new Thickness(8, 8, 0, 8),
				Stroke = Brush.Transparent,
				StrokeShape = new Microsoft.Maui.Controls.Shapes.RoundRectangle { CornerRadius = new CornerRadius(8) },
			};
			Grid.SetRow(NewChatView, 0);

			var effectsView = new SfEffectsViewAdv();
			effectsView.SetAppTheme(Syncfusion.Maui.Core.SfEffectsView.HighlightBackgroundProperty, Color.FromArgb("#000000"), Color.FromArgb("#FFFFFF"));
			effectsView.SetAppTheme(Syncfusion.Maui.Core.SfEffectsView.RippleBackgroundProperty, Color.FromArgb("#000000"), Color.FromArgb("#FFFFFF"));
			var newChatTap = new TapGestureRecognizer();
			newChatTap.SetBinding(TapGestureRecognizer.CommandProperty, "NewChatTappedCommand");
			effectsView.GestureRecognizers.Add(newChatTap);

			newchatGrid = new Grid
			{
				HeightRequest = 24,
				HorizontalOptions = LayoutOptions.Center,
				VerticalOptions = LayoutOptions.Center,
				ColumnSpacing = 6,
				Margin = new Thickness(0, 8, 0, 8),
				ColumnDefinitions = new ColumnDefinitionCollection(
					new ColumnDefinition(GridLength.Auto),
					new ColumnDefinition(GridLength.Star)),
			};

			NewChatIcon = new Label
			{
				Text = "\ue78d",
				HeightRequest = 22,
				WidthRequest = 22,
				HorizontalTextAlignment = TextAlignment.Center,
				VerticalTextAlignment = TextAlignment.Center,
				FontFamily = "MauiSampleFontIcon",
			};
			Grid.SetColumn(NewChatIcon, 0);
			Grid.SetRow(NewChatIcon, 0);
			NewChatIcon.SetAppTheme(Label.TextColorProperty, GetStaticResource("IconColourLight"), GetStaticResource("IconColour"));
			newchatGrid.Children.Add(NewChatIcon);

			chat = new Label
			{
				HeightRequest = 24,
				Text = "Chat",
				FontSize = 16,
				HorizontalTextAlignment = TextAlignment.Center,
				VerticalTextAlignment = TextAlignment.Center,
				FontFamily = "Roboto-Medium",
			};
			Grid.SetColumn(chat, 1);
			Grid.SetRow(chat, 0);
			chat.SetAppTheme(Label.TextColorProperty, GetStaticResource("IconColourLight"), GetStaticResource("IconColour"));
			newchatGrid.Children.Add(chat);

			effectsView.Content = newchatGrid;
			NewChatView.Content = effectsView;
			newChatContainer.Children.Add(NewChatView);

			var separator = new Border
			{
				HeightRequest = 2,
				IsVisible = false,
			};
			Grid.SetRow(separator, 1);
			separator.SetAppTheme(VisualElement.BackgroundColorProperty, GetStaticResource("BorderLight"), GetStaticResource("Border"));
			newChatContainer.Children.Add(separator);

			mainGrid.Children.Add(newChatContainer);

			sfAIAssistView = new global::Syncfusion.Maui.AIAssistView.SfAIAssistView
			{
				EmptyView = emptyView,
				EditorViewTemplate = editorViewTemplate,
			};
			Grid.SetRow(sfAIAssistView, 1);
			sfAIAssistView.SetBinding(global::Syncfusion.Maui.AIAssistView.SfAIAssistView.StopRespondingCommandProperty, "StopRespondingCommand");
			sfAIAssistView.SetBinding(global::Syncfusion.Maui.AIAssistView.SfAIAssistView.AssistItemsProperty, "Messages");
			sfAIAssistView.SetBinding(global::Syncfusion.Maui.AIAssistView.SfAIAssistView.ItemCopyCommandProperty, "CopyCommand");
			sfAIAssistView.SetBinding(global::Syncfusion.Maui.AIAssistView.SfAIAssistView.ItemRetryCommandProperty, "RetryCommand");
			mainGrid.Children.Add(sfAIAssistView);

			border.Content = mainGrid;
			Content = border;
		}

		private object? GetStaticResource(string key)
		{
			// Page resources take precedence over application resources; a key found in neither
			// returns null.
			if (Resources.TryGetValue(key, out var value))
				return value;
			if (Application.Current != null && Application.Current.Resources.TryGetValue(key, out value))
				return value;
			return null;
		}
	}
}
