using System;
using System.ComponentModel;
using System.Windows.Input;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections;
using System.Collections.Specialized;
using Syncfusion.Maui.Core;
using Syncfusion.Maui.Core.Localization;
using Syncfusion.Maui.AIAssistView.Helpers;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Shapes;
using Microsoft.Maui.Layouts;
using Syncfusion.Maui.Core.Internals;
using Syncfusion.Maui.Themes;
using Syncfusion.Maui.Graphics.Internals;
using Syncfusion.Maui.Chat;

namespace Syncfusion.Maui.AIAssistView
{
    /// <summary>
    /// Class for SfAIAssistView.
    /// </summary>
    public class SfAIAssistView : TemplatedView, IParentThemeElement, IThemeElement
    {
        #region Bindable Properties

        /// <summary>
        /// Identifies the <see cref="AssistItems"/> bindable property.
        /// </summary>
        /// <value>
        /// The identifier for the <see cref="AssistItems"/> bindable property.
        /// </value>
        public static readonly BindableProperty AssistItemsProperty =
            BindableProperty.Create(nameof(AssistItems), typeof(IList<IAssistItem>), typeof(SfAIAssistView), null, BindingMode.OneWay, null, OnAssistItemsChanged);

        /// <summary>
        /// Identifies the <see cref="ItemsSource"/> bindable property.
        /// </summary>
        /// <value>
        /// The identifier for the <see cref="ItemsSource"/> bindable property.
        /// </value>
        public static readonly BindableProperty ItemsSourceProperty =
            BindableProperty.Create(nameof(ItemsSource), typeof(IEnumerable), typeof(SfAIAssistView), null, BindingMode.Default, null, OnItemsSourceChanged);

        /// <summary>
        /// Identifies the <see cref="ItemsSourceConverter"/> bindable property.
        /// </summary>
        /// <value>
        /// The identifier for the <see cref="ItemsSourceConverter"/> bindable property.
        /// </value>
        public static readonly BindableProperty ItemsSourceConverterProperty =
            BindableProperty.Create(nameof(ItemsSourceConverter), typeof(IAssistItemConverter), typeof(SfAIAssistView), null, BindingMode.Default, null, OnItemsSourceConverterChanged);

        /// <summary>
        /// Identifies the <see cref="RequestItemTemplate"/> bindable property.
        /// </summary>
        /// <value>
        /// The identifier for the <see cref="RequestItemTemplate"/> bindable property.
        /// </value>
        public static readonly BindableProperty RequestItemTemplateProperty =
            BindableProperty.Create(nameof(RequestItemTemplate), typeof(DataTemplate), typeof(SfAIAssistView));

        /// <summary>
        /// Identifies the <see cref="ResponseItemTemplate"/> bindable property.
        /// </summary>
        /// <value>
        /// The identifier for the <see cref="ResponseItemTemplate"/> bindable property.
        /// </value>
        public static readonly BindableProperty ResponseItemTemplateProperty =
            BindableProperty.Create(nameof(ResponseItemTemplate), typeof(DataTemplate), typeof(SfAIAssistView));

        /// <summary>
        /// Identifies the <see cref="RequestCommand"/> bindable property.
        /// </summary>
        /// <value>
        /// The identifier for the <see cref="RequestCommand"/> bindable property.
        /// </value>
        public static readonly BindableProperty RequestCommandProperty =
            BindableProperty.Create(nameof(RequestCommand), typeof(ICommand), typeof(SfAIAssistView));

        /// <summary>
        /// Identifies the <see cref="SuggestionItemSelectedCommand"/> bindable property.
        /// </summary>
        /// <value>
        /// The identifier for the <see cref="SuggestionItemSelectedCommand"/> bindable property.
        /// </value>
        public static readonly BindableProperty SuggestionItemSelectedCommandProperty = 
            BindableProperty.Create(nameof(SuggestionItemSelectedCommand), typeof(ICommand), typeof(SfAIAssistView));

        /// <summary>
        /// Identifies the <see cref="ItemCopyCommand"/> bindable property.
        /// </summary>
        /// <value>
        /// The identifier for the <see cref="ItemCopyCommand"/> bindable property.
        /// </value>
        public static readonly BindableProperty ItemCopyCommandProperty =
            BindableProperty.Create(nameof(ItemCopyCommand), typeof(ICommand), typeof(SfAIAssistView));

        /// <summary>
        /// Identifies the <see cref="ItemRetryCommand"/> bindable property.
        /// </summary>
        /// <value>
        /// The identifier for the <see cref="ItemRetryCommand"/> bindable property.
        /// </value>
        public static readonly BindableProperty ItemRetryCommandProperty =
            BindableProperty.Create(nameof(ItemRetryCommand), typeof(ICommand), typeof(SfAIAssistView));

        /// <summary>
        /// Identifies the <see cref="ItemRatingChangedCommand"/> bindable property.
        /// </summary>
        /// <value>
        /// The identifier for the <see cref="ItemRatingChangedCommand"/> bindable property.
        /// </value>
        public static readonly BindableProperty ItemRatingChangedCommandProperty =
            BindableProperty.Create(nameof(ItemRatingChangedCommand), typeof(ICommand), typeof(SfAIAssistView));

        /// <summary>
        /// Identifies the <see cref="ItemTappedCommand"/> bindable property.
        /// </summary>
        /// <value>
        /// The identifier for the <see cref="ItemTappedCommand"/> bindable property.
        /// </value>
        public static readonly BindableProperty ItemTappedCommandProperty =
            BindableProperty.Create(nameof(ItemTappedCommand), typeof(ICommand), typeof(SfAIAssistView));

        /// <summary>
        /// Identifies the <see cref="ItemLongPressedCommand"/> bindable property.
        /// </summary>
        /// <value>
        /// The identifier for the <see cref="ItemLongPressedCommand"/> bindable property.
        /// </value>
        public static readonly BindableProperty ItemLongPressedCommandProperty =
            BindableProperty.Create(nameof(ItemLongPressedCommand), typeof(ICommand), typeof(SfAIAssistView));

        /// <summary>
        /// Identifies the <see cref="ImageTappedCommand"/> bindable property.
        /// </summary>
        /// <value>
        /// The identifier for the <see cref="ImageTappedCommand"/> bindable property.
        /// </value>
        public static readonly BindableProperty ImageTappedCommandProperty =
            BindableProperty.Create(nameof(ImageTappedCommand), typeof(ICommand), typeof(SfAIAssistView));

        /// <summary>
        /// Identifies the <see cref="CardTappedCommand"/> bindable property.
        /// </summary>
        /// <value>
        /// The identifier for the <see cref="CardTappedCommand"/> bindable property.
        /// </value>
        public static readonly BindableProperty CardTappedCommandProperty =
            BindableProperty.Create(nameof(CardTappedCommand), typeof(ICommand), typeof(SfAIAssistView));

        /// <summary>
        /// Identifies the <see cref="StopRespondingCommand"/> bindable property.
        /// </summary>
        /// <value>
        /// The identifier for the <see cref="StopRespondingCommand"/> bindable property.
        /// </value>
        public static readonly BindableProperty StopRespondingCommandProperty =
            BindableProperty.Create(nameof(StopRespondingCommand), typeof(ICommand), typeof(SfAIAssistView));

        /// <summary>
        /// Identifies the <see cref="HeaderTemplate"/> bindable property.
        /// </summary>
        /// <value>
        /// The identifier for the <see cref="HeaderTemplate"/> bindable property.
        /// </value>
        public static readonly BindableProperty HeaderTemplateProperty = BindableProperty.Create(
            nameof(HeaderTemplate), typeof(DataTemplate), typeof(SfAIAssistView), null, BindingMode.Default, null, OnHeaderTemplateChanged);

        /// <summary>
        /// Identifies the <see cref="ShowHeader"/> bindable property.
        /// </summary>
        /// <value>
        /// The identifier for the <see cref="ShowHeader"/> bindable property.
        /// </value>
        public static readonly BindableProperty ShowHeaderProperty = BindableProperty.Create(
            nameof(ShowHeader), typeof(bool), typeof(SfAIAssistView), false, BindingMode.Default, null, OnShowHeaderChanged);

        /// <summary>
        /// Identifies the <see cref="HeaderText"/> bindable property.
        /// </summary>
        /// <value>
        /// The identifier for the <see cref="HeaderText"/> bindable property.
        /// </value>
        public static readonly BindableProperty HeaderTextProperty = BindableProperty.Create(
            nameof(HeaderText), typeof(string), typeof(SfAIAssistView), string.Empty, BindingMode.Default, null, OnHeaderTextChanged);

        /// <summary>
        /// Identifies the <see cref="EditorViewTemplate"/> bindable property.
        /// </summary>
        /// <value>
        /// The identifier for the <see cref="EditorViewTemplate"/> bindable property.
        /// </value>
        public static readonly BindableProperty EditorViewTemplateProperty = BindableProperty.Create(
            nameof(EditorViewTemplate), typeof(DataTemplate), typeof(SfAIAssistView), null, BindingMode.Default, null, OnEditorViewTemplateChanged);

        /// <summary>
        /// Identifies the <see cref="InputText"/> bindable property.
        /// </summary>
        /// <value>
        /// The identifier for the <see cref="InputText"/> bindable property.
        /// </value>
        public static readonly BindableProperty InputTextProperty = BindableProperty.Create(
            nameof(InputText), typeof(string), typeof(SfAIAssistView), string.Empty, BindingMode.OneWay, null, OnInputTextChanged);

        /// <summary>
        /// Identifies the <see cref="CurrentUser"/> bindable property.
        /// </summary>
        /// <value>
        /// The identifier for the <see cref="CurrentUser"/> bindable property.
        /// </value>
        public static readonly BindableProperty CurrentUserProperty = BindableProperty.Create(
            nameof(CurrentUser), typeof(Profile), typeof(SfAIAssistView));

        /// <summary>
        /// Identifies the <see cref="EnableStopResponding"/> bindable property.
        /// </summary>
        /// <value>
        /// The identifier for the <see cref="EnableStopResponding"/> bindable property.
        /// </value>
        /// <remarks>
        /// The following code explains how to set value to the <see cref="EnableStopResponding"/> bindable property.
        /// <code lang="XAML">
        /// <![CDATA[
        /// <aiAssistView:SfAIAssistView x:Name="chatBot" 
        ///                              EnableStopResponding="False">
        /// </aiAssistView:SfAIAssistView>
        /// ]]> 
        /// </code>
        /// </remarks>
        /// <seealso cref="StopRespondingText"/>
        /// <seealso cref="StopRespondingCommand"/>
        /// <seealso cref="StopRespondingTemplate"/>
        /// <seealso cref="ShowResponseLoader"/>
        public static readonly BindableProperty EnableStopRespondingProperty = BindableProperty.Create(
            nameof(EnableStopResponding), typeof(bool), typeof(SfAIAssistView), true);

        /// <summary>
        /// Identifies the <see cref="ShowResponseLoader"/> bindable property.
        /// </summary>
        /// <value>
        /// The identifier for the <see cref="ShowResponseLoader"/> bindable property.
        /// </value>
        /// <remarks>
        /// The following code explains how to set value to the <see cref="ShowResponseLoader"/> bindable property.
        /// <code lang="XAML">
        /// <![CDATA[
        /// <aiAssistView:SfAIAssistView x:Name="chatBot" 
        ///                              ShowResponseLoader="False">
        /// </aiAssistView:SfAIAssistView>
        /// ]]> 
        /// </code>
        /// </remarks>
        /// <seealso cref="StopRespondingText"/>
        /// <seealso cref="StopRespondingCommand"/>
        /// <seealso cref="StopRespondingTemplate"/>
        /// <seealso cref="EnableStopResponding"/>
        public static readonly BindableProperty ShowResponseLoaderProperty = BindableProperty.Create(
            nameof(ShowResponseLoader), typeof(bool), typeof(SfAIAssistView), true);

        /// <summary>
        /// Identifies the <see cref="Suggestions"/> bindable property.
        /// </summary>
        /// <value>
        /// The identifier for the <see cref="Suggestions"/> bindable property.
        /// </value>
        public static readonly BindableProperty SuggestionsProperty = BindableProperty.Create(
            nameof(Suggestions), typeof(IList<ISuggestion>), typeof(SfAIAssistView), null, BindingMode.Default, null, OnSuggestionsChanged);

        /// <summary>
        /// Identifies the <see cref="SuggestionTemplate"/> bindable property.
        /// </summary>
        /// <value>
        /// The identifier for the <see cref="SuggestionTemplate"/> bindable property.
        /// </value>
        public static readonly BindableProperty SuggestionTemplateProperty = BindableProperty.Create(
             nameof(SuggestionTemplate), typeof(DataTemplate), typeof(SfAIAssistView), null, BindingMode.Default, null, OnSuggestionItemTemplateChanged);

        /// <summary>
        /// Identifies the <see cref="ResponseSuggestionTemplate"/> bindable property.
        /// </summary>
        /// <value>
        /// The identifier for the <see cref="ResponseSuggestionTemplate"/> bindable property.
        /// </value>
        public static readonly BindableProperty ResponseSuggestionTemplateProperty = BindableProperty.Create(
             nameof(ResponseSuggestionTemplate), typeof(DataTemplate), typeof(SfAIAssistView));

        /// <summary>
        /// Identifies the <see cref="AllowTextSelection"/> bindable property.
        /// </summary>
        /// <value>
        /// The identifier for the <see cref="AllowTextSelection"/> bindable property.
        /// </value>
        public static readonly BindableProperty AllowTextSelectionProperty = BindableProperty.Create(
             nameof(AllowTextSelection), typeof(bool), typeof(SfAIAssistView), false);

        /// <summary>
        /// Identifies the <see cref="RequestButtonTemplate"/> bindable property.
        /// </summary>
        /// <value>
        /// The identifier for the <see cref="RequestButtonTemplate"/> bindable property.
        /// </value>
        /// <remarks>
        /// The following code explains how to set value to the <see cref="RequestButtonTemplate"/> bindable property.
        /// <code lang="XAML">
        /// <![CDATA[ 
        /// <aiAssistView:SfAIAssistView.RequestButtonTemplate>
        ///                 <DataTemplate>
        ///                      <Button Text="Click" BackgroundColor="Red" HeightRequest="48" WidthRequest="48" CornerRadius="24"/> 
        ///                 </DataTemplate>
        /// </aiAssistView:SfAIAssistView.RequestButtonTemplate>
        /// ]]> 
        /// </code>
        /// </remarks>
        /// <seealso cref="EditorViewTemplate"/>
        public static readonly BindableProperty RequestButtonTemplateProperty = BindableProperty.Create(
             nameof(RequestButtonTemplate), typeof(DataTemplate), typeof(SfAIAssistView), null, BindingMode.Default, null, OnRequestButtonTemplateChanged);

        /// <summary>
        /// Identifies the <see cref="StopRespondingText"/> bindable property.
        /// </summary>
        /// <value>
        /// The identifier for the <see cref="StopRespondingText"/> bindable property.
        /// </value>
        /// <remarks>
        /// The following code illustrates how to show stop responding view to an<see cref="SfAIAssistView"/>.
        /// <code lang="XAML">
        /// <![CDATA[
        /// <aiAssistView:SfAIAssistView x:Name="chatBot" 
        ///                              StopRespondingText="Stop Generating">
        /// </aiAssistView:SfAIAssistView>
        /// ]]> 
        /// </code>
        /// </remarks>
        /// <seealso cref="StopRespondingText"/>
        /// <seealso cref="StopRespondingCommand"/>
        /// <seealso cref="StopRespondingTemplate"/>
        public static readonly BindableProperty StopRespondingTextProperty = BindableProperty.Create(
             nameof(StopRespondingText), typeof(string), typeof(SfAIAssistView), string.Empty, BindingMode.Default, null, OnStopResponsingTextChanged);

        /// <summary>
        /// Identifies the <see cref="StopRespondingTemplate"/> bindable property.
        /// </summary>
        /// <value>
        /// The identifier for the <see cref="StopRespondingTemplate"/> bindable property.
        /// </value>
        /// <remarks>
        /// The following code explains how to show stop responding view to an<see cref="SfAIAssistView"/>.
        /// <code lang="XAML">
        /// <![CDATA[ 
        /// <aiAssistView:SfAIAssistView.StopRespondingTemplate>
        ///     <DataTemplate>
        ///         <Label Text="Stop responding" />
        ///     </DataTemplate>
        /// </aiAssistView:SfAIAssistView.StopRespondingTemplate>
        /// ]]> 
        /// </code>
        /// </remarks>
        /// <seealso cref="StopRespondingText"/>
        /// <seealso cref="StopRespondingCommand"/>
        /// <seealso cref="StopResponding"/>
        public static readonly BindableProperty StopRespondingTemplateProperty = BindableProperty.Create(
             nameof(StopRespondingTemplate), typeof(DataTemplate), typeof(SfAIAssistView), null, BindingMode.Default, null, OnStopRespondingTemplateChanged);

        /// <summary>
        /// Identifies the <see cref="EmptyView"/> bindable property.
        /// </summary>
        /// <value>
        /// The identifier for the <see cref="EmptyView"/> bindable property.
        /// </value>
        public static readonly BindableProperty EmptyViewProperty = BindableProperty.Create(
            nameof(EmptyView), typeof(object), typeof(SfAIAssistView), null, BindingMode.Default, null, OnEmptyViewChanged);

        /// <summary>
        /// Identifies the <see cref="EmptyViewTemplate"/> bindable property.
        /// </summary>
        /// <value>
        /// The identifier for the <see cref="EmptyViewTemplate"/> bindable property.
        /// </value>
        public static readonly BindableProperty EmptyViewTemplateProperty = BindableProperty.Create(
            nameof(EmptyViewTemplate), typeof(DataTemplate), typeof(SfAIAssistView));

        /// <summary>
        /// This shares OnAssistItemsChanged with AssistItems. The callback always refills from
        /// AssistItems, whichever property changed. This list is what the chat actually displays:
        /// the AssistItems entries plus at most one shimmer placeholder.
        /// </summary>
        internal static readonly BindableProperty AssistItemsCollectionProperty = BindableProperty.Create(nameof(AssistItemsCollection), typeof(IList<object>), typeof(SfAIAssistView), null, BindingMode.OneWay, null, OnAssistItemsChanged);

        internal readonly AssistViewChat AssistViewChat;

        /// <summary>
        /// A single placeholder instance is reused. Contains checks on it keep at most one in the
        /// display list.
        /// </summary>
        private readonly AssistShimmerItem shimmerItem;
        private AssistStyle assistStyle;
        /// <summary>
        /// These are built lazily when the header is first shown and stay null until then.
        /// </summary>
        private SfLabel headerlabel = null;
        private SfGrid headerGrid = null;
        private AssistViewChipGroup suggestionsGroup = null;
        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="SfAIAssistView"/> class.
        /// </summary>
        public SfAIAssistView()
        {
            LicenseHelper.ValidateLicense(this, false);
            // Localized resources are registered before anything asks for them. SetHeaderText
            // reads the default header text from them.
            LocalizationResourceAccessor.InitializeDefaultResource("Syncfusion.Maui.AIAssistView.Resources.SfAIAssistView", typeof(SfAIAssistView));
            // The style must exist before the chat is created. SetStyle and the background binding
            // below read it.
            AssistStyle = new AssistStyle(this) { Parent = this };
            // Assigning AssistItems runs OnAssistItemsChanged, but AssistViewChat is still null at
            // this point, so the callback returns without subscribing. The explicit subscription
            // below covers that. If CreateAssistChat is moved above this line, the callback would
            // subscribe as well, and the -=/+= pair there keeps it from doubling.
            AssistItems = new ObservableCollection<IAssistItem>();
            AssistItemsCollection = new ObservableCollection<object>();
            if (AssistItems is INotifyCollectionChanged assistItemsNotifier)
            {
                assistItemsNotifier.CollectionChanged += OnAssistItemsCollectionChanged;
            }

            // CreateAssistChat is virtual and is called from the constructor. An override runs
            // before any derived constructor body, so it must not rely on fields that a subclass
            // sets up.
            AssistViewChat = CreateAssistChat();
            AssistViewChat.SetMessages();
            AssistViewChat.SetStyle(AssistStyle);
            shimmerItem = new AssistShimmerItem();
            // The template factory wraps the same AssistViewChat instance each time it is applied.
            ControlTemplate = new ControlTemplate(() => new ContentView { Content = AssistViewChat });
            // The control's background follows AssistStyle, so style and theme changes reach it
            // through this binding.
            SetBinding(View.BackgroundProperty, BindingHelper.CreateBinding<AssistStyle, Brush>("AIAssistViewBackground", style => style.AIAssistViewBackground, null, BindingMode.Default, null, null, AssistStyle));
            AssistViewChat.InputView.SetStyle();
            ThemeElement.InitializeThemeResources(this, "SfAIAssistViewTheme");
        }

        #region Event

        /// <summary>
        /// Occurs when a request is made.
        /// </summary>
        /// <remarks>
        /// The following code illustrates how to initialize the <see cref="SfAIAssistView.Request"/> event in a <see cref="SfAIAssistView"/>.
        /// <code lang="XAML">
        ///     <![CDATA[
        /// <aiAssistView:SfAIAssistView x:Name="chatBot" 
        ///                              Request ="OnAssistViewRequested"/>
        ///		]]>
        ///	</code>
        ///	<code lang="C#">
        ///     <![CDATA[
        /// public MainPage()
        /// {
        ///     this.chatBot.Request += OnAssistViewRequested;
        /// }
        ///     ]]>
        /// </code>
        /// </remarks>
        public event EventHandler<RequestEventArgs>? Request;

        /// <summary>
        /// Occurs when an item is tapped.
        /// </summary>
        /// <remarks>
        /// The following code illustrates how to initialize the <see cref="SfAIAssistView.ItemTapped"/> event in a <see cref="SfAIAssistView"/>.
        /// <code lang="XAML">
        ///     <![CDATA[
        /// <aiAssistView:SfAIAssistView x:Name="chatBot" 
        ///                              ItemTapped ="OnAssistViewItemTapped"/>
        ///		]]>
        ///	</code>
        ///	<code lang="C#">
        ///     <![CDATA[
        /// public MainPage()
        /// {
        ///     this.chatBot.ItemTapped += OnAssistViewItemTapped;
        /// }
        ///     ]]>
        /// </code>
        /// </remarks>
        public event EventHandler<ItemTappedEventArgs>? ItemTapped;

        /// <summary>
        /// Occurs when an item is long pressed.
        /// </summary>
        /// <remarks>
        /// The following code illustrates how to initialize the <see cref="SfAIAssistView.ItemLongPressed"/> event in a <see cref="SfAIAssistView"/>.
        /// <code lang="XAML">
        ///     <![CDATA[
        /// <aiAssistView:SfAIAssistView x:Name="chatBot" 
        ///                              ItemLongPressed ="OnAssistViewItemLongPressed"/>
        ///		]]>
        ///	</code>
        ///	<code lang="C#">
        ///     <![CDATA[
        /// public MainPage()
        /// {
        ///     this.chatBot.ItemLongPressed += OnAssistViewItemLongPressed;
        /// }
        ///     ]]>
        /// </code>
        /// </remarks>
        public event EventHandler<ItemLongPressedEventArgs>? ItemLongPressed;

        /// <summary>
        /// Event triggered when a suggestion item is selected.
        /// </summary>
        public event EventHandler<SuggestionItemSelectedEventArgs>? SuggestionItemSelected;

        /// <summary>
        /// Occurs when a image is tapped.
        /// </summary>
        /// <remarks>
        /// The following code illustrates how to initialize the <see cref="SfAIAssistView.ImageTapped"/> event in a <see cref="SfAIAssistView"/>.
        /// <code lang="XAML">
        ///     <![CDATA[
        /// <aiAssistView:SfAIAssistView x:Name="chatBot" 
        ///                              ImageTapped ="OnAssistViewImageTapped"/>
        ///		]]>
        ///	</code>
        ///	<code lang="C#">
        ///     <![CDATA[
        /// public MainPage()
        /// {
        ///     this.chatBot.ImageTapped += OnAssistViewImageTapped;
        /// }
        ///     ]]>
        /// </code>
        /// </remarks>
        public event EventHandler<ImageTappedEventArgs>? ImageTapped;

        /// <summary>
        /// Occurs when a card is tapped.
        /// </summary>
        /// <remarks>
        /// The following code illustrates how to initialize the <see cref="SfAIAssistView.CardTapped"/> event in a <see cref="SfAIAssistView"/>.
        /// <code lang="XAML">
        ///     <![CDATA[
        /// <aiAssistView:SfAIAssistView x:Name="chatBot" 
        ///                              CardTapped ="OnAssistViewCardTapped"/>
        ///		]]>
        ///	</code>
        ///	<code lang="C#">
        ///     <![CDATA[
        /// public MainPage()
        /// {
        ///     this.chatBot.CardTapped += OnAssistViewCardTapped;
        /// }
        ///     ]]>
        /// </code>
        /// </remarks>
        public event EventHandler<CardTappedEventArgs>? CardTapped;

        /// <summary>
        /// Occurs when a stop responding button is clicked.
        /// </summary>
        /// <remarks>
        /// The following code explain how to an <see cref="SfAIAssistView"/> StopResponding event.
        /// <code lang="XAML">
        /// <![CDATA[
        /// <aiAssistView:SfAIAssistView x:Name="chatBot" 
        ///                              StopResponding ="OnAssistViewStopResponding"/>
        /// ]]>
        /// </code>
        /// <code lang="C#">
        /// <![CDATA[
        /// public MainPage()
        /// {
        ///     this.chatBot.StopResponding +=  OnAssistViewStopResponding;
        /// }
        /// ]]>
        /// </code>
        /// </remarks>
        /// <seealso cref="StopRespondingText"/>
        /// <seealso cref="StopRespondingCommand"/>
        /// <seealso cref="StopRespondingTemplate"/>
        public event EventHandler<EventArgs>? StopResponding;

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the <see cref="ICommand"/> to be executed, when a request made through <see cref="SfAIAssistView"/>.
        /// </summary>
        /// <remarks>
        /// The following code illustrates how to implement <see cref="RequestCommand"/> in an <see cref="SfAIAssistView"/>.
        /// <code lang="XAML">
        /// <![CDATA[
        /// <aiAssistView:SfAIAssistView x:Name="chatBot" 
        ///                             RequestCommand="{Binding AssistViewRequestCommand}"/>
        /// ]]> 
        /// </code>
        /// </remarks>
        public ICommand? RequestCommand
        {
            // RaiseRequestCommand prefers this command over the Request event. The parameter is
            // RequestEventArgs.
            get
            {
                return (ICommand?)GetValue(RequestCommandProperty);
            }
            set
            {
                SetValue(RequestCommandProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the ICommand Property to be executed when the user interacts with the <see cref="SfAIAssistView"/>.
        /// </summary>
        public ICommand? SuggestionItemSelectedCommand
        {
            // This takes precedence over SuggestionItemSelected. The parameter is
            // SuggestionItemSelectedEventArgs.
            get { return (ICommand?)GetValue(SuggestionItemSelectedCommandProperty); }
            set { SetValue(SuggestionItemSelectedCommandProperty, value); }
        }

        /// <summary>
        /// Gets or sets the <see cref="ICommand"/> to be executed, when user click the copy button, the item will pass to the command.
        /// </summary>
        /// <remarks>
        /// The following code illustrates how to implement <see cref="ItemCopyCommand"/> in an <see cref="SfAIAssistView"/>.
        /// <code lang="XAML">
        /// <![CDATA[
        /// <aiAssistView:SfAIAssistView x:Name="chatBot" 
        ///                             ItemCopyCommand="{Binding AssistViewCopyCommand}"/>
        /// ]]> 
        /// </code>
        /// </remarks>
        public ICommand? ItemCopyCommand
        {
            // The parameter is the IAssistItem itself.
            get
            {
                return (ICommand?)GetValue(ItemCopyCommandProperty);
            }
            set
            {
                SetValue(ItemCopyCommandProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the <see cref="ICommand"/> to be executed, when user click the retry button, the item will pass to the command.
        /// </summary>
        /// <remarks>
        /// The following code illustrates how to implement <see cref="ItemRetryCommand"/> in an <see cref="SfAIAssistView"/>.
        /// <code lang="XAML">
        /// <![CDATA[
        /// <aiAssistView:SfAIAssistView x:Name="chatBot" 
        ///                             ItemRetryCommand="{Binding AssistViewRetryCommand}"/>
        /// ]]> 
        /// </code>
        /// </remarks>
        public ICommand? ItemRetryCommand
        {
            // The parameter is the IAssistItem. The loader is shown before this runs.
            get
            {
                return (ICommand?)GetValue(ItemRetryCommandProperty);
            }
            set
            {
                SetValue(ItemRetryCommandProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the <see cref="ICommand"/> to be executed, when user click the like or dislike button, the item will pass to the command.
        /// </summary>
        /// <remarks>
        /// The following code illustrates how to implement <see cref="ItemRatingChangedCommand"/> in an <see cref="SfAIAssistView"/>.
        /// <code lang="XAML">
        /// <![CDATA[
        /// <aiAssistView:SfAIAssistView x:Name="chatBot" 
        ///                             ItemRatingChangedCommand="{Binding AssistViewRatingChangedCommand}"/>
        /// ]]> 
        /// </code>
        /// </remarks>
        public ICommand? ItemRatingChangedCommand
        {
            // The parameter is ItemRatingChangedEventArgs, not the item.
            get
            {
                return (ICommand?)GetValue(ItemRatingChangedCommandProperty);
            }
            set
            {
                SetValue(ItemRatingChangedCommandProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the <see cref="ICommand"/> to be executed, when user click the item, the item will pass to the command.
        /// </summary>
        /// <remarks>
        /// The following code illustrates how to implement <see cref="ItemTappedCommand"/> in an <see cref="SfAIAssistView"/>.
        /// <code lang="XAML">
        /// <![CDATA[
        /// <aiAssistView:SfAIAssistView x:Name="chatBot" 
        ///                             ItemTappedCommand="{Binding AssistViewItemTappedCommand}"/>
        /// ]]> 
        /// </code>
        /// </remarks>
        public ICommand? ItemTappedCommand
        {
            // This and ItemTapped both fire. The parameter is ItemTappedEventArgs.
            get
            {
                return (ICommand?)GetValue(ItemTappedCommandProperty);
            }
            set
            {
                SetValue(ItemTappedCommandProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the <see cref="ICommand"/> to be executed, when user long pressed the item, the item will pass to the command.
        /// </summary>
        /// <remarks>
        /// The following code illustrates how to implement <see cref="ItemLongPressedCommand"/> in an <see cref="SfAIAssistView"/>.
        /// <code lang="XAML">
        /// <![CDATA[
        /// <aiAssistView:SfAIAssistView x:Name="chatBot" 
        ///                             ItemLongPressedCommand="{Binding AssistViewItemLongPressedCommand}"/>
        /// ]]> 
        /// </code>
        /// </remarks>
        public ICommand? ItemLongPressedCommand
        {
            get
            {
                return (ICommand?)GetValue(ItemLongPressedCommandProperty);
            }
            set
            {
                SetValue(ItemLongPressedCommandProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the <see cref="ICommand"/> to be executed, when user tap the image, the item will pass to the command.
        /// </summary>
        public ICommand? ImageTappedCommand
        {
            get
            {
                return (ICommand?)GetValue(ImageTappedCommandProperty);
            }
            set
            {
                SetValue(ImageTappedCommandProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the <see cref="ICommand"/> to be executed, when user tap the card, the item will pass to the command.
        /// </summary>
        public ICommand? CardTappedCommand
        {
            // This takes precedence over CardTapped, and only one of them runs.
            get
            {
                return (ICommand?)GetValue(CardTappedCommandProperty);
            }
            set
            {
                SetValue(CardTappedCommandProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the ICommand Property to be executed when the user interacts with the <see cref="SfAIAssistView"/>.
        /// </summary>
        public ICommand? StopRespondingCommand
        {
            // This is executed with a null parameter, alongside the StopResponding event.
            get { return (ICommand?)GetValue(StopRespondingCommandProperty); }
            set { SetValue(StopRespondingCommandProperty, value); }
        }

        /// <summary>
        /// Gets or sets the source that is used to render the items in <see cref="SfAIAssistView"/>.
        /// </summary>
        /// <remarks>
        /// The following code illustrates how to set value to the <see cref="AssistItems"/> bindable property.
        /// <code lang="XAML">
        /// <![CDATA[
        /// <aiAssistView:SfAIAssistView x:Name="chatBot">
        ///      <aiAssistView:SfAIAssistView.AssistItems>
        ///              <aiAssistView:AssistItem IsRequested="true" Text="Hello Nice to meet you."/>
        ///              <aiAssistView:AssistItem IsRequested="false" Text="Hello! Nice to meet you as well."/>
        ///      </aiAssistView:SfAIAssistView.AssistItems>
        /// </aiAssistView:SfAIAssistView>
        /// ]]> 
        /// </code>
        /// <code lang="C#">
        /// <![CDATA[
        /// ObservableCollection<IAssistItem> items = new ObservableCollection<IAssistItem>();
        /// items.Add(new AssistItem { Text = "Hello Nice to meet you.", IsRequested = true });
        /// items.Add(new AssistItem { Text = "Hello! Nice to meet you as well.", IsRequested = false });
        /// 
        /// SfAIAssistView chatBot = new SfAIAssistView();
        /// chatBot.AssistItems = items;
        /// ]]>
        /// </code>
        /// </remarks>
        public IList<IAssistItem> AssistItems
        {
            get
            {
                // The constructor assigns an empty ObservableCollection. Code here assumes a
                // non-null list.
                return (IList<IAssistItem>)this.GetValue(AssistItemsProperty);
            }
            set
            {
                this.SetValue(AssistItemsProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets an ItemsSource to the data items.
        /// </summary>
        /// <remarks>
        /// The following code explains how to set a value to the <see cref="ItemsSource"/> bindable property
        /// <code lang="XAML">
        /// <![CDATA[ 
        /// <aiAssistView:SfAIAssistView.ItemsSource>
        ///           <generic:ObservableCollection x:TypeArguments="local:ChatItem">
        ///                <local:ChatItem IsRequested="true" Text ="Hello Nice to meet you."/>
        ///                <local:ChatItem IsRequested="false" Text ="Hello! Nice to meet you as well."/>
        ///            </generic:ObservableCollection>
        /// </aiAssistView:SfAIAssistView.ItemsSource>
        /// ]]>
        /// </code>
        /// <code lang="C#">
        /// <![CDATA[
        /// SfAIAssistView chatBot = new SfAIAssistView();
        /// chatBot.ItemsSource = new ObservableCollection<ChatItem>() 
        /// {
        ///   new ChatItem { Text = "Hello Nice to meet you.", IsRequested = true },
        ///   new ChatItem { Text = "Hello! Nice to meet you as well.", IsRequested = false },
        /// }
        /// ]]>
        /// </code>
        /// </remarks>
        public IEnumerable ItemsSource
        {
            // Nothing from this source is shown until ItemsSourceConverter is set. New requests
            // are written back only when it is an IList.
            get { return (IEnumerable)GetValue(ItemsSourceProperty); }
            set { SetValue(ItemsSourceProperty, value); }
        }

        /// <summary>
        /// Gets or sets the converter used to convert the <see cref="ItemsSource"/> to user defined data to <see cref="IAssistItem"/>.
        /// </summary>
        /// <remarks>
        /// <para>The following code explains how to converter user defined data to <see cref="AssistItems"/> collection using <see cref="ItemsSourceConverter"/>.</para>
        /// 
        /// <code lang="XAML">
        /// <![CDATA[ 
        ///<aiAssistView:SfAIAssistView.ItemsSource>
        ///          <generic:ObservableCollection x:TypeArguments="local:ChatItem">
        ///               <local:ChatItem IsRequested="true" Text ="Hello Nice to meet you."/>
        ///               <local:ChatItem IsRequested="false" Text ="Hello! Nice to meet you as well."/>
        ///           </generic:ObservableCollection>
        ///</aiAssistView:SfAIAssistView.ItemsSource>
        ///
        ///<aiAssistView:SfAIAssistView.ItemsSourceConverter>
        ///      <local:AssistItemConverter/>
        ///</aiAssistView:SfAIAssistView.ItemsSourceConverter>
        /// ]]> 
        /// </code>
        /// <code lang="C#">
        /// <![CDATA[
        /// public class AssistItemConverter : IAssistItemConverter
        /// {
        ///         public IAssistItem? ConvertToAssistItem(object data, SfAIAssistView assistView)
        ///         {
        ///             if (data is ChatItem message)
        ///             {
        ///                 AssistItem chat = new AssistItem();
        ///                 chat.Text = message.Text;
        ///                 chat.IsRequested = message.IsRequested;
        ///                 return chat;
        ///             }
        ///             return null;
        ///         }
        ///
        ///         public object? ConvertToData(IAssistItem assistItem, SfAIAssistView assistView)
        ///         {
        ///             if (assistItem is AssistItem message)
        ///             {
        ///                 ChatItem chat = new ChatItem();
        ///                 chat.Text = message.Text;
        ///                 chat.IsRequested = message.IsRequested;
        ///                 return chat;
        ///             }
        ///             return null;
        ///         }
        /// }
        /// 
        /// SfAIAssistView chatBot = new SfAIAssistView();
        /// chatBot.ItemsSource = new ObservableCollection<ChatItem>() 
        /// {
        ///   new ChatItem { Text = "Hello Nice to meet you.", IsRequested = true },
        ///   new ChatItem { Text = "Hello! Nice to meet you as well.", IsRequested = false },
        /// }
        /// chatBot.ItemsSourceConverter = new AssistItemConverter();
        /// ]]>
        /// </code>
        /// </remarks>
        public IAssistItemConverter ItemsSourceConverter
        {
            // Both directions are used: ConvertToAssistItem for display, and ConvertToData when a
            // request is added.
            get { return (IAssistItemConverter)GetValue(ItemsSourceConverterProperty); }
            set { SetValue(ItemsSourceConverterProperty, value); }
        }

        /// <summary>
        /// Gets or sets the custom template that can be applied to the request item.
        /// </summary>
        public DataTemplate RequestItemTemplate
        {
            get
            {
                return (DataTemplate)this.GetValue(RequestItemTemplateProperty);
            }
            set
            {
                this.SetValue(RequestItemTemplateProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the custom template that can be applied to the response item.
        /// </summary>
        public DataTemplate ResponseItemTemplate
        {
            get
            {
                return (DataTemplate)this.GetValue(ResponseItemTemplateProperty);
            }
            set
            {
                this.SetValue(ResponseItemTemplateProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the content of the <see cref="SfAIAssistView" /> header item.
        /// </summary>
        public DataTemplate HeaderTemplate
        {
            get
            {
                return (DataTemplate)this.GetValue(HeaderTemplateProperty);
            }

            set
            {
                this.SetValue(HeaderTemplateProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the header content visibility.
        /// </summary>
        /// <remarks>
        /// The following code explains how to show header content to an <see cref="SfAIAssistView"/>.
        /// <code lang="XAML">
        /// <![CDATA[
        /// <aiAssistView:SfAIAssistView x:Name="chatBot" 
        ///                              ShowHeader="True">
        /// </aiAssistView:SfAIAssistView>
        /// ]]> 
        /// </code>
        /// </remarks>
        public bool ShowHeader
        {
            // The default is false. Suggestions are only shown inside the header.
            get { return (bool)GetValue(ShowHeaderProperty); }
            set { SetValue(ShowHeaderProperty, value); }
        }

        /// <summary>
        /// Gets or sets the header text shown in the header content of the <see cref="SfAIAssistView"/>.
        /// </summary>
        /// <remarks>
        /// The following code explains how to show header content to an <see cref="SfAIAssistView"/>.
        /// <code lang="XAML">
        /// <![CDATA[
        /// <aiAssistView:SfAIAssistView x:Name="chatBot" 
        ///                              HeaderText="Hello there!">
        /// </aiAssistView:SfAIAssistView>
        /// ]]> 
        /// </code>
        /// </remarks>
        public string HeaderText
        {
            get { return (string)GetValue(HeaderTextProperty); }
            set { SetValue(HeaderTextProperty, value); }
        }

        /// <summary>
        /// Gets or sets the textview template that can be applied to the request item.
        /// </summary>
        /// <remarks>
        /// The following code explains how to set value to the <see cref="EditorViewTemplate"/> bindable property.
        /// <code lang="XAML">
        /// <![CDATA[ 
        /// <aiAssistView:SfAIAssistView.EditorViewTemplate>
        ///                 <DataTemplate>
        ///                      <Editor Text="Send a message..." TextColor="Black" BackgroundColor="Red" HeightRequest="48" WidthRequest="48" CornerRadius="24"/> 
        ///                 </DataTemplate>
        /// </aiAssistView:SfAIAssistView.EditorViewTemplate>
        /// ]]> 
        /// </code>
        /// </remarks>
        /// <seealso cref="RequestButtonTemplate"/>
        public DataTemplate EditorViewTemplate
        {
            get
            {
                return (DataTemplate)this.GetValue(EditorViewTemplateProperty);
            }

            set
            {
                this.SetValue(EditorViewTemplateProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the input text of the <see cref="SfAIAssistView" /> editor.
        /// </summary>
        /// <remarks>
        /// The following code explains how to set input text to an <see cref="SfAIAssistView"/>.
        /// <code lang="XAML">
        /// <![CDATA[
        /// <aiAssistView:SfAIAssistView x:Name="chatBot" 
        ///                              InputText="Hi">
        /// </aiAssistView:SfAIAssistView>
        /// ]]> 
        /// </code>
        /// </remarks>
        public string InputText
        {
            // Setting this pushes the text into the editor once the editor exists.
            get { return (string)GetValue(InputTextProperty); }
            set { SetValue(InputTextProperty, value); }
        }

        /// <summary>
        /// Gets or sets the profile property to display the profile.
        /// </summary>
        public Profile CurrentUser
        {
            get { return (Profile)GetValue(CurrentUserProperty); }
            set { SetValue(CurrentUserProperty, value); }
        }

        /// <summary>
        /// Gets or sets a value indicating whether to enable stop responding
        /// </summary>
        /// <remarks>
        /// The following code explains how to enable stop responding to an <see cref="SfAIAssistView"/>.
        /// <code lang="XAML">
        /// <![CDATA[
        /// <aiAssistView:SfAIAssistView x:Name="chatBot" 
        ///                              EnableStopResponding="False">
        /// </aiAssistView:SfAIAssistView>
        /// ]]> 
        /// </code>
        /// </remarks>
        /// <seealso cref="StopRespondingText"/>
        /// <seealso cref="StopRespondingCommand"/>
        /// <seealso cref="StopRespondingTemplate"/>
        /// <seealso cref="ShowResponseLoader"/>
        public bool EnableStopResponding
        {
            // In this class it is only read when StopRespondingTemplate changes.
            get { return (bool)GetValue(EnableStopRespondingProperty); }
            set { SetValue(EnableStopRespondingProperty, value); }
        }

        /// <summary>
        /// Gets or sets a value indicating whether to show response loader
        /// </summary>
        /// <remarks>
        /// The following code explains how to show response loader to an <see cref="SfAIAssistView"/>.
        /// <code lang="XAML">
        /// <![CDATA[
        /// <aiAssistView:SfAIAssistView x:Name="chatBot" 
        ///                              ShowResponseLoader="False">
        /// </aiAssistView:SfAIAssistView>
        /// ]]> 
        /// </code>
        /// </remarks>
        /// <seealso cref="StopRespondingText"/>
        /// <seealso cref="StopRespondingCommand"/>
        /// <seealso cref="StopRespondingTemplate"/>
        public bool ShowResponseLoader
        {
            get { return (bool)GetValue(ShowResponseLoaderProperty); }
            set { SetValue(ShowResponseLoaderProperty, value); }
        }

        /// <summary>
        /// Gets or sets a collection of suggestions .
        /// </summary>
        public IList<ISuggestion> Suggestions
        {
            // This is shown only as header chips, so ShowHeader must be true.
            get { return (IList<ISuggestion>)GetValue(SuggestionsProperty); }
            set { SetValue(SuggestionsProperty, value); }
        }

        /// <summary>
        /// Gets or sets the template for customizing the appearance of suggestion items in the Assist View.
        /// </summary>
        public DataTemplate SuggestionTemplate
        {
            get { return (DataTemplate)GetValue(SuggestionTemplateProperty); }
            set { SetValue(SuggestionTemplateProperty, value); }
        }

        /// <summary>
        /// Gets or sets the template for customizing the appearance of suggestion items that appear to the left of the response text.
        /// </summary>
        public DataTemplate ResponseSuggestionTemplate
        {
            get { return (DataTemplate)GetValue(ResponseSuggestionTemplateProperty); }
            set { SetValue(ResponseSuggestionTemplateProperty, value); }
        }

        /// <summary>
        /// Gets or sets a value indicating whether enable the text selection.
        /// </summary>
        public bool AllowTextSelection
        {
            get { return (bool)GetValue(AllowTextSelectionProperty); }
            set { SetValue(AllowTextSelectionProperty, value); }
        }

        /// <summary>
        /// Gets or sets the custom template for request button.
        /// </summary>
        /// <remarks>
        /// The following code explains how to set value to the <see cref="RequestButtonTemplate"/> bindable property.
        /// <code lang="XAML">
        /// <![CDATA[ 
        /// <aiAssistView:SfAIAssistView.RequestButtonTemplate>
        ///                 <DataTemplate>
        ///                      <Button Text="Click" BackgroundColor="Red" HeightRequest="48" WidthRequest="48" CornerRadius="24"/> 
        ///                 </DataTemplate>
        /// </aiAssistView:SfAIAssistView.RequestButtonTemplate>
        /// ]]> 
        /// </code>
        /// </remarks>
        /// <seealso cref="EditorViewTemplate"/>
        public DataTemplate RequestButtonTemplate
        {
            get { return (DataTemplate)GetValue(RequestButtonTemplateProperty); }
            set { SetValue(RequestButtonTemplateProperty, value); }
        }

        /// <summary>
        /// Gets or sets the stop reponding text for the <see cref="SfAIAssistView" /> stop reponding content.
        /// </summary>
        /// <remarks>
        /// The following code explains how to show stop responding view to an <see cref="SfAIAssistView"/>.
        /// <code lang="XAML">
        /// <![CDATA[
        /// <aiAssistView:SfAIAssistView x:Name="chatBot" 
        ///                              StopRespondingText="Stop Generating">
        /// </aiAssistView:SfAIAssistView>
        /// ]]> 
        /// </code>
        /// </remarks>
        /// <seealso cref="StopRespondingCommand"/>
        /// <seealso cref="StopRespondingTemplate"/>
        /// <seealso cref="StopResponding"/>
        public string StopRespondingText
        {
            get
            {
                return (string)GetValue(StopRespondingTextProperty);
            }

            set
            {
                SetValue(StopRespondingTextProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the custom template that can be applied to the <see cref="StopRespondingTemplate" /> of an item in the <see cref="SfAIAssistView" />.
        /// </summary>
        /// <remarks>
        /// The following code explains how to show stop responding view to an <see cref="SfAIAssistView"/>.
        /// <code lang="XAML">
        /// <![CDATA[ 
        /// <aiAssistView:SfAIAssistView.StopRespondingTemplate>
        ///     <DataTemplate>
        ///         <Label Text="Stop responding" />
        ///     </DataTemplate>
        /// </aiAssistView:SfAIAssistView.StopRespondingTemplate>
        /// ]]> 
        /// </code>
        /// </remarks>
        /// <seealso cref="StopRespondingText"/>
        /// <seealso cref="StopRespondingCommand"/>
        /// <seealso cref="StopResponding"/>
        public DataTemplate StopRespondingTemplate
        {
            get
            {
                return (DataTemplate)GetValue(StopRespondingTemplateProperty);
            }

            set
            {
                SetValue(StopRespondingTemplateProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the view that appears on top of an AI assist view when bound collection has source but view model have not added assist item so can customize empty view.
        /// </summary>
        public object EmptyView
        {
            get
            {
                // Only a View value receives the control's BindingContext.
                return GetValue(EmptyViewProperty);
            }

            set
            {
                SetValue(EmptyViewProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the data template of the view that appears on top of an AI assist view when source has items but view model have not added assist item.
        /// </summary>
        public DataTemplate EmptyViewTemplate
        {
            get
            {
                return (DataTemplate)GetValue(EmptyViewTemplateProperty);
            }

            set
            {
                SetValue(EmptyViewTemplateProperty, value);
            }
        }

        #endregion

        #region Internal Properties

        /// <summary>
        /// This is internal property only.
        /// </summary>
        internal IList<object> AssistItemsCollection
        {
            get
            {
                // This is the displayed list: AssistItems plus at most one shimmer placeholder.
                return (IList<object>)this.GetValue(AssistItemsCollectionProperty);
            }
            set
            {
                this.SetValue(AssistItemsCollectionProperty, value);
            }
        }

        internal AssistStyle AssistStyle
        {
            // This is a plain field. Bindings created earlier captured the instance they were
            // given, so replacing the style does not rebind them.
            get
            {
                return this.assistStyle;
            }

            set
            {
                this.assistStyle = value;
            }
        }

        #endregion

        #region Interface Implementation

        ResourceDictionary IParentThemeElement.GetThemeDictionary()
        {
            return null;
        }

        void IThemeElement.OnControlThemeChanged(string oldTheme, string newTheme)
        {
        }

        void IThemeElement.OnCommonThemeChanged(string oldTheme, string newTheme)
        {
        }

        #endregion

        #region Internal Method

        internal void RaiseCopyCommand(IAssistItem item)
        {
            // The item itself is the command parameter. There is no event counterpart.
            if (ItemCopyCommand != null && ItemCopyCommand.CanExecute(item))
            {
                ItemCopyCommand.Execute(item);
            }
        }

        internal void RaiseRetryCommand(IAssistItem item)
        {
            if (ItemRetryCommand != null && ItemRetryCommand.CanExecute(item))
            {
                // The shimmer is placed before Execute. If the command adds a response
                // synchronously, AddItem can then remove it again. Adding it afterwards would
                // leave a placeholder with no pending reply. Nothing happens at all when no
                // command is bound or CanExecute is false.
                this.AddShimmerItem();
                ItemRetryCommand.Execute(item);
            }
        }

        internal void RaiseRatingChangedCommand(IAssistItem item, bool isLiked)
        {
            ItemRatingChangedEventArgs arg = new ItemRatingChangedEventArgs(item, isLiked);
            if (ItemRatingChangedCommand != null && ItemRatingChangedCommand.CanExecute(arg))
            {
                ItemRatingChangedCommand.Execute(arg);
            }
            
            // The command runs before the item is updated. A handler reading item.IsLiked still
            // sees the old value and should use the args instead. The rating is stored even when
            // no command is bound. The comparison avoids a redundant assignment when the value is
            // unchanged.
            if (item.IsLiked != isLiked)
            {
                item.IsLiked = isLiked;
            }
        }

        internal void RaiseRequestCommand(string text)
        {
            // A null or empty text is dropped silently. RaiseCardTapped relies on this when
            // neither a button nor a card supplies text.
            if (this.AssistViewChat == null || string.IsNullOrEmpty(text))
            {
                return;
            }
            AssistItem item = new AssistItem();
            item.IsRequested = true;
            item.Text = text;
            item.Profile = CurrentUser;
            // InputText is set to the request text before the handlers run, so bound InputText and
            // the editor show the request while it is processed. AddRequestItemAndClearEditor
            // clears the editor afterwards only on the unhandled path.
            InputText = item.Text;

            // The command wins over the event. The Request event is raised only when no command is
            // bound or its CanExecute returns false, so both never fire for one request. If the
            // handler sets Handled, it takes over adding the item, and the editor is not cleared
            // either.
            if (this.RequestCommand != null || this.Request != null)
            {
                var args = new RequestEventArgs(item);

                if (RequestCommand != null && this.RequestCommand.CanExecute(args))
                {
                    RequestCommand.Execute(args);
                    if (!args.Handled)
                    {
                        AddRequestItemAndClearEditor(item);
                    }
                }
                else if (this.Request != null)
                {
                    Request!.Invoke(this, args);

                    if (!args.Handled)
                    {
                        AddRequestItemAndClearEditor(item);
                    }
                }
            }
            else
            {
                AddRequestItemAndClearEditor(item);
            }
        }

        internal void RaiseSuggestionItemSelected(object data, IAssistItem? assistItem)
        {
            // Only AssistSuggestion data is acted on. Chips bound to other ISuggestion types are
            // ignored here. assistItem may be null.
            if (data is not AssistSuggestion suggestion || this.AssistViewChat == null)
            {
                return;
            }
            if (this.SuggestionItemSelectedCommand != null || this.SuggestionItemSelected != null)
            {
                var args = new SuggestionItemSelectedEventArgs(data, assistItem, false);

                if (this.SuggestionItemSelectedCommand != null && this.SuggestionItemSelectedCommand.CanExecute(args))
                {
                    this.SuggestionItemSelectedCommand.Execute(args);
                }
                else if (this.SuggestionItemSelected != null)
                {
                    SuggestionItemSelected.Invoke(this, args);
                }

                // CancelRequest set by the handler puts the suggestion text into the editor for
                // the user to edit instead of sending it. Otherwise the text goes through
                // RaiseRequestCommand, so the Request command or event fires as well.
                if (args.CancelRequest)
                {
                    this.AssistViewChat.UpdateEditorText(suggestion.Text);
                }
                else
                {
                    this.RaiseRequestCommand(suggestion.Text);
                }
            }
            else
            {
                this.RaiseRequestCommand(suggestion.Text);
            }
        }

        internal void RaiseItemTapped(object item, Point point)
        {
            if (ItemTapped != null || ItemTappedCommand != null)
            {
                var args = new ItemTappedEventArgs((IAssistItem)item, point);

                // Unlike requests, both the command and the event fire here when both are present,
                // the command first. The item must be an IAssistItem, otherwise the cast throws.
                if (ItemTappedCommand != null && ItemTappedCommand.CanExecute(args))
                {
                    ItemTappedCommand.Execute(args);
                }

                if (ItemTapped != null)
                {
                    ItemTapped.Invoke(this, args);
                }

                args = null;
            }
        }

        internal void RaiseItemLongPressed(object item, Point point)
        {
            if (ItemLongPressed != null || ItemLongPressedCommand != null)
            {
                var args = new ItemLongPressedEventArgs((IAssistItem)item, point);
                // Both the command and the event fire when both are present, in that order. The
                // args are only allocated when someone listens.
                if (ItemLongPressedCommand != null && ItemLongPressedCommand.CanExecute(args))
                {
                    ItemLongPressedCommand.Execute(args);
                }

                if (ItemLongPressed != null)
                {
                    ItemLongPressed.Invoke(this, args);
                }

                args = null;
            }
        }

        internal void RaiseImageTapped(AssistImageItem imageItem)
        {
            if (ImageTapped != null || ImageTappedCommand != null)
            {
                var args = new ImageTappedEventArgs(imageItem);

                // Both the command and the event fire when both are present, command first.
                if (ImageTappedCommand != null && ImageTappedCommand.CanExecute(args))
                {
                    ImageTappedCommand.Execute(args);
                }

                if (ImageTapped != null)
                {
                    ImageTapped.Invoke(this, args);
                }

                args = null;
            }
        }

        internal void RaiseCardTapped(AssistCardItem cardItem, Card? card, CardButton? button)
        {
            var args = new CardTappedEventArgs(card, button, cardItem);

            // The command takes precedence over the CardTapped event. Only one of them runs, and
            // either can stop the default request by setting Handled.
            if (CardTappedCommand != null && CardTappedCommand.CanExecute(args))
            {
                CardTappedCommand.Execute(args);
            }
            else if (CardTapped != null)
            {
                CardTapped.Invoke(this, args);
            }

            if (args.Handled)
            {
                return;
            }

            // A button's Value is preferred over the card's Title. With neither, the text stays
            // empty and RaiseRequestCommand ignores it, so no request is made.
            string text = string.Empty;
            if (button != null)
            {
                text = button.Value;
            }else if(card != null)
            {
                text = card.Title;
            }

            this.RaiseRequestCommand(text);
        }

        internal void RaiseStopResponding()
        {
            if (StopResponding != null || StopRespondingCommand != null)
            {
                // The command gets a null parameter. Both the command and the event fire. Nothing
                // here removes the shimmer. That happens when a response item arrives or the list
                // is reset.
                if (this.StopRespondingCommand != null && this.StopRespondingCommand.CanExecute(null))
                {
                    this.StopRespondingCommand.Execute(null);
                }

                if (StopResponding != null)
                {
                    this.StopResponding.Invoke(this, new EventArgs());
                }
            }
        }

        #endregion

        #region Internal Methods  
        internal void RemoveShimmerItem()
        {
            // The stop-responding view is hidden only when a placeholder was actually present.
            if (AssistItemsCollection.Contains(shimmerItem))
            {
                AssistItemsCollection.Remove(shimmerItem);
                AssistViewChat.ChangeStopRespondingViewVisibility(false);
            }
        }

        internal void OnActionViewTapped(string type, IAssistItem item)
        {
            // Unknown action types are ignored. "cancel" only clears the editor text and does not
            // touch the shimmer.
            switch (type)
            {
                case "copy":
                    this.RaiseCopyCommand(item);
                    break;
                case "retry":
                    this.RaiseRetryCommand(item);
                    break;
                case "like":
                    this.RaiseRatingChangedCommand(item, true);
                    break;
                case "dislike":
                    this.RaiseRatingChangedCommand(item, false);
                    break;
                case "cancel":
                    AssistViewChat.InputView.ClearChatEditorText();
                    break;
            }
        }

        internal void OnDataSourceDisplayItemsCollectionChanged(object? sender, NotifyCollectionChangedEventArgs e)
        {
            // Source changes are mirrored into AssistItems through the converter. Removal matches
            // on AssistItem.Data, and a reset clears only when the source list is empty.
            e.ApplyCollectionChanges((item, index, canAdd) => { this.AddAssistItem(item, index); }, (item, index) => { this.RemoveAssistItem(item); }, () => { this.ClearAssistItems(); });
        }
        #endregion

        #region Protected Method
        /// <summary>
        /// Creates a new instance of the <see cref="AssistViewChat"/> class and returns it.
        /// </summary>
        protected virtual AssistViewChat CreateAssistChat()
        {
            return new CustomAssistViewChat(this);
        }
        #endregion

        #region Private Method

        #region PropertyChanged methods

        /// <summary>
        /// Called when StopRespondingTemplate changed.
        /// </summary>
        private static void OnStopRespondingTemplateChanged(BindableObject bindable, object? oldValue, object? newValue)
        {
            SfAIAssistView? sfAssistView = bindable as SfAIAssistView;
            // Template changes made while EnableStopResponding is false are not applied here. A
            // null or non-view template passes null to the chat.
            if (sfAssistView != null && sfAssistView.EnableStopResponding)
            {
                View? stopRespondingView = null;
                if (newValue is DataTemplate template)
                {
                    var content = template.CreateContent();
                    // A ViewCell is unwrapped to its View, so templates written for list cells
                    // also work.
                    if (content is ViewCell viewCell)
                    {
                        stopRespondingView = viewCell.View;
                    }
                    else if (content is View view)
                    {
                        stopRespondingView = view;
                    }

                    if (stopRespondingView != null)
                    {
                        // The custom view follows the control's BindingContext, so it can bind to
                        // the page's view model.
                        stopRespondingView.SetBinding(View.BindingContextProperty, BindingHelper.CreateBinding<SfAIAssistView, object>("BindingContext", (view) => view.BindingContext, null, BindingMode.Default, null, null, sfAssistView));
                    }
                }
                sfAssistView.AssistViewChat.UpdateStopRespondingView(stopRespondingView);
            }
        }

        /// <summary>
        /// Called when the EmptyView changes.
        /// </summary>
        private static void OnEmptyViewChanged(BindableObject bindable, object? oldValue, object? newValue)
        {
            View? emptyViewChild;
            var sfAssistView = bindable as SfAIAssistView;
            // Only a View gets the BindingContext binding. Other values are left for the chat to
            // present.
            if (sfAssistView != null && sfAssistView.AssistViewChat != null && newValue != null && (emptyViewChild = newValue as View) != null)
            {
                emptyViewChild.SetBinding(View.BindingContextProperty, BindingHelper.CreateBinding<SfAIAssistView, object>("BindingContext", (assistView) => assistView.BindingContext, null, BindingMode.Default, null, null, sfAssistView));
            }
        }

        /// <summary>
        /// Called when HeaderTemplate changed.
        /// </summary>
        /// <param name="bindable">The bindable.</param>
        /// <param name="oldValue">The old value.</param>
        /// <param name="newValue">The new value.</param>
        private static void OnHeaderTemplateChanged(BindableObject bindable, object? oldValue, object? newValue)
        {
            var sfAssistView = bindable as SfAIAssistView;
            if (sfAssistView != null && sfAssistView.AssistViewChat != null)
            {
                // The header is only rebuilt while it is shown. Otherwise the new template is
                // picked up when ShowHeader turns true, since InitializeHeaderGrid reads
                // HeaderTemplate each time.
                if (sfAssistView.ShowHeader)
                {
                    var template = new DataTemplate(sfAssistView.InitializeHeaderGrid);
                    sfAssistView.AssistViewChat.UpdateHeaderTemplate(template);
                }
            }
        }

        /// <summary>
        /// Called when input text changed.
        /// </summary>
        /// <param name="bindable">The bindable.</param>
        /// <param name="oldValue">The old value.</param>
        /// <param name="newValue">The new value.</param>
        private static void OnInputTextChanged(BindableObject bindable, object? oldValue, object? newValue)
        {
            var sfAssistView = bindable as SfAIAssistView;
            // Values set before the editor exists are not pushed here.
            if (sfAssistView != null && sfAssistView.AssistViewChat != null && sfAssistView.AssistViewChat.Editor != null)
            {
                sfAssistView.AssistViewChat.UpdateEditorText((string)newValue!);
            }
        }

        /// <summary>
        /// Called when ShowHeader changed.
        /// </summary>
        /// <param name="bindable">The bindable.</param>
        /// <param name="oldValue">The old value.</param>
        /// <param name="newValue">The new value.</param>
        private static void OnShowHeaderChanged(BindableObject bindable, object? oldValue, object? newValue)
        {
            var sfAssistView = bindable as SfAIAssistView;
            if (sfAssistView != null && sfAssistView.AssistViewChat != null)
            {
                if ((bool)newValue!)
                {
                    // An existing header template is kept, so turning ShowHeader on twice does not
                    // rebuild the header.
                    if (!sfAssistView.AssistViewChat.HasHeaderTemplate())
                    {
                        var template = new DataTemplate(sfAssistView.InitializeHeaderGrid);
                        sfAssistView.AssistViewChat.UpdateHeaderTemplate(template);
                    }
                }
                else
                {
                    sfAssistView.AssistViewChat.UpdateHeaderTemplate(null);
                }
            }
        }

        /// <summary>
        /// Called when Header Text changed.
        /// </summary>
        private static void OnHeaderTextChanged(BindableObject bindable, object? oldValue, object? newValue)
        {
            var sfAssistView = bindable as SfAIAssistView;
            if (sfAssistView != null)
            {
                // Only the default header label is updated. With a custom HeaderTemplate,
                // headerlabel is not used.
                sfAssistView.SetHeaderText();
            }
        }

        /// <summary>
        /// Called when StopRespondingText changed.
        /// </summary>
        private static void OnStopResponsingTextChanged(BindableObject bindable, object? oldValue, object? newValue)
        {
            var sfAssistView = bindable as SfAIAssistView;
            if (sfAssistView != null)
            {
                if (sfAssistView.AssistViewChat != null)
                {
                    sfAssistView.AssistViewChat.UpdateStopRespondingText((string)newValue!);
                }
            }
        }

        /// <summary>
        /// Called when EditorViewTemplate changed.
        /// </summary>
        private static void OnEditorViewTemplateChanged(BindableObject bindable, object? oldValue, object? newValue)
        {
            var sfAssistView = bindable as SfAIAssistView;
            if (sfAssistView != null)
            {
                sfAssistView.AssistViewChat.UpdateInputViewChildViews();
            }
        }

        /// <summary>
        /// Called when RequestButtonTemplate changed.
        /// </summary>
        private static void OnRequestButtonTemplateChanged(BindableObject bindable, object? oldValue, object? newValue)
        {
            var sfAssistView = bindable as SfAIAssistView;
            if (sfAssistView != null)
            {
                sfAssistView.AssistViewChat.UpdateRequestButtonTemplate();
            }
        }

        /// <summary>
        /// Called when the whole assist items are changed
        /// </summary>
        private static void OnAssistItemsChanged(BindableObject bindable, object? oldValue, object? newValue)
        {
            SfAIAssistView? sfAssistView = bindable as SfAIAssistView;
            if (sfAssistView == null || sfAssistView.AssistViewChat == null)
            {
                return;
            }

            // Unsubscribe event if previous 
            if (oldValue != null)
            {
                // Only a notifying old collection is unhooked and its displayed copy cleared. A
                // non-notifying old list is cleared below only when a new value is set.
                var oldMessage = oldValue as INotifyCollectionChanged;
                if (oldMessage != null)
                {
                    oldMessage.CollectionChanged -= sfAssistView.OnAssistItemsCollectionChanged;
                    sfAssistView.AssistItemsCollection.Clear();
                }
            }

            // Subscribe event if changed 
            if (newValue != null)
            {
                var message = newValue as INotifyCollectionChanged;
                if (message != null)
                {
                    // Removing first makes the subscription idempotent, so reassigning the same
                    // collection does not add a second handler.
                    message.CollectionChanged -= sfAssistView.OnAssistItemsCollectionChanged;
                    message.CollectionChanged += sfAssistView.OnAssistItemsCollectionChanged;
                }

                sfAssistView.AssistItemsCollection.Clear();
                // This copies the current items without running AddItem, so assigning a whole
                // collection never shows the loader, even if its last item is a request.
                foreach (var chatItem in sfAssistView.AssistItems)
                {
                    sfAssistView.AssistItemsCollection.Add(chatItem);
                }
            }
        }

        /// <summary>
        /// Called when the ItemSource property has been changed
        /// </summary>
        private static void OnItemsSourceChanged(BindableObject bindable, object? oldValue, object? newValue)
        {
            if (bindable is SfAIAssistView sfAssistView)
            {
                var list = sfAssistView.AssistItems;
                var dataSource = sfAssistView.AssistViewChat.DataSource;

                // A null source clears both the data source and AssistItems. A non-null source is
                // only applied while a converter is set. Without one, nothing is converted until
                // ItemsSourceConverter is assigned, which rebuilds from ItemsSource.
                if (newValue == null)
                {
                    dataSource.Source = null;
                    list.Clear();
                }
                else if (sfAssistView.ItemsSourceConverter != null)
                {
                    var enumerable = newValue as IEnumerable;
                    dataSource.Source = enumerable;
                    sfAssistView.ResetAssistItemsCollection(enumerable);
                }
            }
        }

        /// <summary>
        /// Called when the ItemSourceConverter property has been changed
        /// </summary>
        private static void OnItemsSourceConverterChanged(BindableObject bindable, object? oldValue, object? newValue)
        {
            // Clearing the converter leaves the current AssistItems as they are. Only a non-null
            // converter triggers a rebuild.
            if (newValue == null)
            {
                return;
            }

            SfAIAssistView? sfAssistView = bindable as SfAIAssistView;

            if (sfAssistView?.ItemsSource != null)
            {
                sfAssistView.ResetAssistItemsCollection(sfAssistView.ItemsSource);
            }
        }

        /// <summary>
        /// Called when suggestion changes.
        /// </summary>
        /// <param name="bindable">The bindable.</param>
        /// <param name="oldValue">The old value.</param>
        /// <param name="newValue">The new value.</param>
        private static void OnSuggestionsChanged(BindableObject bindable, object? oldValue, object? newValue)
        {
            var sfAssistView = bindable as SfAIAssistView;
            // Suggestions live in the header's second row, so they are only rebuilt while the
            // header is shown.
            if (sfAssistView != null && sfAssistView.ShowHeader)
            {
                sfAssistView.CreateSuggestionView();
            }
        }

        /// <summary>
        /// Called when suggestion item template changes.
        /// </summary>
        private static void OnSuggestionItemTemplateChanged(BindableObject bindable, object? oldValue, object? newValue)
        {
            var sfAssistView = bindable as SfAIAssistView;
            if (sfAssistView != null && sfAssistView.ShowHeader)
            {
                sfAssistView.CreateSuggestionView();
            }
        }
        #endregion

        #region Collection Changed methods

        private void OnAssistItemsCollectionChanged(object? sender, NotifyCollectionChangedEventArgs e)
        {
            e.ApplyCollectionChanges((obj, index, canAdd) => { this.AddItem(index, obj); }, (obj, index) => { this.RemoveItem(obj); }, () => { this.ResetItems(); });
        }

        private void AddItem(int index, object item)
        {
            // The loader is only driven after the control has loaded, so items added before that
            // never leave a shimmer behind. A request item adds the placeholder and any response
            // item removes it.
            if (this.IsLoaded)
            {
                if (item is IAssistItem data)
                {
                    if (data.IsRequested)
                    {
                        AddShimmerItem();
                    }
                    else
                    {
                        RemoveShimmerItem();
                    }
                }
            }

            // The shimmer is added or removed before the item is placed, so the index from
            // AssistItems lines up with this display list. For example, with 2 items shown and a
            // request arriving at index 2, the shimmer is appended at 2, then the request is
            // inserted at 2, which leaves the request at 2 and the shimmer at 3. For a response at
            // index 2 with [item, request, shimmer] shown, the shimmer is removed first, so the
            // response lands at 2 and not before the shimmer. When index is -1, Add puts the item
            // after any shimmer.
            if (index > -1)
            {
                AssistItemsCollection.Insert(index, item);
            }
            else
            {
                this.AssistItemsCollection.Add(item);
            }
        }

        private void RemoveItem(object item)
        {
            // The shimmer is untouched here. Only a response item or a reset removes it.
            this.AssistItemsCollection.Remove(item);
        }

        private void ResetItems()
        {
            // Clearing also drops any shimmer, so the stop-responding view is hidden with it.
            this.AssistItemsCollection.Clear();
            AssistViewChat.ChangeStopRespondingViewVisibility(false);
        }
        #endregion

        #region ItemsSource methods

        private void AddShimmerItem()
        {
            // There is at most one placeholder, always appended at the end of the display list.
            if (!AssistItemsCollection.Contains(shimmerItem))
            {
                AssistItemsCollection.Add(shimmerItem);
                AssistViewChat.ChangeStopRespondingViewVisibility(true);
            }
        }

        private void AddAssistItem(object item, int index)
        {
            var list = AssistItems;

            if (item != null && this.ItemsSourceConverter != null)
            {
                // A null conversion skips the item. After that, source indexes and AssistItems
                // indexes no longer correspond one to one; a later insert uses the source index as
                // given, or appends when that index lies past the end of the list.
                var convertedItem = this.ItemsSourceConverter.ConvertToAssistItem(item, this);
                if (convertedItem != null)
                {
                    if (index > -1 && index <= list.Count)
                    {
                        list.Insert(index, convertedItem);
                    }
                    else
                    {
                        list.Add(convertedItem);
                    }
                }
            }
        }

        private void RemoveAssistItem(object item)
        {
            if (item == null)
            {
                return;
            }

            AssistItem? itemToBeRemoved = null;
            // This matches by Data.Equals against the removed source object and removes only the
            // first match. Items whose Data is null are never matched. Every entry must be an
            // AssistItem for this loop.
            foreach (AssistItem obj in AssistItems)
            {
                if (obj != null && obj.Data != null && obj.Data.Equals(item))
                {
                    itemToBeRemoved = obj;
                    break;
                }
            }
            if (itemToBeRemoved != null)
            {
                AssistItems.Remove(itemToBeRemoved);
            }
        }
        private void ClearAssistItems()
        {
            var list = AssistItems;

            // A reset only clears when ItemsSource is an IList that is now empty and AssistItems
            // still has entries. Resets of non-IList sources are ignored.
            var list1 = ItemsSource as IList;
            if (list1 != null)
            {
                if ((list1.Count == 0) && (list.Count != 0))
                {
                    list.Clear();
                }
            }
        }

        private void ResetAssistItemsCollection(IEnumerable? itemsSource)
        {
            var collection = this.AssistItems;

            if (itemsSource == null || this.ItemsSourceConverter == null)
            {
                return;
            }

            // When AssistItems is an ObservableCollection, Clear raises Reset, which runs
            // ResetItems and drops the shimmer. Each later Add raises its own change, so after
            // load every request re-adds the shimmer and every response removes it. If the last
            // converted item is a request, the loader stays visible. Null conversions are skipped.
            collection.Clear();
            foreach (object item in itemsSource)
            {
                IAssistItem? convertedItem = this.ItemsSourceConverter.ConvertToAssistItem(item, this);
                if (convertedItem != null)
                {
                    collection.Add(convertedItem);
                }
            }
        }
        #endregion

        #region Request
        private void AddRequestItemAndClearEditor(AssistItem item)
        {
            var list = AssistItems;

            // The item is added directly only when there is neither an ItemsSource nor a
            // converter. Otherwise it is converted back to user data and appended to ItemsSource.
            // It then reaches AssistItems only through the source's change notification and the
            // converter. If ItemsSource is not an IList, or ConvertToData returns null, the
            // request is not stored anywhere, but the editor is still cleared.
            if (ItemsSource == null && ItemsSourceConverter == null)
            {
                list.Add(item);
            }
            else
            {
                var itemsSource = ItemsSource as IList;
                if(itemsSource != null)
                {
                    var convertedData = ItemsSourceConverter?.ConvertToData(item, this);
                    if (convertedData != null)
                    {
                        itemsSource.Add(convertedData);
                    }
                   
                }
            }
            AssistViewChat.UpdateEditorText(string.Empty);
        }
        #endregion

        #region Header

        private View? InitializeHeaderGrid()
        {
            // The grid is created once and reused by every header template built from it. Row 0
            // holds the header and row 1 the suggestions, both sized to content.
            if (headerGrid == null)
            {
                headerGrid = new SfGrid() { RowSpacing = 0 };
                headerGrid.RowDefinitions = new RowDefinitionCollection()
                {
                    new RowDefinition { Height = GridLength.Auto },
                    new RowDefinition { Height = GridLength.Auto }
                };
            }

            // Both rows are refreshed on every call, so a template applied again picks up the
            // current HeaderTemplate and Suggestions.
            CreateHeaderView();
            CreateSuggestionView();

            return headerGrid;
        }

        private void CreateHeaderView()
        {
            if (headerGrid == null)
            {
                return;
            }

            if (HeaderTemplate != null)
            {
                // Content that is not a View leaves the existing header unchanged.
                if (HeaderTemplate.CreateContent() is View chatTemplate)
                {
                    chatTemplate.SetBinding(View.BindingContextProperty, BindingHelper.CreateBinding<SfAIAssistView, object>("BindingContext", (assistView) => assistView.BindingContext, null, BindingMode.Default, null, null, this));
                    // Every child other than the suggestions group is treated as the header. Add
                    // appends, so a child's position in Children is independent of its row.
                    // Grid.SetRow alone decides where it shows.
                    RemoveHeaderView();

                    Grid.SetRow(chatTemplate, 0);
                    headerGrid.Children.Add(chatTemplate);
                }
            }
            else
            {
                var contentView = CreateDefaultHeaderView();
                RemoveHeaderView();

                Grid.SetRow(contentView, 0);
                headerGrid.Children.Add(contentView);
            }
        }

        private void RemoveHeaderView()
        {
            for (int i = headerGrid!.Children.Count - 1; i >= 0; i--)
            {
                if (!ReferenceEquals(headerGrid.Children[i], suggestionsGroup))
                {
                    headerGrid.Children.RemoveAt(i);
                }
            }
        }

        private View? CreateDefaultHeaderView()
        {
            var grid = new SfGrid() { VerticalOptions = LayoutOptions.Center, HorizontalOptions = LayoutOptions.Center, Padding = new Thickness(0, 36, 0, 12), RowDefinitions = new RowDefinitionCollection() { new RowDefinition { Height = GridLength.Auto } } };
            // A new label is made each time, and the field always points to the newest one, so
            // SetHeaderText only updates the most recently built default header.
            headerlabel = new SfLabel() {CharacterSpacing = 0.25 };
            headerlabel.LineHeight = 1.2;
            // This runs after the label exists so the text is applied to it. Styling comes from
            // AssistStyle bindings.
            SetHeaderText();
            headerlabel.SetBinding(Label.TextColorProperty, BindingHelper.CreateBinding<AssistStyle, Color>("HeaderTextColor", (style) => style.HeaderTextColor, null, BindingMode.Default, null, null, this.AssistStyle));
            headerlabel.SetBinding(Label.FontFamilyProperty, BindingHelper.CreateBinding<AssistStyle, string>("HeaderFontFamily", (style) => style.HeaderFontFamily, null, BindingMode.Default, null, null, this.AssistStyle));
            headerlabel.SetBinding(Label.FontAttributesProperty, BindingHelper.CreateBinding<AssistStyle, FontAttributes>("HeaderFontAttributes", (style) => style.HeaderFontAttributes, null, BindingMode.Default, null, null, this.AssistStyle));
            headerlabel.SetBinding(Label.FontSizeProperty, BindingHelper.CreateBinding<AssistStyle, double>("HeaderFontSize", (style) => style.HeaderFontSize, null, BindingMode.Default, null, null, this.AssistStyle));
            grid.Children.Add(headerlabel);

            return grid;
        }
        #endregion

        #region suggestion
        private void CreateSuggestionView()
        {
            // This is a no-op until the header grid has been built. InitializeHeaderGrid calls it
            // again once it is.
            if (headerGrid == null)
            {
                return;
            }

            // A null or empty list removes the chip group so the suggestions row collapses.
            if (this.Suggestions == null || this.Suggestions.Count == 0)
            {
                RemoveSuggestionsGroup();
            }
            else
            {
                // The chip group is created once. Its ItemsSource is bound to Suggestions, so
                // changes to the list reach the chips through that binding, while this method
                // handles showing and hiding the group.
                if (suggestionsGroup == null)
                {
                    InitializeSuggestionsGroup();
                }

                UpdateSuggestionsTemplate();
                // The group is only added when absent, taking child index 1 if something occupies
                // it.
                if (!headerGrid.Contains(suggestionsGroup!))
                {
                    if (headerGrid.Children.Count > 1)
                    {
                        headerGrid.Children.RemoveAt(1);
                    }

                    Grid.SetRow(suggestionsGroup, 1);
                    headerGrid.Children.Add(suggestionsGroup);
                }
            }
        }

        private void RemoveSuggestionsGroup()
        {
            // The caller has already checked headerGrid. Contains is false when the group was
            // never created.
            if (headerGrid!.Contains(suggestionsGroup!))
            {
                headerGrid.Children.Remove(suggestionsGroup);
                headerGrid.InValidForceLayout();
            }
        }

        private void InitializeSuggestionsGroup()
        {
            suggestionsGroup = new AssistViewChipGroup()
            {
                ChipLayout = new FlexLayout()
                {
                    Wrap = FlexWrap.Wrap,
                    JustifyContent = FlexJustify.Start,
                    AlignItems = FlexAlignItems.Start,
                },
                ChipType = SfChipsType.Action,
                ChipStroke = Colors.Transparent,
                ChipStrokeThickness = 0,
                Padding = new Thickness(16, 0, 16, 12),
                ChipPadding = new Thickness(3, 2, 3, 3),
            };

            // Clicks route to RaiseSuggestionItemSelected through the chip's bound data.
            suggestionsGroup.ChipClicked += OnSuggestionsItemsClicked;
            suggestionsGroup.ChipLayout.SetBinding(View.BackgroundProperty, BindingHelper.CreateBinding<AssistStyle, Brush>("AssistViewHeaderSuggestionBackground", (style) => style.AssistViewHeaderSuggestionBackground, null, BindingMode.Default, null, null, this.AssistStyle));
            suggestionsGroup.SetBinding(SfChipGroup.ItemsSourceProperty, BindingHelper.CreateBinding<SfAIAssistView, IList<ISuggestion>>("Suggestions", (assistView) => assistView.Suggestions, null, BindingMode.Default, null, null, this));
        }

        private void UpdateSuggestionsTemplate()
        {
            // A custom template replaces the default chip content entirely, including the icon.
            if (this.SuggestionTemplate != null)
            {
                suggestionsGroup!.ItemTemplate = this.SuggestionTemplate;
            }
            else
            {
                suggestionsGroup!.ItemTemplate = new DataTemplate(CreateDefaultSuggestionsView);
            }
        }

        private View? CreateDefaultSuggestionsView()
        {
            SfBorder border = new SfBorder()
            {
                StrokeShape = new RoundRectangle()
                {
                    CornerRadius = 8,
                },
            };

            border.SetBinding(Border.StrokeProperty, BindingHelper.CreateBinding<AssistStyle, Brush>("AssistViewHeaderSuggestionItemStroke", (style) => style.AssistViewHeaderSuggestionItemStroke, null, BindingMode.Default, null, null, this.AssistStyle));
            border.SetBinding(Border.StrokeThicknessProperty, BindingHelper.CreateBinding<AssistStyle, double>("AssistViewHeaderSuggestionItemStrokeThickness", (style) => style.AssistViewHeaderSuggestionItemStrokeThickness, null, BindingMode.Default, null, null, this.AssistStyle));
            border.SetBinding(View.BackgroundProperty, BindingHelper.CreateBinding<AssistStyle, Brush>("AssistViewHeaderSuggestionItemBackground", (style) => style.AssistViewHeaderSuggestionItemBackground, null, BindingMode.Default, null, null, this.AssistStyle));
            var grid = new SfGrid() { Padding = new Thickness(12, 6) };
            // The icon column sizes to content and the text takes the remaining width.
            grid.ColumnDefinitions.Add(new ColumnDefinition() { Width = GridLength.Auto });
            grid.ColumnDefinitions.Add(new ColumnDefinition() { Width = GridLength.Star });
            var suggestionImage = CreateSuggestionImage();
            grid.SetColumn(suggestionImage, 0);
            grid.Children.Add(suggestionImage);
            var suggestionLabel = CreateSuggestionLabel();
            Grid.SetColumn(suggestionLabel, 1);
            grid.Children.Add(suggestionLabel);
            border.Content = grid;

            return border;
        }

        private SfImage CreateSuggestionImage()
        {
            // The icon is 16 by 16 with 8 units of space before the text.
            var image = new SfImage()
            {
                Aspect = Aspect.AspectFill,
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Center,
                HeightRequest = 16,
                WidthRequest = 16,
                Margin = new Thickness(0, 0, 8, 0),
            };
            // There is no explicit source, so these bind to the chip's BindingContext, the
            // suggestion item.
            image.SetBinding(Image.SourceProperty, BindingHelper.CreateBinding<AssistSuggestion, ImageSource>("ImageSource", (suggestion) => suggestion.ImageSource, null, BindingMode.Default, null, null, null));
            // Visibility is decided from the whole suggestion object, not just its ImageSource.
            image.SetBinding(IsVisibleProperty, BindingHelper.CreateBinding<AssistSuggestion, AssistSuggestion>(".", (suggestion) => suggestion, null, BindingMode.Default, new Helpers.SuggestionItemImageVisibilityConverter(), null));
            return image;
        }

        private SfLabel CreateSuggestionLabel()
        {
            var label = new SfLabel()
            {
                VerticalTextAlignment = TextAlignment.Center,
                HorizontalTextAlignment = TextAlignment.Center,
                CharacterSpacing = 0.1,
                LineHeight = 1.0,
            };
            // This also binds to the suggestion item through BindingContext.
            label.SetBinding(Label.TextProperty, BindingHelper.CreateBinding<AssistSuggestion, string>("Text", (suggestion) => suggestion.Text, null, BindingMode.Default, null, null, null));
            label.SetBinding(Label.TextColorProperty, BindingHelper.CreateBinding<AssistStyle, Color>("AssistViewHeaderSuggestionItemTextColor", (style) => style.AssistViewHeaderSuggestionItemTextColor, null, BindingMode.Default, null, null, this.AssistStyle));
            label.SetBinding(Label.FontSizeProperty, BindingHelper.CreateBinding<AssistStyle, double>("AssistViewHeaderSuggestionItemFontSize", (style) => style.AssistViewHeaderSuggestionItemFontSize, null, BindingMode.Default, null, null, this.AssistStyle));
            label.SetBinding(Label.FontAttributesProperty, BindingHelper.CreateBinding<AssistStyle, FontAttributes>("AssistViewHeaderSuggestionItemFontAttribute", (style) => style.AssistViewHeaderSuggestionItemFontAttribute, null, BindingMode.Default, null, null, this.AssistStyle));
            label.SetBinding(Label.FontFamilyProperty, BindingHelper.CreateBinding<AssistStyle, string>("AssistViewHeaderSuggestionItemFontFamily", (style) => style.AssistViewHeaderSuggestionItemFontFamily, null, BindingMode.Default, null, null, this.AssistStyle));
            return label;
        }
        #endregion

        /// <summary>
        /// Sets the header text.
        /// </summary>
        private void SetHeaderText()
        {
            // A null or empty HeaderText falls back to the localized "HeaderText" resource.
            var headerText = string.IsNullOrEmpty(this.HeaderText) ? SfAIAssistViewResources.GetLocalizedString("HeaderText") : this.HeaderText;
            if (headerlabel != null)
            {
                headerlabel.Text = headerText;
            }
        }

        private void OnSuggestionsItemsClicked(object? sender, EventArgs e)
        {
            // The suggestion is read from the BindingContext of the chip's first child, the
            // templated view. The control's own BindingContext is passed as the AssistItem and is
            // null unless it is an AssistItem.
            if (sender is SfChip chip && chip.Children[0] is View view)
            {
                RaiseSuggestionItemSelected(view.BindingContext, BindingContext as AssistItem);
            }
        }
        #endregion
    }
}
