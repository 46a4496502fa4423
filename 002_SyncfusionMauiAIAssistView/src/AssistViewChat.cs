using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using Syncfusion.Maui.AIAssistView.Helpers;
using Syncfusion.Maui.AIAssistView.Internals;
using Syncfusion.Maui.Chat;
using Syncfusion.Maui.Chat.Internals;
using Syncfusion.Maui.Core.Internals;
using Syncfusion.Maui.DataSource;
using Syncfusion.Maui.ListView;
using AssistInputView = Syncfusion.Maui.AIAssistView.Internals.AssistInputView;
using IView = Microsoft.Maui.IView;
using AutoFitMode = Syncfusion.Maui.ListView.AutoFitMode;
using FontAttributes = Microsoft.Maui.Controls.FontAttributes;

namespace Syncfusion.Maui.AIAssistView
{
    /// <summary>
    /// Represents a chat visual provider for rendering messages in a conversational format 
    /// within the <see cref="SfAIAssistView"/> control.
    /// </summary>
    /// <remarks>
    /// The <c>AssistViewChat</c> class defines an abstract base for chat-specific 
    /// rendering experiences. It provides properties and methods for customizing 
    /// the appearance and behavior of chat messages, including borders, item views, 
    /// speaker indicator, item templates, and event handling for message interaction. 
    /// This class enables chat-like interfaces with support for input handling, 
    /// stop responding mode, and template customization.
    /// </remarks>
    public abstract class AssistViewChat : SfChat
    {
        #region Fields

        /// <summary>
        /// Represents the height of the “Stop Responding” view when has an icon and a label.
        /// </summary>
        /// <remarks>
        /// The response height is kept 64d, since the description can vary differently. So, here we are using 64 as a minimal height within which the view can fit and remaining space will be compensated as padding.
        /// </remarks>
        internal double StopRespondingViewHeight = 64d;

        /// <summary>
        /// Represents the fixed height of the “Stop Responding” view
        /// when it displays both an icon and a label.
        /// </summary>
        private const double StopRespondingHeight = 40d;

        /// <summary>
        /// Represents the fixed width of the “Stop Responding” view
        /// when it displays both an icon and a label.
        /// </summary>
        private const double StopRespondingWidth = 164d;

        /// <summary>
        /// A constant value representing the corner radius used for the stop responding UI element.
        /// This value is set to 20 units and is applied when rendering the stop responding button.
        /// </summary>
        private const double StopRespondingCornerRadius = 20d;

        /// <summary>
        /// Chat view.
        /// </summary>
        internal readonly SfAIAssistView AssistView;


        /// <summary>
        /// Style applied to the assist view.
        /// </summary>
        internal AssistStyle AssistStyle;

        /// <summary>
        /// Fields list for storing data of messages.
        /// </summary>
        internal DataSource.DataSource DataSource;

        /// <summary>
        /// Represents a collection of strings that are used as a list for stopping responses in the AI assist view.
        /// </summary>
        internal ObservableCollection<string> StopRespondingList = null!;

        /// <summary>
        /// Input view of the chat view.
        /// </summary>
        private AssistInputView? inputView;

        /// <summary>
        /// "Stop Responding" view displayed when the user clicks the “Stop Response” button in the input view.
        /// </summary>
        private ContentView? stopRespondingView = null;

        /// <summary>
        /// Represents an icon within the stop responding UI element. 
        /// This label is used to display an icon that indicates the stop responding action.
        /// </summary>
        private SfLabel? stopRespondingIcon = null;

        /// <summary>
        /// Represents the label within the stop responding UI element. 
        /// This label is used to display the text associated with the stop responding action.
        /// </summary>
        private SfLabel? stopRespondingLabel = null;

        /// <summary>
        /// A grid that contains the UI elements for the stop responding view
        /// </summary>
        private SfGrid? stopRespondingGrid = null;

        /// <summary>
        /// A chip group that represents the stop responding chip.
        /// This chip is used to display the stop responding action.
        /// </summary>
        private AssistViewChipGroup? stopRespondingChip = null;

        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="AssistViewChat"/> class.
        /// </summary>
        /// <param name="e">The AI view.</param>
        public AssistViewChat(SfAIAssistView e)
        {
            AssistView = e;
            // Timestamps are switched off for both directions, so only the message content takes
            // space in each row.
            ShowOutgoingMessageTimestamp = false;
            ShowIncomingMessageTimestamp = false;
            AllowMultilineInput = true;
            // Spacing is zero so consecutive prompt and reply rows sit directly against each
            // other.
            MessageSpacing = 0;
            Background = Colors.Transparent;
            // Rows size to their content, which replies of varying length need.
            ChatListView.AutoFitMode = AutoFitMode.DynamicHeight;
            ChatListView.ItemTemplate = new AssistItemTemplateSelector(e);
            DataSource = new DataSource.DataSource();
            // The handler on the assist view runs whenever display items change; this subscription
            // is never removed here, so it lives as long as this data source.
            DataSource.DisplayItems.CollectionChanged += AssistView.OnDataSourceDisplayItemsCollectionChanged;
            Style = new Microsoft.Maui.Controls.Style(typeof(AssistViewChat));
            // Empty view and its template follow the assist view's properties through bindings, so
            // later changes there reach the list without further calls.
            ChatListView.SetBinding(SfListView.EmptyViewProperty, BindingHelper.CreateBinding(nameof(SfAIAssistView.EmptyView), (SfAIAssistView view) => view.EmptyView, source: AssistView));
            ChatListView.SetBinding(SfListView.EmptyViewTemplateProperty, BindingHelper.CreateBinding(nameof(SfAIAssistView.EmptyViewTemplate), (SfAIAssistView view) => view.EmptyViewTemplate, source: AssistView));
        }

        #endregion
        
        #region Internal properties

        /// <summary>
        /// Gets the input view of the chat view.
        /// </summary>
        internal AssistInputView InputView => inputView ??= new AssistInputView(this);

        /// <summary>
        /// Gets a value indicating whether the chat view is loaded.
        /// </summary>
        internal sealed override bool IsViewLoaded
        {
            get
            {
                // While the assist view is set, loaded state means the assist view is visible; the
                // base check is used only when there is no assist view.
                if (AssistView != null)
                {
                    return AssistView.IsVisible;
                }
                return base.IsViewLoaded;
            }
        }

        #endregion

        #region Internal methods

        /// <summary>
        /// Method to set messages to the chat view from ai view.
        /// </summary>
        internal void SetMessages()
        {
            // The chat shares the assist view's item collection rather than copying it, so items
            // added there appear in the chat list.
            Messages = AssistView.AssistItemsCollection;
        }

        /// <summary>
        /// Method to update editor text.
        /// </summary>
        /// <param name="text">The text to be updated in editor.</param>
        internal void UpdateEditorText(string text)
        {
            Editor.Text = text;
        }

        /// <summary>
        /// Method to update header template.
        /// </summary>
        /// <param name="template">The template to be updated in list view header.</param>
        internal void UpdateHeaderTemplate(DataTemplate? template = null)
        {
            ChatListView.HeaderTemplate = template;
        }

        /// <summary>
        /// Method to update stop responding text.
        /// </summary>
        /// <param name="text">The text to be updated in stop responding view label.</param>
        /// <remarks>
        /// If the user did not set any value to <see cref="SfAIAssistView.StopRespondingText"/>, then the
        /// localized string for the "StopRespondingButtonText" key is used.
        /// </remarks>
        internal void UpdateStopRespondingText(string? text = null)
        {
            // Does nothing until the default stop responding view has built its label, so a custom
            // template is left unchanged.
            if (stopRespondingLabel is not null)
            {
                string defaultAssistViewStopRespondingText = SfAIAssistViewResources.GetLocalizedString("StopRespondingButtonText");
                // An empty or null StopRespondingText on the assist view falls back to the
                // localized default; the text argument is not used.
                stopRespondingLabel.Text = AssistView is not null && !string.IsNullOrEmpty(AssistView.StopRespondingText) ? AssistView.StopRespondingText : defaultAssistViewStopRespondingText;
            }
        }

        /// <summary>
        /// Method to check whether the list view has header template.
        /// </summary>
        /// <returns>Returns true if list view has header template.</returns>
        internal bool HasHeaderTemplate()
        {
            return ChatListView.HeaderTemplate != null;
        }

        /// <summary>
        /// Creates the ChatInputView of SfChat.
        /// </summary>
        /// <returns>Returns the chat input view.</returns>
        internal sealed override View? CreateChatFooterView()
        {
            return InputView;
        }

        /// <summary>
        /// Raises the item tapped event of the AI view.
        /// </summary>
        /// <param name="item">The tapped item object.</param>
        /// <param name="point">The tapped position.</param>
        internal sealed override void RaiseMessageTapped(object item, Point point)
        {
            AssistView.RaiseItemTapped(item, point);
        }

        /// <summary>
        /// Raises the item long pressed event of the AI view.
        /// </summary>
        /// <param name="item">The long pressed item object.</param>
        /// <param name="point">The long pressed position.</param>
        internal sealed override void RaiseMessageLongPressed(object item, Point point)
        {
            AssistView.RaiseItemLongPressed(item, point);
        }

        /// <summary>
        /// Raises the send button command.
        /// </summary>
        /// <param name="result">The result.</param>
        /// <param name="prompt">The prompt.</param>
        internal sealed override bool RaiseSendButtonCommand(string result, string? prompt = null)
        {
            // The request is forwarded only while the send icon is enabled, which is false while
            // stop responding is shown; this also blocks requests before the input view is
            // created.
            if (inputView != null && inputView.EnableSendIcon)
            {
                AssistView.RaiseRequestCommand(result);
            }
            // Always false, whether or not the request was forwarded.
            return false;
        }

        /// <summary>
        /// Updates children of the input view.
        /// </summary>
        internal void UpdateInputViewChildViews()
        {
            // Existing children are cleared before re-adding, so switching between the default
            // input view and the editor template never leaves both in the grid.
            if (ChatInputView is Microsoft.Maui.Controls.Grid inputViewGrid && inputViewGrid.Children.Count > 0)
            {
                inputViewGrid.Children.Clear();
            }

            AddChildViews();
        }
        /// <summary>
        /// Method to update the request button template in input view.
        /// </summary>
        internal void UpdateRequestButtonTemplate()
        {
            SendMessageView? sendButton = InputView.RequestButtonView;
            // The previous content is dropped first so a template change never keeps the old
            // button visual.
            if (sendButton is not null && sendButton.Content is not null)
            {
                sendButton.Content = null;
            }
            if (sendButton != null)
            {
                if (AssistView.RequestButtonTemplate != null)
                {
                    // A template whose content is not a View leaves the button empty instead of
                    // restoring the default.
                    if (AssistView.RequestButtonTemplate.CreateContent() is Microsoft.Maui.Controls.View view)
                    {
                        // The templated button inherits the assist view's binding context, so
                        // commands in it bind against the user's view model.
                        view.SetBinding(BindableObject.BindingContextProperty, BindingHelper.CreateBinding(nameof(SfAIAssistView.BindingContext), (SfAIAssistView assistview) => assistview.BindingContext, source: AssistView));
                        sendButton.Content = view;
                    }
                }
                else
                {
                    // With no template the default send view is rebuilt and restyled.
                    InputView.CreateDefaultSendView();
                    InputView.SendViewStyle();
                }
            }
        }

        /// <summary>
        /// Method to set ai view style for the chat view.
        /// </summary>
        /// <param name="style">The style to be passed for chat view.</param>
        internal void SetStyle(AssistStyle style)
        {
            AssistStyle = style;
            InputView.AssistStyle = style;
            // Requires the default stop responding view to exist; it dereferences the grid, label,
            // icon and chip built by the item template.
            SetStopRespondingStyle();
        }

        /// <summary>
        /// Method to change stop responding view visibility when item source changes.
        /// </summary>
        /// <param name="enable">Indicates whether to enable or disable stop responding view.</param>
        internal void ChangeStopRespondingViewVisibility(bool enable)
        {
            // The send icon is toggled when either stop responding or the response loader is on,
            // even if the stop button itself stays hidden.
            if (AssistView.EnableStopResponding || AssistView.ShowResponseLoader)
            {
                UpdateSendIconColor(enable);
            }
            View? internalView;
            if (stopRespondingView != null)
            {
                // Shown only when both the feature is enabled and a response is in progress; it
                // slides up from 35 units down to its resting place in 200 ms.
                if (AssistView.EnableStopResponding && enable)
                {
                    stopRespondingView.IsVisible = true;
                    _ = stopRespondingView.TranslateTo(0, 0, 200, Easing.Linear);
                }
                else if (stopRespondingView.IsVisible)
                {
                    // The slide-down animation starts but the view is hidden at once, so the hide
                    // is not animated visibly.
                    _ = stopRespondingView.TranslateTo(0, 35, 200, Easing.Linear);
                    stopRespondingView.IsVisible = false;
                    // A custom template's size handler is detached on hide; it is attached again
                    // only when UpdateStopRespondingView is called with a view.
                    if (AssistView.StopRespondingTemplate != null && (internalView = stopRespondingView.Content) != null)
                    {
                        internalView.SizeChanged -= OnStopRespondingViewSizeChanged;
                    }
                }
            }
        }
        
        /// <summary>
        /// Method to update stop responding view.
        /// </summary>
        /// <param name="view">The view to be updated in stop responding view.</param>
        internal void UpdateStopRespondingView(View? view = null)
        {
            if (stopRespondingView == null)
            {
                return;
            }
            if (stopRespondingChip != null)
            {
                // The old chip's click handler is removed before the chip is replaced, so a
                // discarded chip cannot raise stop responding.
                stopRespondingChip.ChipClicked -= OnStopRespondingClicked;
            }

            if (view != null)
            {
                // A custom view replaces the chip, so the chip field is cleared; its height is
                // then tracked by size change instead of the fixed value.
                stopRespondingChip = null;
                stopRespondingView.Content = view;
                view.SizeChanged += OnStopRespondingViewSizeChanged;
                return;
            }
            // If the view is null, then the default stop responding view is initialized.
            stopRespondingView.Content = InitializeStopRespondingView();
            // Style is bound right after the default view is built; the grid, label and icon come
            // from the chip's item template.
            SetStopRespondingStyle();
        }

        #endregion

        #region Protected methods

        /// <summary>
        /// Creates the main content of assist view.
        /// </summary>
        /// <returns>Returns the main view.</returns>
        internal sealed override View CreateMainContent()
        {
            View contentView = SetupChatListView();
            // The list holds one entry so the chip group renders exactly one stop chip.
            string defaultStopRespondingText = SfAIAssistViewResources.GetLocalizedString("StopRespondingButtonText");
            StopRespondingList = [defaultStopRespondingText];

            // Must exist before UpdateStopRespondingView, which returns early while this field is
            // null.
            stopRespondingView = new ContentView { VerticalOptions = LayoutOptions.End };
            UpdateStopRespondingView();
            // Starts 35 units down and hidden, matching the position the hide animation moves it
            // to.
            stopRespondingView.TranslationY = 35;
            stopRespondingView.IsVisible = false;

            // The stop view is overlaid only when the list setup returns a Grid; otherwise it is
            // built but never shown.
            if (contentView is Grid grid)
            {
                grid.Children.Add(stopRespondingView);
            }
            return contentView;
        }

        /// <summary>
        /// Method to apply desired bounds.
        /// </summary>
        /// <param name="bounds">Rectangle bounds.</param>
        /// <returns>Returns the desired size.</returns>
        protected sealed override Size ArrangeContent(Rect bounds)
        {
            return base.ArrangeContent(bounds);
        }
        
        #endregion

        #region Private methods

        /// <summary>
        /// Method to create the stop responding view if the AssistView.StopResponding template is not set by the user.
        /// </summary>
        /// <returns>Returns the created stop responding view.</returns>
        private View InitializeStopRespondingView()
        {
            stopRespondingChip = new AssistViewChipGroup() { ChipCornerRadius = StopRespondingCornerRadius };
            stopRespondingChip.HorizontalOptions = LayoutOptions.Center;
            stopRespondingChip.VerticalOptions = LayoutOptions.Center;
            stopRespondingChip.Margin = new Thickness(0, 0, 0, 8);
            stopRespondingChip.ItemsSource = StopRespondingList;
            stopRespondingChip.ItemTemplate = new DataTemplate(() =>
            {
                stopRespondingGrid = new SfGrid
                {
                    HeightRequest = StopRespondingHeight,
                    WidthRequest = StopRespondingWidth,
                };
                // The first column is as wide as the button is tall, a square for the icon; the
                // second takes the rest, 164 - 40 = 124.
                stopRespondingGrid.ColumnDefinitions.Add(new ColumnDefinition
                {
                    Width = StopRespondingHeight
                });
                stopRespondingGrid.ColumnDefinitions.Add(new ColumnDefinition
                {
                    Width = StopRespondingWidth - StopRespondingHeight
                });

                // The icon is a glyph from the MauiMaterialAssets font, so it renders only while
                // that font is registered.
                stopRespondingIcon = new SfLabel
                {
                    Text = "\ue7a5",
                    FontFamily = "MauiMaterialAssets",
                    HorizontalTextAlignment = TextAlignment.Center,
                    VerticalTextAlignment = TextAlignment.Center,
                    Padding = new Thickness(10, 0, 0, 0),
                    HeightRequest = StopRespondingHeight,
                    WidthRequest = StopRespondingHeight,
                    FontSize = 14,
                };

                stopRespondingLabel = new SfLabel
                {
                    HorizontalTextAlignment = TextAlignment.Start,
                    VerticalTextAlignment = TextAlignment.Center,
                    HeightRequest = StopRespondingHeight,
                    WidthRequest = StopRespondingWidth - StopRespondingHeight,
                    FontSize = 14,
                    CharacterSpacing = 0.25,
                    LineHeight = 1,
                };
                // Text is applied when the template is built, so the localized default or the
                // user's text shows on first display.
                UpdateStopRespondingText();

                stopRespondingGrid.SetColumn(stopRespondingIcon, 0);
                stopRespondingGrid.SetColumn(stopRespondingLabel, 1);
                stopRespondingGrid.Children.Add(stopRespondingIcon);
                stopRespondingGrid.Children.Add(stopRespondingLabel);

                // Chip click is subscribed inside the template, so each time the template builds
                // another handler is added.
                stopRespondingChip.ChipClicked += OnStopRespondingClicked;
                return stopRespondingGrid;
            });
            return stopRespondingChip;
        }
        /// <summary>
        /// Method to set style for stop responding view.
        /// </summary>
        private void SetStopRespondingStyle()
        {
            // All bindings use the current AssistStyle as source, so calling this again after
            // SetStyle rebinds to the new style object.
            stopRespondingGrid!.SetBinding(VisualElement.BackgroundProperty, BindingHelper.CreateBinding(nameof(AssistStyle.AssistViewStopRespondingBackground), (AssistStyle style) => style.AssistViewStopRespondingBackground, source: this.AssistStyle));
            stopRespondingLabel!.SetBinding(Microsoft.Maui.Controls.Label.TextColorProperty, BindingHelper.CreateBinding(nameof(AssistStyle.AssistViewStopRespondingTextColor), (AssistStyle style) => style.AssistViewStopRespondingTextColor, source: this.AssistStyle));
            stopRespondingLabel.SetBinding(Microsoft.Maui.Controls.Label.FontAttributesProperty, BindingHelper.CreateBinding(nameof(AssistStyle.AssistViewStopRespondingFontAttributes), (AssistStyle style) => style.AssistViewStopRespondingFontAttributes, source: this.AssistStyle));
            stopRespondingLabel.SetBinding(Microsoft.Maui.Controls.Label.FontSizeProperty, BindingHelper.CreateBinding(nameof(AssistStyle.AssistViewStopRespondingFontSize), (AssistStyle style) => style.AssistViewStopRespondingFontSize, source: this.AssistStyle));
            stopRespondingLabel.SetBinding(Microsoft.Maui.Controls.Label.FontFamilyProperty, BindingHelper.CreateBinding(nameof(AssistStyle.AssistViewStopRespondingFontFamily), (AssistStyle style) => style.AssistViewStopRespondingFontFamily, source: this.AssistStyle));

            stopRespondingIcon!.SetBinding(Microsoft.Maui.Controls.Label.TextColorProperty, BindingHelper.CreateBinding(nameof(AssistStyle.AssistViewStopRespondingIconColor), (AssistStyle style) => style.AssistViewStopRespondingIconColor, source: this.AssistStyle));

            stopRespondingChip?.SetBinding(Syncfusion.Maui.Core.SfChipGroup.ChipStrokeProperty, BindingHelper.CreateBinding(nameof(AssistStyle.AssistViewStopRespondingStroke), (AssistStyle style) => style.AssistViewStopRespondingStroke, source: this.AssistStyle));
            stopRespondingChip?.SetBinding(Syncfusion.Maui.Core.SfChipGroup.ChipStrokeThicknessProperty, BindingHelper.CreateBinding(nameof(AssistStyle.AssistViewStopRespondingStrokeThickness), (AssistStyle style) => style.AssistViewStopRespondingStrokeThickness, source: this.AssistStyle));
            if (AssistStyle is not null)
            {
                // The default view reports its fixed 64-unit height to the style; a custom view
                // reports its measured height on size change instead.
                AssistStyle.StopRespondingViewHeight = StopRespondingViewHeight;
            }
        }

        /// <summary>
        /// Method to handle stop responding clicked.
        /// </summary>
        private void OnStopRespondingClicked(object? sender, EventArgs e)
        {
            // The stop event is raised before the shimmer placeholder is removed.
            AssistView.RaiseStopResponding();
            AssistView.RemoveShimmerItem();
        }

        /// <summary>
        /// Method to handle stop responding view size changed.
        /// </summary>
        private void OnStopRespondingViewSizeChanged(object? sender, EventArgs e)
        {
            if (sender is View stopRespondingView && AssistStyle is not null)
            {
                // Keeps the style's height in step with a custom stop view whose height depends on
                // its content.
                AssistStyle.StopRespondingViewHeight = stopRespondingView.Height;
            }
        }

        /// <summary>
        /// Updates send icon color of input view based on whether button is shown.
        /// </summary>
        /// <param name="enable">Indicates whether button should be shown.</param>
        private void UpdateSendIconColor(bool enable)
        {
            // The send icon is disabled while the stop button is shown, which makes
            // RaiseSendButtonCommand ignore sends.
            InputView.EnableSendIcon = !enable;
            if (InputView.EnableSendIcon)
            {
                // The send button color is restored only when the typing area has non-blank text,
                // so an empty editor keeps its disabled look.
                if (!string.IsNullOrWhiteSpace(FooterView.TypingArea.Text))
                {
                    FooterView.SetSendButtonColor();
                }
            }
        }


        /// <summary>
        /// Method to add child views to the input view.
        /// </summary>
        private void AddChildViews()
        {
            if (ChatInputView is Microsoft.Maui.Controls.Grid InputView)
            {
                if (AssistView.EditorViewTemplate == null)
                {
                    // The local named InputView hides the property; this.InputView is the assist
                    // input view added to the grid.
                    InputView.Children.Add(this.InputView);
                }
                else
                {
                    // A template whose content is not a View adds nothing, so the footer has no
                    // input.
                    if (AssistView.EditorViewTemplate.CreateContent() is Microsoft.Maui.Controls.View view)
                    {
                        // The custom editor uses the assist view's binding context.
                        view.SetBinding(BindableObject.BindingContextProperty, BindingHelper.CreateBinding(nameof(SfAIAssistView.BindingContext), (SfAIAssistView assistView) => assistView.BindingContext, source: AssistView));
                        InputView.Children.Add(view);
                    }
                }
            }
        }
        #endregion
    }
}
