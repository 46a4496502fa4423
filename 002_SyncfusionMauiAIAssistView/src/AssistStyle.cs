namespace Syncfusion.Maui.AIAssistView
{
    /// <summary>
    /// The look of an AI assist view and its parts: the colours, fonts and sizes its views bind to.
    /// Each value is a bindable property, so a change reaches every view bound to it.
    /// </summary>
    internal sealed class AssistStyle : Element
    {
        /// <summary>Identifies the <see cref="AIAssistViewBackground"/> bindable property.</summary>
        public static readonly BindableProperty AIAssistViewBackgroundProperty = BrushProperty(nameof(AIAssistViewBackground), Colors.Transparent);

        /// <summary>Identifies the <see cref="InputViewBackground"/> bindable property.</summary>
        public static readonly BindableProperty InputViewBackgroundProperty = BrushProperty(nameof(InputViewBackground), Colors.Transparent);

        /// <summary>Identifies the <see cref="RequestItemBackground"/> bindable property.</summary>
        public static readonly BindableProperty RequestItemBackgroundProperty = BrushProperty(nameof(RequestItemBackground), Color.FromArgb("#E8DEF8"));

        /// <summary>Identifies the <see cref="ResponseItemBackground"/> bindable property.</summary>
        public static readonly BindableProperty ResponseItemBackgroundProperty = BrushProperty(nameof(ResponseItemBackground), Colors.Transparent);

        /// <summary>Identifies the <see cref="RequestItemTextColor"/> bindable property.</summary>
        public static readonly BindableProperty RequestItemTextColorProperty = Create(nameof(RequestItemTextColor), typeof(Color), Color.FromArgb("#1C1B1F"));

        /// <summary>Identifies the <see cref="RequestItemFontAttributes"/> bindable property.</summary>
        public static readonly BindableProperty RequestItemFontAttributesProperty = Create(nameof(RequestItemFontAttributes), typeof(FontAttributes), FontAttributes.None);

        /// <summary>Identifies the <see cref="RequestItemFontSize"/> bindable property.</summary>
        public static readonly BindableProperty RequestItemFontSizeProperty = Create(nameof(RequestItemFontSize), typeof(double), 14d);

        /// <summary>Identifies the <see cref="RequestItemFontFamily"/> bindable property.</summary>
        public static readonly BindableProperty RequestItemFontFamilyProperty = Create(nameof(RequestItemFontFamily), typeof(string), null);

        /// <summary>Identifies the <see cref="RequestItemAuthorTextColor"/> bindable property.</summary>
        public static readonly BindableProperty RequestItemAuthorTextColorProperty = Create(nameof(RequestItemAuthorTextColor), typeof(Color), Color.FromArgb("#49454F"));

        /// <summary>Identifies the <see cref="RequestItemAuthorFontAttributes"/> bindable property.</summary>
        public static readonly BindableProperty RequestItemAuthorFontAttributesProperty = Create(nameof(RequestItemAuthorFontAttributes), typeof(FontAttributes), FontAttributes.None);

        /// <summary>Identifies the <see cref="RequestItemAuthorFontSize"/> bindable property.</summary>
        public static readonly BindableProperty RequestItemAuthorFontSizeProperty = Create(nameof(RequestItemAuthorFontSize), typeof(double), 12d);

        /// <summary>Identifies the <see cref="RequestItemAuthorFontFamily"/> bindable property.</summary>
        public static readonly BindableProperty RequestItemAuthorFontFamilyProperty = Create(nameof(RequestItemAuthorFontFamily), typeof(string), null);

        /// <summary>Identifies the <see cref="ResponseItemTextColor"/> bindable property.</summary>
        public static readonly BindableProperty ResponseItemTextColorProperty = Create(nameof(ResponseItemTextColor), typeof(Color), Color.FromArgb("#1C1B1F"));

        /// <summary>Identifies the <see cref="ResponseItemFontAttributes"/> bindable property.</summary>
        public static readonly BindableProperty ResponseItemFontAttributesProperty = Create(nameof(ResponseItemFontAttributes), typeof(FontAttributes), FontAttributes.None);

        /// <summary>Identifies the <see cref="ResponseItemFontSize"/> bindable property.</summary>
        public static readonly BindableProperty ResponseItemFontSizeProperty = Create(nameof(ResponseItemFontSize), typeof(double), 14d);

        /// <summary>Identifies the <see cref="ResponseItemFontFamily"/> bindable property.</summary>
        public static readonly BindableProperty ResponseItemFontFamilyProperty = Create(nameof(ResponseItemFontFamily), typeof(string), null);

        /// <summary>Identifies the <see cref="ResponseItemAuthorTextColor"/> bindable property.</summary>
        public static readonly BindableProperty ResponseItemAuthorTextColorProperty = Create(nameof(ResponseItemAuthorTextColor), typeof(Color), Color.FromArgb("#49454F"));

        /// <summary>Identifies the <see cref="ResponseItemAuthorFontAttributes"/> bindable property.</summary>
        public static readonly BindableProperty ResponseItemAuthorFontAttributesProperty = Create(nameof(ResponseItemAuthorFontAttributes), typeof(FontAttributes), FontAttributes.None);

        /// <summary>Identifies the <see cref="ResponseItemAuthorFontSize"/> bindable property.</summary>
        public static readonly BindableProperty ResponseItemAuthorFontSizeProperty = Create(nameof(ResponseItemAuthorFontSize), typeof(double), 12d);

        /// <summary>Identifies the <see cref="ResponseItemAuthorFontFamily"/> bindable property.</summary>
        public static readonly BindableProperty ResponseItemAuthorFontFamilyProperty = Create(nameof(ResponseItemAuthorFontFamily), typeof(string), null);

        /// <summary>Identifies the <see cref="RequestHyperlinkColor"/> bindable property.</summary>
        public static readonly BindableProperty RequestHyperlinkColorProperty = Create(nameof(RequestHyperlinkColor), typeof(Color), Color.FromArgb("#0B57D0"));

        /// <summary>Identifies the <see cref="ResponseHyperlinkColor"/> bindable property.</summary>
        public static readonly BindableProperty ResponseHyperlinkColorProperty = Create(nameof(ResponseHyperlinkColor), typeof(Color), Color.FromArgb("#0B57D0"));

        /// <summary>Identifies the <see cref="HeaderTextColor"/> bindable property.</summary>
        public static readonly BindableProperty HeaderTextColorProperty = Create(nameof(HeaderTextColor), typeof(Color), Color.FromArgb("#1C1B1F"));

        /// <summary>Identifies the <see cref="HeaderFontAttributes"/> bindable property.</summary>
        public static readonly BindableProperty HeaderFontAttributesProperty = Create(nameof(HeaderFontAttributes), typeof(FontAttributes), FontAttributes.None);

        /// <summary>Identifies the <see cref="HeaderFontSize"/> bindable property.</summary>
        public static readonly BindableProperty HeaderFontSizeProperty = Create(nameof(HeaderFontSize), typeof(double), 20d);

        /// <summary>Identifies the <see cref="HeaderFontFamily"/> bindable property.</summary>
        public static readonly BindableProperty HeaderFontFamilyProperty = Create(nameof(HeaderFontFamily), typeof(string), null);

        /// <summary>Identifies the <see cref="AssistViewEditorBackground"/> bindable property.</summary>
        public static readonly BindableProperty AssistViewEditorBackgroundProperty = BrushProperty(nameof(AssistViewEditorBackground), Colors.Transparent);

        /// <summary>Identifies the <see cref="AssistViewEditorTextColor"/> bindable property.</summary>
        public static readonly BindableProperty AssistViewEditorTextColorProperty = Create(nameof(AssistViewEditorTextColor), typeof(Color), Color.FromArgb("#1C1B1F"));

        /// <summary>Identifies the <see cref="AssistViewEditorPlaceholderTextColor"/> bindable property.</summary>
        public static readonly BindableProperty AssistViewEditorPlaceholderTextColorProperty = Create(nameof(AssistViewEditorPlaceholderTextColor), typeof(Color), Color.FromArgb("#49454F"));

        /// <summary>Identifies the <see cref="AssistViewEditorFontAttributes"/> bindable property.</summary>
        public static readonly BindableProperty AssistViewEditorFontAttributesProperty = Create(nameof(AssistViewEditorFontAttributes), typeof(FontAttributes), FontAttributes.None);

        /// <summary>Identifies the <see cref="AssistViewEditorFontSize"/> bindable property.</summary>
        public static readonly BindableProperty AssistViewEditorFontSizeProperty = Create(nameof(AssistViewEditorFontSize), typeof(double), 14d);

        /// <summary>Identifies the <see cref="AssistViewEditorFontFamily"/> bindable property.</summary>
        public static readonly BindableProperty AssistViewEditorFontFamilyProperty = Create(nameof(AssistViewEditorFontFamily), typeof(string), null);

        /// <summary>Identifies the <see cref="AssistViewEditorStroke"/> bindable property.</summary>
        public static readonly BindableProperty AssistViewEditorStrokeProperty = BrushProperty(nameof(AssistViewEditorStroke), Color.FromArgb("#79747E"));

        /// <summary>Identifies the <see cref="AssistViewFocusedEditorStroke"/> bindable property.</summary>
        public static readonly BindableProperty AssistViewFocusedEditorStrokeProperty = BrushProperty(nameof(AssistViewFocusedEditorStroke), Color.FromArgb("#6750A4"));

        /// <summary>Identifies the <see cref="SendButtonIconColor"/> bindable property.</summary>
        public static readonly BindableProperty SendButtonIconColorProperty = Create(nameof(SendButtonIconColor), typeof(Color), Color.FromArgb("#6750A4"));

        /// <summary>Identifies the <see cref="DisabledSendButtonIconColor"/> bindable property.</summary>
        public static readonly BindableProperty DisabledSendButtonIconColorProperty = Create(nameof(DisabledSendButtonIconColor), typeof(Color), Color.FromArgb("#611C1B1F"));

        /// <summary>Identifies the <see cref="NormalActionViewIconColor"/> bindable property.</summary>
        public static readonly BindableProperty NormalActionViewIconColorProperty = Create(nameof(NormalActionViewIconColor), typeof(Color), Color.FromArgb("#49454F"));

        /// <summary>Identifies the <see cref="NormalActionViewBackground"/> bindable property.</summary>
        public static readonly BindableProperty NormalActionViewBackgroundProperty = Create(nameof(NormalActionViewBackground), typeof(Color), Colors.Transparent);

        /// <summary>Identifies the <see cref="HoverActionViewBackground"/> bindable property.</summary>
        public static readonly BindableProperty HoverActionViewBackgroundProperty = Create(nameof(HoverActionViewBackground), typeof(Color), Color.FromArgb("#141C1B1F"));

        /// <summary>Identifies the <see cref="PressedActionViewBackground"/> bindable property.</summary>
        public static readonly BindableProperty PressedActionViewBackgroundProperty = Create(nameof(PressedActionViewBackground), typeof(Color), Color.FromArgb("#1F1C1B1F"));

        /// <summary>Identifies the <see cref="SelectedLikeIconColor"/> bindable property.</summary>
        public static readonly BindableProperty SelectedLikeIconColorProperty = Create(nameof(SelectedLikeIconColor), typeof(Color), Color.FromArgb("#6750A4"));

        /// <summary>Identifies the <see cref="SelectedDislikeIconColor"/> bindable property.</summary>
        public static readonly BindableProperty SelectedDislikeIconColorProperty = Create(nameof(SelectedDislikeIconColor), typeof(Color), Color.FromArgb("#6750A4"));

        /// <summary>Identifies the <see cref="AssistViewSelectionTextHighLightColor"/> bindable property.</summary>
        public static readonly BindableProperty AssistViewSelectionTextHighLightColorProperty = Create(nameof(AssistViewSelectionTextHighLightColor), typeof(Color), Color.FromArgb("#4D6750A4"));

        /// <summary>Identifies the <see cref="AssistViewHeaderSuggestionBackground"/> bindable property.</summary>
        public static readonly BindableProperty AssistViewHeaderSuggestionBackgroundProperty = BrushProperty(nameof(AssistViewHeaderSuggestionBackground), Colors.Transparent);

        /// <summary>Identifies the <see cref="AssistViewHeaderSuggestionItemBackground"/> bindable property.</summary>
        public static readonly BindableProperty AssistViewHeaderSuggestionItemBackgroundProperty = BrushProperty(nameof(AssistViewHeaderSuggestionItemBackground), Color.FromArgb("#F7F2FB"));

        /// <summary>Identifies the <see cref="AssistViewHeaderSuggestionItemStroke"/> bindable property.</summary>
        public static readonly BindableProperty AssistViewHeaderSuggestionItemStrokeProperty = BrushProperty(nameof(AssistViewHeaderSuggestionItemStroke), Color.FromArgb("#CAC4D0"));

        /// <summary>Identifies the <see cref="AssistViewHeaderSuggestionItemStrokeThickness"/> bindable property.</summary>
        public static readonly BindableProperty AssistViewHeaderSuggestionItemStrokeThicknessProperty = Create(nameof(AssistViewHeaderSuggestionItemStrokeThickness), typeof(double), 1d);

        /// <summary>Identifies the <see cref="AssistViewHeaderSuggestionItemTextColor"/> bindable property.</summary>
        public static readonly BindableProperty AssistViewHeaderSuggestionItemTextColorProperty = Create(nameof(AssistViewHeaderSuggestionItemTextColor), typeof(Color), Color.FromArgb("#1C1B1F"));

        /// <summary>Identifies the <see cref="AssistViewHeaderSuggestionItemFontAttribute"/> bindable property.</summary>
        public static readonly BindableProperty AssistViewHeaderSuggestionItemFontAttributeProperty = Create(nameof(AssistViewHeaderSuggestionItemFontAttribute), typeof(FontAttributes), FontAttributes.None);

        /// <summary>Identifies the <see cref="AssistViewHeaderSuggestionItemFontSize"/> bindable property.</summary>
        public static readonly BindableProperty AssistViewHeaderSuggestionItemFontSizeProperty = Create(nameof(AssistViewHeaderSuggestionItemFontSize), typeof(double), 14d);

        /// <summary>Identifies the <see cref="AssistViewHeaderSuggestionItemFontFamily"/> bindable property.</summary>
        public static readonly BindableProperty AssistViewHeaderSuggestionItemFontFamilyProperty = Create(nameof(AssistViewHeaderSuggestionItemFontFamily), typeof(string), null);

        /// <summary>Identifies the <see cref="AssistViewSuggestionListBackground"/> bindable property.</summary>
        public static readonly BindableProperty AssistViewSuggestionListBackgroundProperty = BrushProperty(nameof(AssistViewSuggestionListBackground), Colors.Transparent);

        /// <summary>Identifies the <see cref="AssistViewSuggestionListItemBackground"/> bindable property.</summary>
        public static readonly BindableProperty AssistViewSuggestionListItemBackgroundProperty = BrushProperty(nameof(AssistViewSuggestionListItemBackground), Color.FromArgb("#F7F2FB"));

        /// <summary>Identifies the <see cref="AssistViewSuggestionListItemTextColor"/> bindable property.</summary>
        public static readonly BindableProperty AssistViewSuggestionListItemTextColorProperty = Create(nameof(AssistViewSuggestionListItemTextColor), typeof(Color), Color.FromArgb("#1C1B1F"));

        /// <summary>Identifies the <see cref="AssistViewSuggestionListItemFontSize"/> bindable property.</summary>
        public static readonly BindableProperty AssistViewSuggestionListItemFontSizeProperty = Create(nameof(AssistViewSuggestionListItemFontSize), typeof(double), 14d);

        /// <summary>Identifies the <see cref="AssistViewSuggestionListItemFontFamily"/> bindable property.</summary>
        public static readonly BindableProperty AssistViewSuggestionListItemFontFamilyProperty = Create(nameof(AssistViewSuggestionListItemFontFamily), typeof(string), null);

        /// <summary>Identifies the <see cref="AssistViewStopRespondingBackground"/> bindable property.</summary>
        public static readonly BindableProperty AssistViewStopRespondingBackgroundProperty = BrushProperty(nameof(AssistViewStopRespondingBackground), Color.FromArgb("#FFFBFE"));

        /// <summary>Identifies the <see cref="AssistViewStopRespondingStroke"/> bindable property.</summary>
        public static readonly BindableProperty AssistViewStopRespondingStrokeProperty = BrushProperty(nameof(AssistViewStopRespondingStroke), Color.FromArgb("#CAC4D0"));

        /// <summary>Identifies the <see cref="AssistViewStopRespondingStrokeThickness"/> bindable property.</summary>
        public static readonly BindableProperty AssistViewStopRespondingStrokeThicknessProperty = Create(nameof(AssistViewStopRespondingStrokeThickness), typeof(double), 1d);

        /// <summary>Identifies the <see cref="AssistViewStopRespondingTextColor"/> bindable property.</summary>
        public static readonly BindableProperty AssistViewStopRespondingTextColorProperty = Create(nameof(AssistViewStopRespondingTextColor), typeof(Color), Color.FromArgb("#6750A4"));

        /// <summary>Identifies the <see cref="AssistViewStopRespondingIconColor"/> bindable property.</summary>
        public static readonly BindableProperty AssistViewStopRespondingIconColorProperty = Create(nameof(AssistViewStopRespondingIconColor), typeof(Color), Color.FromArgb("#6750A4"));

        /// <summary>Identifies the <see cref="AssistViewStopRespondingFontAttributes"/> bindable property.</summary>
        public static readonly BindableProperty AssistViewStopRespondingFontAttributesProperty = Create(nameof(AssistViewStopRespondingFontAttributes), typeof(FontAttributes), FontAttributes.None);

        /// <summary>Identifies the <see cref="AssistViewStopRespondingFontSize"/> bindable property.</summary>
        public static readonly BindableProperty AssistViewStopRespondingFontSizeProperty = Create(nameof(AssistViewStopRespondingFontSize), typeof(double), 14d);

        /// <summary>Identifies the <see cref="AssistViewStopRespondingFontFamily"/> bindable property.</summary>
        public static readonly BindableProperty AssistViewStopRespondingFontFamilyProperty = Create(nameof(AssistViewStopRespondingFontFamily), typeof(string), null);

        /// <summary>Identifies the <see cref="StopRespondingViewHeight"/> bindable property.</summary>
        public static readonly BindableProperty StopRespondingViewHeightProperty = Create(nameof(StopRespondingViewHeight), typeof(double), 64d);

        /// <summary>Identifies the <see cref="AssistViewErrorIcon"/> bindable property.</summary>
        public static readonly BindableProperty AssistViewErrorIconProperty = Create(nameof(AssistViewErrorIcon), typeof(string), "\ue7e4");

        /// <summary>Identifies the <see cref="AssistViewErrorIconColor"/> bindable property.</summary>
        public static readonly BindableProperty AssistViewErrorIconColorProperty = Create(nameof(AssistViewErrorIconColor), typeof(Color), Color.FromArgb("#B3261E"));

        /// <summary>Identifies the <see cref="AssistViewErrorIconFontAttributes"/> bindable property.</summary>
        public static readonly BindableProperty AssistViewErrorIconFontAttributesProperty = Create(nameof(AssistViewErrorIconFontAttributes), typeof(FontAttributes), FontAttributes.None);

        /// <summary>Identifies the <see cref="AssistViewErrorIconFontSize"/> bindable property.</summary>
        public static readonly BindableProperty AssistViewErrorIconFontSizeProperty = Create(nameof(AssistViewErrorIconFontSize), typeof(double), 16d);

        /// <summary>Identifies the <see cref="AssistViewErrorIconFontFamily"/> bindable property.</summary>
        public static readonly BindableProperty AssistViewErrorIconFontFamilyProperty = Create(nameof(AssistViewErrorIconFontFamily), typeof(string), "MauiMaterialAssets");

        /// <summary>Identifies the <see cref="AssistViewErrorMessageTextColor"/> bindable property.</summary>
        public static readonly BindableProperty AssistViewErrorMessageTextColorProperty = Create(nameof(AssistViewErrorMessageTextColor), typeof(Color), Color.FromArgb("#B3261E"));

        /// <summary>Identifies the <see cref="AssistViewErrorMessageFontAttributes"/> bindable property.</summary>
        public static readonly BindableProperty AssistViewErrorMessageFontAttributesProperty = Create(nameof(AssistViewErrorMessageFontAttributes), typeof(FontAttributes), FontAttributes.None);

        /// <summary>Identifies the <see cref="AssistViewErrorMessageFontSize"/> bindable property.</summary>
        public static readonly BindableProperty AssistViewErrorMessageFontSizeProperty = Create(nameof(AssistViewErrorMessageFontSize), typeof(double), 14d);

        /// <summary>Identifies the <see cref="AssistViewErrorMessageFontFamily"/> bindable property.</summary>
        public static readonly BindableProperty AssistViewErrorMessageFontFamilyProperty = Create(nameof(AssistViewErrorMessageFontFamily), typeof(string), null);

        /// <summary>Identifies the <see cref="AssistViewHyperlinkDescriptionBackground"/> bindable property.</summary>
        public static readonly BindableProperty AssistViewHyperlinkDescriptionBackgroundProperty = BrushProperty(nameof(AssistViewHyperlinkDescriptionBackground), Color.FromArgb("#F7F2FB"));

        /// <summary>Identifies the <see cref="AssistViewHyperlinkMetaTitleTextColor"/> bindable property.</summary>
        public static readonly BindableProperty AssistViewHyperlinkMetaTitleTextColorProperty = Create(nameof(AssistViewHyperlinkMetaTitleTextColor), typeof(Color), Color.FromArgb("#1C1B1F"));

        /// <summary>Identifies the <see cref="AssistViewHyperlinkDescriptionTextColor"/> bindable property.</summary>
        public static readonly BindableProperty AssistViewHyperlinkDescriptionTextColorProperty = Create(nameof(AssistViewHyperlinkDescriptionTextColor), typeof(Color), Color.FromArgb("#49454F"));

        /// <summary>Identifies the <see cref="AssistViewCardBackground"/> bindable property.</summary>
        public static readonly BindableProperty AssistViewCardBackgroundProperty = BrushProperty(nameof(AssistViewCardBackground), Color.FromArgb("#FFFFFF"));

        /// <summary>Identifies the <see cref="AssistViewCardStroke"/> bindable property.</summary>
        public static readonly BindableProperty AssistViewCardStrokeProperty = Create(nameof(AssistViewCardStroke), typeof(Color), Color.FromArgb("#CAC4D0"));

        /// <summary>Identifies the <see cref="AssistViewCardTitleTextColor"/> bindable property.</summary>
        public static readonly BindableProperty AssistViewCardTitleTextColorProperty = Create(nameof(AssistViewCardTitleTextColor), typeof(Color), Color.FromArgb("#1C1B1F"));

        /// <summary>Identifies the <see cref="AssistViewCardTitleFontAttributes"/> bindable property.</summary>
        public static readonly BindableProperty AssistViewCardTitleFontAttributesProperty = Create(nameof(AssistViewCardTitleFontAttributes), typeof(FontAttributes), FontAttributes.None);

        /// <summary>Identifies the <see cref="AssistViewCardTitleFontSize"/> bindable property.</summary>
        public static readonly BindableProperty AssistViewCardTitleFontSizeProperty = Create(nameof(AssistViewCardTitleFontSize), typeof(double), 16d);

        /// <summary>Identifies the <see cref="AssistViewCardTitleFontFamily"/> bindable property.</summary>
        public static readonly BindableProperty AssistViewCardTitleFontFamilyProperty = Create(nameof(AssistViewCardTitleFontFamily), typeof(string), null);

        /// <summary>Identifies the <see cref="AssistViewCardSubtitleTextColor"/> bindable property.</summary>
        public static readonly BindableProperty AssistViewCardSubtitleTextColorProperty = Create(nameof(AssistViewCardSubtitleTextColor), typeof(Color), Color.FromArgb("#49454F"));

        /// <summary>Identifies the <see cref="AssistViewCardSubtitleFontAttributes"/> bindable property.</summary>
        public static readonly BindableProperty AssistViewCardSubtitleFontAttributesProperty = Create(nameof(AssistViewCardSubtitleFontAttributes), typeof(FontAttributes), FontAttributes.None);

        /// <summary>Identifies the <see cref="AssistViewCardSubtitleFontSize"/> bindable property.</summary>
        public static readonly BindableProperty AssistViewCardSubtitleFontSizeProperty = Create(nameof(AssistViewCardSubtitleFontSize), typeof(double), 14d);

        /// <summary>Identifies the <see cref="AssistViewCardSubtitleFontFamily"/> bindable property.</summary>
        public static readonly BindableProperty AssistViewCardSubtitleFontFamilyProperty = Create(nameof(AssistViewCardSubtitleFontFamily), typeof(string), null);

        /// <summary>Identifies the <see cref="AssistViewCardDescriptionTextColor"/> bindable property.</summary>
        public static readonly BindableProperty AssistViewCardDescriptionTextColorProperty = Create(nameof(AssistViewCardDescriptionTextColor), typeof(Color), Color.FromArgb("#49454F"));

        /// <summary>Identifies the <see cref="AssistViewCardDescriptionFontAttributes"/> bindable property.</summary>
        public static readonly BindableProperty AssistViewCardDescriptionFontAttributesProperty = Create(nameof(AssistViewCardDescriptionFontAttributes), typeof(FontAttributes), FontAttributes.None);

        /// <summary>Identifies the <see cref="AssistViewCardDescriptionFontSize"/> bindable property.</summary>
        public static readonly BindableProperty AssistViewCardDescriptionFontSizeProperty = Create(nameof(AssistViewCardDescriptionFontSize), typeof(double), 14d);

        /// <summary>Identifies the <see cref="AssistViewCardDescriptionFontFamily"/> bindable property.</summary>
        public static readonly BindableProperty AssistViewCardDescriptionFontFamilyProperty = Create(nameof(AssistViewCardDescriptionFontFamily), typeof(string), null);

        /// <summary>Identifies the <see cref="AssistViewCardButtonBackground"/> bindable property.</summary>
        public static readonly BindableProperty AssistViewCardButtonBackgroundProperty = BrushProperty(nameof(AssistViewCardButtonBackground), Colors.Transparent);

        /// <summary>Identifies the <see cref="AssistViewCardButtonStroke"/> bindable property.</summary>
        public static readonly BindableProperty AssistViewCardButtonStrokeProperty = Create(nameof(AssistViewCardButtonStroke), typeof(Color), Color.FromArgb("#79747E"));

        /// <summary>Identifies the <see cref="AssistViewCardButtonTextColor"/> bindable property.</summary>
        public static readonly BindableProperty AssistViewCardButtonTextColorProperty = Create(nameof(AssistViewCardButtonTextColor), typeof(Color), Color.FromArgb("#6750A4"));

        /// <summary>Identifies the <see cref="AssistViewCardButtonFontAttributes"/> bindable property.</summary>
        public static readonly BindableProperty AssistViewCardButtonFontAttributesProperty = Create(nameof(AssistViewCardButtonFontAttributes), typeof(FontAttributes), FontAttributes.None);

        /// <summary>Identifies the <see cref="AssistViewCardButtonFontSize"/> bindable property.</summary>
        public static readonly BindableProperty AssistViewCardButtonFontSizeProperty = Create(nameof(AssistViewCardButtonFontSize), typeof(double), 14d);

        /// <summary>Identifies the <see cref="AssistViewCardButtonFontFamily"/> bindable property.</summary>
        public static readonly BindableProperty AssistViewCardButtonFontFamilyProperty = Create(nameof(AssistViewCardButtonFontFamily), typeof(string), null);

        /// <summary>
        /// Initializes a new instance of the <see cref="AssistStyle"/> class.
        /// </summary>
        /// <param name="assistView">The assist view the style belongs to, which becomes its parent.</param>
        public AssistStyle(SfAIAssistView assistView)
        {
            this.Parent = assistView;
        }

        /// <summary>Gets or sets the background of the whole view.</summary>
        public Brush AIAssistViewBackground { get => (Brush)this.GetValue(AIAssistViewBackgroundProperty); set => this.SetValue(AIAssistViewBackgroundProperty, value); }

        /// <summary>Gets or sets the input view background.</summary>
        public Brush InputViewBackground { get => (Brush)this.GetValue(InputViewBackgroundProperty); set => this.SetValue(InputViewBackgroundProperty, value); }

        /// <summary>Gets or sets the request item background.</summary>
        public Brush RequestItemBackground { get => (Brush)this.GetValue(RequestItemBackgroundProperty); set => this.SetValue(RequestItemBackgroundProperty, value); }

        /// <summary>Gets or sets the response item background.</summary>
        public Brush ResponseItemBackground { get => (Brush)this.GetValue(ResponseItemBackgroundProperty); set => this.SetValue(ResponseItemBackgroundProperty, value); }

        /// <summary>Gets or sets the request item text color.</summary>
        public Color RequestItemTextColor { get => (Color)this.GetValue(RequestItemTextColorProperty); set => this.SetValue(RequestItemTextColorProperty, value); }

        /// <summary>Gets or sets the request item font attributes.</summary>
        public FontAttributes RequestItemFontAttributes { get => (FontAttributes)this.GetValue(RequestItemFontAttributesProperty); set => this.SetValue(RequestItemFontAttributesProperty, value); }

        /// <summary>Gets or sets the request item font size.</summary>
        public double RequestItemFontSize { get => (double)this.GetValue(RequestItemFontSizeProperty); set => this.SetValue(RequestItemFontSizeProperty, value); }

        /// <summary>Gets or sets the request item font family.</summary>
        public string? RequestItemFontFamily { get => (string?)this.GetValue(RequestItemFontFamilyProperty); set => this.SetValue(RequestItemFontFamilyProperty, value); }

        /// <summary>Gets or sets the request item author text color.</summary>
        public Color RequestItemAuthorTextColor { get => (Color)this.GetValue(RequestItemAuthorTextColorProperty); set => this.SetValue(RequestItemAuthorTextColorProperty, value); }

        /// <summary>Gets or sets the request item author font attributes.</summary>
        public FontAttributes RequestItemAuthorFontAttributes { get => (FontAttributes)this.GetValue(RequestItemAuthorFontAttributesProperty); set => this.SetValue(RequestItemAuthorFontAttributesProperty, value); }

        /// <summary>Gets or sets the request item author font size.</summary>
        public double RequestItemAuthorFontSize { get => (double)this.GetValue(RequestItemAuthorFontSizeProperty); set => this.SetValue(RequestItemAuthorFontSizeProperty, value); }

        /// <summary>Gets or sets the request item author font family.</summary>
        public string? RequestItemAuthorFontFamily { get => (string?)this.GetValue(RequestItemAuthorFontFamilyProperty); set => this.SetValue(RequestItemAuthorFontFamilyProperty, value); }

        /// <summary>Gets or sets the response item text color.</summary>
        public Color ResponseItemTextColor { get => (Color)this.GetValue(ResponseItemTextColorProperty); set => this.SetValue(ResponseItemTextColorProperty, value); }

        /// <summary>Gets or sets the response item font attributes.</summary>
        public FontAttributes ResponseItemFontAttributes { get => (FontAttributes)this.GetValue(ResponseItemFontAttributesProperty); set => this.SetValue(ResponseItemFontAttributesProperty, value); }

        /// <summary>Gets or sets the response item font size.</summary>
        public double ResponseItemFontSize { get => (double)this.GetValue(ResponseItemFontSizeProperty); set => this.SetValue(ResponseItemFontSizeProperty, value); }

        /// <summary>Gets or sets the response item font family.</summary>
        public string? ResponseItemFontFamily { get => (string?)this.GetValue(ResponseItemFontFamilyProperty); set => this.SetValue(ResponseItemFontFamilyProperty, value); }

        /// <summary>Gets or sets the response item author text color.</summary>
        public Color ResponseItemAuthorTextColor { get => (Color)this.GetValue(ResponseItemAuthorTextColorProperty); set => this.SetValue(ResponseItemAuthorTextColorProperty, value); }

        /// <summary>Gets or sets the response item author font attributes.</summary>
        public FontAttributes ResponseItemAuthorFontAttributes { get => (FontAttributes)this.GetValue(ResponseItemAuthorFontAttributesProperty); set => this.SetValue(ResponseItemAuthorFontAttributesProperty, value); }

        /// <summary>Gets or sets the response item author font size.</summary>
        public double ResponseItemAuthorFontSize { get => (double)this.GetValue(ResponseItemAuthorFontSizeProperty); set => this.SetValue(ResponseItemAuthorFontSizeProperty, value); }

        /// <summary>Gets or sets the response item author font family.</summary>
        public string? ResponseItemAuthorFontFamily { get => (string?)this.GetValue(ResponseItemAuthorFontFamilyProperty); set => this.SetValue(ResponseItemAuthorFontFamilyProperty, value); }

        /// <summary>Gets or sets the request hyperlink color.</summary>
        public Color RequestHyperlinkColor { get => (Color)this.GetValue(RequestHyperlinkColorProperty); set => this.SetValue(RequestHyperlinkColorProperty, value); }

        /// <summary>Gets or sets the response hyperlink color.</summary>
        public Color ResponseHyperlinkColor { get => (Color)this.GetValue(ResponseHyperlinkColorProperty); set => this.SetValue(ResponseHyperlinkColorProperty, value); }

        /// <summary>Gets or sets the header text color.</summary>
        public Color HeaderTextColor { get => (Color)this.GetValue(HeaderTextColorProperty); set => this.SetValue(HeaderTextColorProperty, value); }

        /// <summary>Gets or sets the header font attributes.</summary>
        public FontAttributes HeaderFontAttributes { get => (FontAttributes)this.GetValue(HeaderFontAttributesProperty); set => this.SetValue(HeaderFontAttributesProperty, value); }

        /// <summary>Gets or sets the header font size.</summary>
        public double HeaderFontSize { get => (double)this.GetValue(HeaderFontSizeProperty); set => this.SetValue(HeaderFontSizeProperty, value); }

        /// <summary>Gets or sets the header font family.</summary>
        public string? HeaderFontFamily { get => (string?)this.GetValue(HeaderFontFamilyProperty); set => this.SetValue(HeaderFontFamilyProperty, value); }

        /// <summary>Gets or sets the editor background.</summary>
        public Brush AssistViewEditorBackground { get => (Brush)this.GetValue(AssistViewEditorBackgroundProperty); set => this.SetValue(AssistViewEditorBackgroundProperty, value); }

        /// <summary>Gets or sets the editor text color.</summary>
        public Color AssistViewEditorTextColor { get => (Color)this.GetValue(AssistViewEditorTextColorProperty); set => this.SetValue(AssistViewEditorTextColorProperty, value); }

        /// <summary>Gets or sets the editor placeholder text color.</summary>
        public Color AssistViewEditorPlaceholderTextColor { get => (Color)this.GetValue(AssistViewEditorPlaceholderTextColorProperty); set => this.SetValue(AssistViewEditorPlaceholderTextColorProperty, value); }

        /// <summary>Gets or sets the editor font attributes.</summary>
        public FontAttributes AssistViewEditorFontAttributes { get => (FontAttributes)this.GetValue(AssistViewEditorFontAttributesProperty); set => this.SetValue(AssistViewEditorFontAttributesProperty, value); }

        /// <summary>Gets or sets the editor font size.</summary>
        public double AssistViewEditorFontSize { get => (double)this.GetValue(AssistViewEditorFontSizeProperty); set => this.SetValue(AssistViewEditorFontSizeProperty, value); }

        /// <summary>Gets or sets the editor font family.</summary>
        public string? AssistViewEditorFontFamily { get => (string?)this.GetValue(AssistViewEditorFontFamilyProperty); set => this.SetValue(AssistViewEditorFontFamilyProperty, value); }

        /// <summary>Gets or sets the editor stroke.</summary>
        public Brush AssistViewEditorStroke { get => (Brush)this.GetValue(AssistViewEditorStrokeProperty); set => this.SetValue(AssistViewEditorStrokeProperty, value); }

        /// <summary>Gets or sets the focused editor stroke.</summary>
        public Brush AssistViewFocusedEditorStroke { get => (Brush)this.GetValue(AssistViewFocusedEditorStrokeProperty); set => this.SetValue(AssistViewFocusedEditorStrokeProperty, value); }

        /// <summary>Gets or sets the send button icon color.</summary>
        public Color SendButtonIconColor { get => (Color)this.GetValue(SendButtonIconColorProperty); set => this.SetValue(SendButtonIconColorProperty, value); }

        /// <summary>Gets or sets the disabled send button icon color.</summary>
        public Color DisabledSendButtonIconColor { get => (Color)this.GetValue(DisabledSendButtonIconColorProperty); set => this.SetValue(DisabledSendButtonIconColorProperty, value); }

        /// <summary>Gets or sets the normal action view icon color.</summary>
        public Color NormalActionViewIconColor { get => (Color)this.GetValue(NormalActionViewIconColorProperty); set => this.SetValue(NormalActionViewIconColorProperty, value); }

        /// <summary>Gets or sets the normal action view background.</summary>
        public Color NormalActionViewBackground { get => (Color)this.GetValue(NormalActionViewBackgroundProperty); set => this.SetValue(NormalActionViewBackgroundProperty, value); }

        /// <summary>Gets or sets the hover action view background.</summary>
        public Color HoverActionViewBackground { get => (Color)this.GetValue(HoverActionViewBackgroundProperty); set => this.SetValue(HoverActionViewBackgroundProperty, value); }

        /// <summary>Gets or sets the pressed action view background.</summary>
        public Color PressedActionViewBackground { get => (Color)this.GetValue(PressedActionViewBackgroundProperty); set => this.SetValue(PressedActionViewBackgroundProperty, value); }

        /// <summary>Gets or sets the selected like icon color.</summary>
        public Color SelectedLikeIconColor { get => (Color)this.GetValue(SelectedLikeIconColorProperty); set => this.SetValue(SelectedLikeIconColorProperty, value); }

        /// <summary>Gets or sets the selected dislike icon color.</summary>
        public Color SelectedDislikeIconColor { get => (Color)this.GetValue(SelectedDislikeIconColorProperty); set => this.SetValue(SelectedDislikeIconColorProperty, value); }

        /// <summary>Gets or sets the selection text high light color.</summary>
        public Color AssistViewSelectionTextHighLightColor { get => (Color)this.GetValue(AssistViewSelectionTextHighLightColorProperty); set => this.SetValue(AssistViewSelectionTextHighLightColorProperty, value); }

        /// <summary>Gets or sets the header suggestion background.</summary>
        public Brush AssistViewHeaderSuggestionBackground { get => (Brush)this.GetValue(AssistViewHeaderSuggestionBackgroundProperty); set => this.SetValue(AssistViewHeaderSuggestionBackgroundProperty, value); }

        /// <summary>Gets or sets the header suggestion item background.</summary>
        public Brush AssistViewHeaderSuggestionItemBackground { get => (Brush)this.GetValue(AssistViewHeaderSuggestionItemBackgroundProperty); set => this.SetValue(AssistViewHeaderSuggestionItemBackgroundProperty, value); }

        /// <summary>Gets or sets the header suggestion item stroke.</summary>
        public Brush AssistViewHeaderSuggestionItemStroke { get => (Brush)this.GetValue(AssistViewHeaderSuggestionItemStrokeProperty); set => this.SetValue(AssistViewHeaderSuggestionItemStrokeProperty, value); }

        /// <summary>Gets or sets the header suggestion item stroke thickness.</summary>
        public double AssistViewHeaderSuggestionItemStrokeThickness { get => (double)this.GetValue(AssistViewHeaderSuggestionItemStrokeThicknessProperty); set => this.SetValue(AssistViewHeaderSuggestionItemStrokeThicknessProperty, value); }

        /// <summary>Gets or sets the header suggestion item text color.</summary>
        public Color AssistViewHeaderSuggestionItemTextColor { get => (Color)this.GetValue(AssistViewHeaderSuggestionItemTextColorProperty); set => this.SetValue(AssistViewHeaderSuggestionItemTextColorProperty, value); }

        /// <summary>Gets or sets the header suggestion item font attribute.</summary>
        public FontAttributes AssistViewHeaderSuggestionItemFontAttribute { get => (FontAttributes)this.GetValue(AssistViewHeaderSuggestionItemFontAttributeProperty); set => this.SetValue(AssistViewHeaderSuggestionItemFontAttributeProperty, value); }

        /// <summary>Gets or sets the header suggestion item font size.</summary>
        public double AssistViewHeaderSuggestionItemFontSize { get => (double)this.GetValue(AssistViewHeaderSuggestionItemFontSizeProperty); set => this.SetValue(AssistViewHeaderSuggestionItemFontSizeProperty, value); }

        /// <summary>Gets or sets the header suggestion item font family.</summary>
        public string? AssistViewHeaderSuggestionItemFontFamily { get => (string?)this.GetValue(AssistViewHeaderSuggestionItemFontFamilyProperty); set => this.SetValue(AssistViewHeaderSuggestionItemFontFamilyProperty, value); }

        /// <summary>Gets or sets the suggestion list background.</summary>
        public Brush AssistViewSuggestionListBackground { get => (Brush)this.GetValue(AssistViewSuggestionListBackgroundProperty); set => this.SetValue(AssistViewSuggestionListBackgroundProperty, value); }

        /// <summary>Gets or sets the suggestion list item background.</summary>
        public Brush AssistViewSuggestionListItemBackground { get => (Brush)this.GetValue(AssistViewSuggestionListItemBackgroundProperty); set => this.SetValue(AssistViewSuggestionListItemBackgroundProperty, value); }

        /// <summary>Gets or sets the suggestion list item text color.</summary>
        public Color AssistViewSuggestionListItemTextColor { get => (Color)this.GetValue(AssistViewSuggestionListItemTextColorProperty); set => this.SetValue(AssistViewSuggestionListItemTextColorProperty, value); }

        /// <summary>Gets or sets the suggestion list item font size.</summary>
        public double AssistViewSuggestionListItemFontSize { get => (double)this.GetValue(AssistViewSuggestionListItemFontSizeProperty); set => this.SetValue(AssistViewSuggestionListItemFontSizeProperty, value); }

        /// <summary>Gets or sets the suggestion list item font family.</summary>
        public string? AssistViewSuggestionListItemFontFamily { get => (string?)this.GetValue(AssistViewSuggestionListItemFontFamilyProperty); set => this.SetValue(AssistViewSuggestionListItemFontFamilyProperty, value); }

        /// <summary>Gets or sets the stop responding background.</summary>
        public Brush AssistViewStopRespondingBackground { get => (Brush)this.GetValue(AssistViewStopRespondingBackgroundProperty); set => this.SetValue(AssistViewStopRespondingBackgroundProperty, value); }

        /// <summary>Gets or sets the stop responding stroke.</summary>
        public Brush AssistViewStopRespondingStroke { get => (Brush)this.GetValue(AssistViewStopRespondingStrokeProperty); set => this.SetValue(AssistViewStopRespondingStrokeProperty, value); }

        /// <summary>Gets or sets the stop responding stroke thickness.</summary>
        public double AssistViewStopRespondingStrokeThickness { get => (double)this.GetValue(AssistViewStopRespondingStrokeThicknessProperty); set => this.SetValue(AssistViewStopRespondingStrokeThicknessProperty, value); }

        /// <summary>Gets or sets the stop responding text color.</summary>
        public Color AssistViewStopRespondingTextColor { get => (Color)this.GetValue(AssistViewStopRespondingTextColorProperty); set => this.SetValue(AssistViewStopRespondingTextColorProperty, value); }

        /// <summary>Gets or sets the stop responding icon color.</summary>
        public Color AssistViewStopRespondingIconColor { get => (Color)this.GetValue(AssistViewStopRespondingIconColorProperty); set => this.SetValue(AssistViewStopRespondingIconColorProperty, value); }

        /// <summary>Gets or sets the stop responding font attributes.</summary>
        public FontAttributes AssistViewStopRespondingFontAttributes { get => (FontAttributes)this.GetValue(AssistViewStopRespondingFontAttributesProperty); set => this.SetValue(AssistViewStopRespondingFontAttributesProperty, value); }

        /// <summary>Gets or sets the stop responding font size.</summary>
        public double AssistViewStopRespondingFontSize { get => (double)this.GetValue(AssistViewStopRespondingFontSizeProperty); set => this.SetValue(AssistViewStopRespondingFontSizeProperty, value); }

        /// <summary>Gets or sets the stop responding font family.</summary>
        public string? AssistViewStopRespondingFontFamily { get => (string?)this.GetValue(AssistViewStopRespondingFontFamilyProperty); set => this.SetValue(AssistViewStopRespondingFontFamilyProperty, value); }

        /// <summary>Gets or sets the stop responding view height.</summary>
        public double StopRespondingViewHeight { get => (double)this.GetValue(StopRespondingViewHeightProperty); set => this.SetValue(StopRespondingViewHeightProperty, value); }

        /// <summary>Gets or sets the error icon.</summary>
        public string AssistViewErrorIcon { get => (string)this.GetValue(AssistViewErrorIconProperty); set => this.SetValue(AssistViewErrorIconProperty, value); }

        /// <summary>Gets or sets the error icon color.</summary>
        public Color AssistViewErrorIconColor { get => (Color)this.GetValue(AssistViewErrorIconColorProperty); set => this.SetValue(AssistViewErrorIconColorProperty, value); }

        /// <summary>Gets or sets the error icon font attributes.</summary>
        public FontAttributes AssistViewErrorIconFontAttributes { get => (FontAttributes)this.GetValue(AssistViewErrorIconFontAttributesProperty); set => this.SetValue(AssistViewErrorIconFontAttributesProperty, value); }

        /// <summary>Gets or sets the error icon font size.</summary>
        public double AssistViewErrorIconFontSize { get => (double)this.GetValue(AssistViewErrorIconFontSizeProperty); set => this.SetValue(AssistViewErrorIconFontSizeProperty, value); }

        /// <summary>Gets or sets the error icon font family.</summary>
        public string AssistViewErrorIconFontFamily { get => (string)this.GetValue(AssistViewErrorIconFontFamilyProperty); set => this.SetValue(AssistViewErrorIconFontFamilyProperty, value); }

        /// <summary>Gets or sets the error message text color.</summary>
        public Color AssistViewErrorMessageTextColor { get => (Color)this.GetValue(AssistViewErrorMessageTextColorProperty); set => this.SetValue(AssistViewErrorMessageTextColorProperty, value); }

        /// <summary>Gets or sets the error message font attributes.</summary>
        public FontAttributes AssistViewErrorMessageFontAttributes { get => (FontAttributes)this.GetValue(AssistViewErrorMessageFontAttributesProperty); set => this.SetValue(AssistViewErrorMessageFontAttributesProperty, value); }

        /// <summary>Gets or sets the error message font size.</summary>
        public double AssistViewErrorMessageFontSize { get => (double)this.GetValue(AssistViewErrorMessageFontSizeProperty); set => this.SetValue(AssistViewErrorMessageFontSizeProperty, value); }

        /// <summary>Gets or sets the error message font family.</summary>
        public string? AssistViewErrorMessageFontFamily { get => (string?)this.GetValue(AssistViewErrorMessageFontFamilyProperty); set => this.SetValue(AssistViewErrorMessageFontFamilyProperty, value); }

        /// <summary>Gets or sets the hyperlink description background.</summary>
        public Brush AssistViewHyperlinkDescriptionBackground { get => (Brush)this.GetValue(AssistViewHyperlinkDescriptionBackgroundProperty); set => this.SetValue(AssistViewHyperlinkDescriptionBackgroundProperty, value); }

        /// <summary>Gets or sets the hyperlink meta title text color.</summary>
        public Color AssistViewHyperlinkMetaTitleTextColor { get => (Color)this.GetValue(AssistViewHyperlinkMetaTitleTextColorProperty); set => this.SetValue(AssistViewHyperlinkMetaTitleTextColorProperty, value); }

        /// <summary>Gets or sets the hyperlink description text color.</summary>
        public Color AssistViewHyperlinkDescriptionTextColor { get => (Color)this.GetValue(AssistViewHyperlinkDescriptionTextColorProperty); set => this.SetValue(AssistViewHyperlinkDescriptionTextColorProperty, value); }

        /// <summary>Gets or sets the card background.</summary>
        public Brush AssistViewCardBackground { get => (Brush)this.GetValue(AssistViewCardBackgroundProperty); set => this.SetValue(AssistViewCardBackgroundProperty, value); }

        /// <summary>Gets or sets the card stroke.</summary>
        public Color AssistViewCardStroke { get => (Color)this.GetValue(AssistViewCardStrokeProperty); set => this.SetValue(AssistViewCardStrokeProperty, value); }

        /// <summary>Gets or sets the card title text color.</summary>
        public Color AssistViewCardTitleTextColor { get => (Color)this.GetValue(AssistViewCardTitleTextColorProperty); set => this.SetValue(AssistViewCardTitleTextColorProperty, value); }

        /// <summary>Gets or sets the card title font attributes.</summary>
        public FontAttributes AssistViewCardTitleFontAttributes { get => (FontAttributes)this.GetValue(AssistViewCardTitleFontAttributesProperty); set => this.SetValue(AssistViewCardTitleFontAttributesProperty, value); }

        /// <summary>Gets or sets the card title font size.</summary>
        public double AssistViewCardTitleFontSize { get => (double)this.GetValue(AssistViewCardTitleFontSizeProperty); set => this.SetValue(AssistViewCardTitleFontSizeProperty, value); }

        /// <summary>Gets or sets the card title font family.</summary>
        public string? AssistViewCardTitleFontFamily { get => (string?)this.GetValue(AssistViewCardTitleFontFamilyProperty); set => this.SetValue(AssistViewCardTitleFontFamilyProperty, value); }

        /// <summary>Gets or sets the card subtitle text color.</summary>
        public Color AssistViewCardSubtitleTextColor { get => (Color)this.GetValue(AssistViewCardSubtitleTextColorProperty); set => this.SetValue(AssistViewCardSubtitleTextColorProperty, value); }

        /// <summary>Gets or sets the card subtitle font attributes.</summary>
        public FontAttributes AssistViewCardSubtitleFontAttributes { get => (FontAttributes)this.GetValue(AssistViewCardSubtitleFontAttributesProperty); set => this.SetValue(AssistViewCardSubtitleFontAttributesProperty, value); }

        /// <summary>Gets or sets the card subtitle font size.</summary>
        public double AssistViewCardSubtitleFontSize { get => (double)this.GetValue(AssistViewCardSubtitleFontSizeProperty); set => this.SetValue(AssistViewCardSubtitleFontSizeProperty, value); }

        /// <summary>Gets or sets the card subtitle font family.</summary>
        public string? AssistViewCardSubtitleFontFamily { get => (string?)this.GetValue(AssistViewCardSubtitleFontFamilyProperty); set => this.SetValue(AssistViewCardSubtitleFontFamilyProperty, value); }

        /// <summary>Gets or sets the card description text color.</summary>
        public Color AssistViewCardDescriptionTextColor { get => (Color)this.GetValue(AssistViewCardDescriptionTextColorProperty); set => this.SetValue(AssistViewCardDescriptionTextColorProperty, value); }

        /// <summary>Gets or sets the card description font attributes.</summary>
        public FontAttributes AssistViewCardDescriptionFontAttributes { get => (FontAttributes)this.GetValue(AssistViewCardDescriptionFontAttributesProperty); set => this.SetValue(AssistViewCardDescriptionFontAttributesProperty, value); }

        /// <summary>Gets or sets the card description font size.</summary>
        public double AssistViewCardDescriptionFontSize { get => (double)this.GetValue(AssistViewCardDescriptionFontSizeProperty); set => this.SetValue(AssistViewCardDescriptionFontSizeProperty, value); }

        /// <summary>Gets or sets the card description font family.</summary>
        public string? AssistViewCardDescriptionFontFamily { get => (string?)this.GetValue(AssistViewCardDescriptionFontFamilyProperty); set => this.SetValue(AssistViewCardDescriptionFontFamilyProperty, value); }

        /// <summary>Gets or sets the card button background.</summary>
        public Brush AssistViewCardButtonBackground { get => (Brush)this.GetValue(AssistViewCardButtonBackgroundProperty); set => this.SetValue(AssistViewCardButtonBackgroundProperty, value); }

        /// <summary>Gets or sets the card button stroke.</summary>
        public Color AssistViewCardButtonStroke { get => (Color)this.GetValue(AssistViewCardButtonStrokeProperty); set => this.SetValue(AssistViewCardButtonStrokeProperty, value); }

        /// <summary>Gets or sets the card button text color.</summary>
        public Color AssistViewCardButtonTextColor { get => (Color)this.GetValue(AssistViewCardButtonTextColorProperty); set => this.SetValue(AssistViewCardButtonTextColorProperty, value); }

        /// <summary>Gets or sets the card button font attributes.</summary>
        public FontAttributes AssistViewCardButtonFontAttributes { get => (FontAttributes)this.GetValue(AssistViewCardButtonFontAttributesProperty); set => this.SetValue(AssistViewCardButtonFontAttributesProperty, value); }

        /// <summary>Gets or sets the card button font size.</summary>
        public double AssistViewCardButtonFontSize { get => (double)this.GetValue(AssistViewCardButtonFontSizeProperty); set => this.SetValue(AssistViewCardButtonFontSizeProperty, value); }

        /// <summary>Gets or sets the card button font family.</summary>
        public string? AssistViewCardButtonFontFamily { get => (string?)this.GetValue(AssistViewCardButtonFontFamilyProperty); set => this.SetValue(AssistViewCardButtonFontFamilyProperty, value); }

        private static BindableProperty Create(string name, Type type, object? value) => BindableProperty.Create(name, type, typeof(AssistStyle), value);

        private static BindableProperty BrushProperty(string name, Color color) => BindableProperty.Create(name, typeof(Brush), typeof(AssistStyle), new SolidColorBrush(color));
    }
}
