/*
 * Builds the view for an assistant response that shows a text bubble and a scrollable list of
 * cards, with the card and button templates created in code instead of markup. SetStyle applies
 * the base styling, rebuilds the two-column layout of responseView, and then installs the card
 * template on cardStackView. Colors and fonts of every card element come from
 * AssistView.AssistStyle through bindings that name that style as their source. Content values
 * bind to each item's binding context instead: a Card for the image and texts, and a CardButton
 * for button titles.
 */
using Microsoft.Maui.Controls.Shapes;
using Microsoft.Maui.Controls.Xaml;
using Syncfusion.Maui.AIAssistView.Helpers;
using Syncfusion.Maui.Chat.Internals;
using Syncfusion.Maui.Core.Internals;

namespace Syncfusion.Maui.AIAssistView.Internals;

/// <summary>
/// ResponseCardItemTemplate represents the class for response card item template.
/// </summary>
[XamlCompilation(XamlCompilationOptions.Compile)]
public sealed partial class ResponseCardItemTemplate : AssistResponseTemplate
{
    #region Constructor

    /// <summary>
    /// Initializes a new instance of the <see cref="ResponseCardItemTemplate"/> class.
    /// </summary>
    public ResponseCardItemTemplate()
    {
        // This must run before SetStyle touches textMessageBorder, incomingLabel, cardMessageList,
        // responseView or cardStackView, because those named fields are only assigned here.
        this.InitializeComponent();
    }

    #endregion

    #region Overrides

    /// <summary>
    /// Sets style for the AI item.
    /// </summary>
    protected override sealed void SetStyle()
    {
        // The base styling runs first, so the bindings and layout set below are applied on top of
        // it.
        base.SetStyle();
        // The source is the AssistStyle object current at this call. If AssistView.AssistStyle is
        // later swapped for another instance, this binding keeps the old one until SetStyle runs
        // again.
        this.textMessageBorder.SetBinding(VisualElement.BackgroundProperty, BindingHelper.CreateBinding<AssistStyle, Brush>("ResponseItemBackground", style => style.ResponseItemBackground, source: AssistView.AssistStyle));
        this.incomingLabel.SetResponseTextViewStyle(this.AssistView);
        // Only WinUI shows the card list's horizontal scroll bar, using its default visibility.
        // Every other platform hides it.
        this.cardMessageList.HorizontalScrollBarVisibility = DeviceInfo.Platform == DevicePlatform.WinUI ? ScrollBarVisibility.Default : ScrollBarVisibility.Never;
        // The columns are rebuilt on each call so repeated styling always leaves exactly two: an
        // Auto column sized to its content and a Star column taking the remaining width.
        this.responseView.ColumnDefinitions.Clear();
        this.responseView.ColumnDefinitions = new ColumnDefinitionCollection
        {
            new ColumnDefinition { Width = GridLength.Auto },
            new ColumnDefinition { Width = GridLength.Star },
        };
        // A new card template is created and assigned on every SetStyle call, replacing any
        // earlier one on cardStackView.
        this.DefineCardTemplate();
    }

    #endregion

    /// <summary>
    /// Creates the per-card data template, including its nested per-button template, and sets it as
    /// the item template of cardStackView.
    /// </summary>
    private void DefineCardTemplate()
    {
        // The factory runs once for each card view the layout creates, so every control below is
        // new for each card. The factory captures this.AssistView for styling.
        DataTemplate messageContentTemplate = new DataTemplate(() =>
        {
            CardItemView cardItemView = new CardItemView();
            // SetProperties hands the item view the owning AssistView.
            cardItemView.SetProperties(this.AssistView);

            // Card frame
            var responseCardFrame = new SfBorder
            {
                StrokeShape = new RoundRectangle { CornerRadius = 12 },
                StrokeThickness = 1,
                Padding = new Thickness(8, 8, 8, 24)
            };
            // The card's outline color and fill follow the style, so a theme change updates
            // existing cards without rebuilding them.
            responseCardFrame.SetBinding(Border.StrokeProperty,
                BindingHelper.CreateBinding<AssistStyle, Color>("AssistViewCardStroke", style => style.AssistViewCardStroke, source: AssistView.AssistStyle));
            responseCardFrame.SetBinding(VisualElement.BackgroundProperty,
                BindingHelper.CreateBinding<AssistStyle, Brush>("AssistViewCardBackground", style => style.AssistViewCardBackground, source: AssistView.AssistStyle));

            // The image gets its own frame with smaller corners (8 against the card's 12), and the
            // transparent stroke leaves only the rounded shape showing.
            var cardImageFrame = new SfBorder
            {
                StrokeShape = new RoundRectangle { CornerRadius = 8 },
                Stroke = Colors.Transparent,
                HorizontalOptions = LayoutOptions.Start
            };

            // The size is fixed at 284 by 148, and AspectFill fills that box completely, cropping
            // the image where its aspect ratio differs. The width matches the 284 of the card's
            // content grid.
            SfImage cardImage = new SfImage
            {
                HeightRequest = 148,
                WidthRequest = 284,
                Aspect = Aspect.AspectFill
            };
            // These bindings name no source, so they resolve against the item's binding context,
            // the Card.
            cardImage.SetBinding(Image.SourceProperty, BindingHelper.CreateBinding<Card, ImageSource>("Image", card => card.Image));
            // The frame's visibility is derived from the same Card.Image value through
            // CardImageVisibilityConverter, so the frame and its image follow one property.
            cardImageFrame.SetBinding(VisualElement.IsVisibleProperty, BindingHelper.CreateBinding<Card, ImageSource>("Image", card => card.Image, converter: new CardImageVisibilityConverter()));
            
            cardImageFrame.Content = cardImage;

            // Title label
            var titleLabel = new SfLabel
            {
                CharacterSpacing = 0.1,
                LineBreakMode = LineBreakMode.WordWrap,
                Margin = new Thickness(4, 16, 0, 0),
                LineHeight = DeviceInfo.Platform == DevicePlatform.WinUI ? 1.6 : 1.2,
            };
            // The title takes color, size, family and attributes from the style's card-title
            // values. Its text comes from the Card.
            titleLabel.SetBinding(Label.TextColorProperty, BindingHelper.CreateBinding<AssistStyle, Color>("AssistViewCardTitleTextColor", style => style.AssistViewCardTitleTextColor, source: AssistView.AssistStyle));
            titleLabel.SetBinding(Label.FontSizeProperty, BindingHelper.CreateBinding<AssistStyle, double>("AssistViewCardTitleFontSize", style => style.AssistViewCardTitleFontSize, source: AssistView.AssistStyle));
            titleLabel.SetBinding(Label.FontFamilyProperty, BindingHelper.CreateBinding<AssistStyle, string>("AssistViewCardTitleFontFamily", style => style.AssistViewCardTitleFontFamily, source: AssistView.AssistStyle));
            titleLabel.SetBinding(Label.FontAttributesProperty, BindingHelper.CreateBinding<AssistStyle, FontAttributes>("AssistViewCardTitleFontAttributes", style => style.AssistViewCardTitleFontAttributes, source: AssistView.AssistStyle));
            // Unlike the subtitle, the title has no visibility binding, so it stays visible
            // whatever Card.Title holds.
            titleLabel.SetBinding(Label.TextProperty, BindingHelper.CreateBinding<Card, string>("Title", card => card.Title));

            // Each text label uses a line height of 1.6 on WinUI and 1.2 elsewhere, along with
            // word wrapping.
            var subtitleLabel = new SfLabel
            {
                CharacterSpacing = 0.25,
                LineBreakMode = LineBreakMode.WordWrap,
                Margin = new Thickness(4, 6, 0, 0),
                LineHeight = DeviceInfo.Platform == DevicePlatform.WinUI ? 1.6 : 1.2,
            };
            subtitleLabel.SetBinding(Label.TextColorProperty, BindingHelper.CreateBinding<AssistStyle, Color>("AssistViewCardSubtitleTextColor", style => style.AssistViewCardSubtitleTextColor, source: AssistView.AssistStyle));
            subtitleLabel.SetBinding(Label.FontSizeProperty, BindingHelper.CreateBinding<AssistStyle, double>("AssistViewCardSubtitleFontSize", style => style.AssistViewCardSubtitleFontSize, source: AssistView.AssistStyle));
            subtitleLabel.SetBinding(Label.FontFamilyProperty, BindingHelper.CreateBinding<AssistStyle, string>("AssistViewCardSubtitleFontFamily", style => style.AssistViewCardSubtitleFontFamily, source: AssistView.AssistStyle));
            subtitleLabel.SetBinding(Label.FontAttributesProperty, BindingHelper.CreateBinding<AssistStyle, FontAttributes>("AssistViewCardSubtitleFontAttributes", style => style.AssistViewCardSubtitleFontAttributes, source: AssistView.AssistStyle));
            subtitleLabel.SetBinding(Label.TextProperty, BindingHelper.CreateBinding<Card, string>("Subtitle", card => card.Subtitle));
            // The subtitle's visibility is computed from Card.Subtitle by
            // CardSubTitleVisibilityConverter.
            subtitleLabel.SetBinding(VisualElement.IsVisibleProperty, BindingHelper.CreateBinding<Card, string>("Subtitle", card => card.Subtitle, converter: new CardSubTitleVisibilityConverter()));

            // Description label
            var descriptionLabel = new SfLabel
            {
                CharacterSpacing = 0.25,
                LineBreakMode = LineBreakMode.WordWrap,
                Margin = new Thickness(4, 8, 0, 0),
                LineHeight = DeviceInfo.Platform == DevicePlatform.WinUI ? 1.6 : 1.2,
            };
            descriptionLabel.SetBinding(Label.TextColorProperty, BindingHelper.CreateBinding<AssistStyle, Color>("AssistViewCardDescriptionTextColor", style => style.AssistViewCardDescriptionTextColor, source: AssistView.AssistStyle));
            descriptionLabel.SetBinding(Label.FontSizeProperty, BindingHelper.CreateBinding<AssistStyle, double>("AssistViewCardDescriptionFontSize", style => style.AssistViewCardDescriptionFontSize, source: AssistView.AssistStyle));
            descriptionLabel.SetBinding(Label.FontFamilyProperty, BindingHelper.CreateBinding<AssistStyle, string>("AssistViewCardDescriptionFontFamily", style => style.AssistViewCardDescriptionFontFamily, source: AssistView.AssistStyle));
            descriptionLabel.SetBinding(Label.FontAttributesProperty, BindingHelper.CreateBinding<AssistStyle, FontAttributes>("AssistViewCardDescriptionFontAttributes", style => style.AssistViewCardDescriptionFontAttributes, source: AssistView.AssistStyle));
            // The description goes into the grid's only Star row, so it receives whatever height
            // the Auto rows leave.
            descriptionLabel.SetBinding(Label.TextProperty, BindingHelper.CreateBinding<Card, string>("Description", card => card.Description));

            // Card button template
            DataTemplate buttonsTemplate = new DataTemplate(() =>
            {
                // This inner template runs once for each button item of a card, and each button
                // view gets the same AssistView through SetProperties.
                CardButtonView cardButtonView = new CardButtonView()
                {
                    Padding = 0,
                };
                cardButtonView.SetProperties(this.AssistView);

                // The pill shape comes from a corner radius of 20 on a 40-high border: half of 40
                // is 20, so both ends are fully round. The width is fixed at 240.
                var button = new SfBorder
                {
                    StrokeShape = new RoundRectangle { CornerRadius = 20 },
                    WidthRequest = 240,
                    HeightRequest = 40,
                    StrokeThickness = 1,
                };
                button.SetBinding(VisualElement.BackgroundProperty, BindingHelper.CreateBinding<AssistStyle, Brush>("AssistViewCardButtonBackground", style => style.AssistViewCardButtonBackground, source: AssistView.AssistStyle));
                button.SetBinding(Border.StrokeProperty, BindingHelper.CreateBinding<AssistStyle, Color>("AssistViewCardButtonStroke", style => style.AssistViewCardButtonStroke, source: AssistView.AssistStyle));

                var buttonText = new SfLabel
                {
                    VerticalTextAlignment = TextAlignment.Center,
                    HorizontalTextAlignment = TextAlignment.Center,
                    CharacterSpacing = 0.1,
                    LineHeight = DeviceInfo.Platform == DevicePlatform.WinUI ? 1.6 : 1.2,
                };
                button.Content = buttonText;
                buttonText.SetBinding(Label.TextColorProperty, BindingHelper.CreateBinding<AssistStyle, Color>("AssistViewCardButtonTextColor", style => style.AssistViewCardButtonTextColor, source: AssistView.AssistStyle));
                buttonText.SetBinding(Label.FontSizeProperty, BindingHelper.CreateBinding<AssistStyle, double>("AssistViewCardButtonFontSize", style => style.AssistViewCardButtonFontSize, source: AssistView.AssistStyle));
                buttonText.SetBinding(Label.FontFamilyProperty, BindingHelper.CreateBinding<AssistStyle, string>("AssistViewCardButtonFontFamily", style => style.AssistViewCardButtonFontFamily, source: AssistView.AssistStyle));
                buttonText.SetBinding(Label.FontAttributesProperty, BindingHelper.CreateBinding<AssistStyle, FontAttributes>("AssistViewCardButtonFontAttributes", style => style.AssistViewCardButtonFontAttributes, source: AssistView.AssistStyle));
                // The button text binds to CardButton.Title from the button view's binding
                // context, while its look comes from the style.
                buttonText.SetBinding(Label.TextProperty, BindingHelper.CreateBinding<CardButton, string>("Title", button => button.Title));

                cardButtonView.Content = button;
                return cardButtonView;
            });

            // The 16 top margin separates the buttons from the description, and End alignment
            // keeps them at the bottom of their row.
            var cardButtonStack = new CardButtonStack
            {
                Margin = new Thickness(0, 16, 0, 0),
                VerticalOptions = LayoutOptions.End
            };

            // Every button in the stack is built by the template above.
            cardButtonStack.ItemTemplate = buttonsTemplate;

            // Card content grid
            var cardContent = new SfGrid
            {
                WidthRequest = 284,
                RowDefinitions = new RowDefinitionCollection
                {
                    new RowDefinition { Height = GridLength.Auto },
                    new RowDefinition { Height = GridLength.Auto },
                    new RowDefinition { Height = GridLength.Auto },
                    new RowDefinition { Height = GridLength.Star},
                    new RowDefinition { Height = GridLength.Auto }
                }
            };

            // The grid has five rows in this order: image (Auto), title (Auto), subtitle (Auto),
            // description (Star) and buttons (Auto). Its 284 width matches the image.
            cardContent.Children.Add(cardImageFrame);
            cardContent.Children.Add(titleLabel);
            cardContent.Children.Add(subtitleLabel);
            cardContent.Children.Add(descriptionLabel);
            cardContent.Children.Add(cardButtonStack);

            // Row placement comes from these calls, not from the order of Add. Moving a child to
            // another row only needs its index changed here.
            Grid.SetRow(cardImageFrame, 0);
            Grid.SetRow(titleLabel, 1);
            Grid.SetRow(subtitleLabel, 2);
            Grid.SetRow(descriptionLabel, 3);
            Grid.SetRow(cardButtonStack, 4);

            // The nesting is CardItemView, then the bordered card frame, then the content grid.
            responseCardFrame.Content = cardContent;
            cardItemView.Content = responseCardFrame;
            return cardItemView;
        });

        // BindableLayout builds one view from this template for each item in cardStackView's
        // items.
        BindableLayout.SetItemTemplate(this.cardStackView, messageContentTemplate);
    }
}
