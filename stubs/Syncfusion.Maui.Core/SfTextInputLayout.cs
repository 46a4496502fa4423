// Stand-in for Syncfusion.Maui.Core's text input layout: it hosts an input view with a hint and
// keeps its settings; its text is the hosted input's text. Nothing is drawn.
// It also keeps the helper and error texts shown below the input and a leading view beside it.
// A trailing view sits after the input, inside or outside its container.
namespace Syncfusion.Maui.Core
{
    /// <summary>
    /// How the input's container is drawn.
    /// </summary>
    public enum ContainerType
    {
        /// <summary>A filled box.</summary>
        Filled,

        /// <summary>An outline.</summary>
        Outlined,

        /// <summary>No container.</summary>
        None,
    }

    /// <summary>
    /// Where a view beside the input sits: inside its container or outside it.
    /// </summary>
    public enum ViewPosition
    {
        /// <summary>Inside the container.</summary>
        Inside,

        /// <summary>Outside the container.</summary>
        Outside,
    }

    /// <summary>
    /// The font and colour of a label that a control draws.
    /// </summary>
    public class LabelStyle : Element
    {
        /// <summary>Identifies the <see cref="TextColor"/> bindable property.</summary>
        public static readonly BindableProperty TextColorProperty =
            BindableProperty.Create(nameof(TextColor), typeof(Color), typeof(LabelStyle), null);

        /// <summary>Identifies the <see cref="FontSize"/> bindable property.</summary>
        public static readonly BindableProperty FontSizeProperty =
            BindableProperty.Create(nameof(FontSize), typeof(double), typeof(LabelStyle), -1d);

        /// <summary>Identifies the <see cref="FontFamily"/> bindable property.</summary>
        public static readonly BindableProperty FontFamilyProperty =
            BindableProperty.Create(nameof(FontFamily), typeof(string), typeof(LabelStyle), null);

        /// <summary>Identifies the <see cref="FontAttributes"/> bindable property.</summary>
        public static readonly BindableProperty FontAttributesProperty =
            BindableProperty.Create(nameof(FontAttributes), typeof(FontAttributes), typeof(LabelStyle), FontAttributes.None);

        /// <summary>Gets or sets the text colour.</summary>
        public Color TextColor
        {
            get => (Color)this.GetValue(TextColorProperty);
            set => this.SetValue(TextColorProperty, value);
        }

        /// <summary>Gets or sets the font size; -1 is the control's default.</summary>
        public double FontSize
        {
            get => (double)this.GetValue(FontSizeProperty);
            set => this.SetValue(FontSizeProperty, value);
        }

        /// <summary>Gets or sets the font family.</summary>
        public string FontFamily
        {
            get => (string)this.GetValue(FontFamilyProperty);
            set => this.SetValue(FontFamilyProperty, value);
        }

        /// <summary>Gets or sets the font attributes.</summary>
        public FontAttributes FontAttributes
        {
            get => (FontAttributes)this.GetValue(FontAttributesProperty);
            set => this.SetValue(FontAttributesProperty, value);
        }
    }

    /// <summary>
    /// A layout that hosts an input view with a floating hint and assistive labels.
    /// </summary>
    [ContentProperty(nameof(Content))]
    public class SfTextInputLayout : SfContentView
    {
        /// <summary>Identifies the <see cref="Hint"/> bindable property.</summary>
        public static readonly BindableProperty HintProperty =
            BindableProperty.Create(nameof(Hint), typeof(string), typeof(SfTextInputLayout), string.Empty);

        /// <summary>Identifies the <see cref="ContainerType"/> bindable property.</summary>
        public static readonly BindableProperty ContainerTypeProperty =
            BindableProperty.Create(nameof(ContainerType), typeof(ContainerType), typeof(SfTextInputLayout), ContainerType.Filled);

        /// <summary>Identifies the <see cref="InputViewPadding"/> bindable property.</summary>
        public static readonly BindableProperty InputViewPaddingProperty =
            BindableProperty.Create(nameof(InputViewPadding), typeof(Thickness), typeof(SfTextInputLayout), new Thickness(-1));

        /// <summary>Identifies the <see cref="IsHintAlwaysFloated"/> bindable property.</summary>
        public static readonly BindableProperty IsHintAlwaysFloatedProperty =
            BindableProperty.Create(nameof(IsHintAlwaysFloated), typeof(bool), typeof(SfTextInputLayout), false);

        /// <summary>Identifies the <see cref="ReserveSpaceForAssistiveLabels"/> bindable property.</summary>
        public static readonly BindableProperty ReserveSpaceForAssistiveLabelsProperty =
            BindableProperty.Create(nameof(ReserveSpaceForAssistiveLabels), typeof(bool), typeof(SfTextInputLayout), true);

        /// <summary>Identifies the <see cref="HintLabelStyle"/> bindable property.</summary>
        public static readonly BindableProperty HintLabelStyleProperty =
            BindableProperty.Create(nameof(HintLabelStyle), typeof(LabelStyle), typeof(SfTextInputLayout), null, defaultValueCreator: bindable => new LabelStyle());

        /// <summary>Identifies the <see cref="HelperText"/> bindable property.</summary>
        public static readonly BindableProperty HelperTextProperty =
            BindableProperty.Create(nameof(HelperText), typeof(string), typeof(SfTextInputLayout), null);

        /// <summary>Identifies the <see cref="ErrorText"/> bindable property.</summary>
        public static readonly BindableProperty ErrorTextProperty =
            BindableProperty.Create(nameof(ErrorText), typeof(string), typeof(SfTextInputLayout), null);

        /// <summary>Identifies the <see cref="HasError"/> bindable property.</summary>
        public static readonly BindableProperty HasErrorProperty =
            BindableProperty.Create(nameof(HasError), typeof(bool), typeof(SfTextInputLayout), false);

        /// <summary>Identifies the <see cref="LeadingView"/> bindable property.</summary>
        public static readonly BindableProperty LeadingViewProperty =
            BindableProperty.Create(nameof(LeadingView), typeof(View), typeof(SfTextInputLayout), null, propertyChanged: OnLeadingViewChanged);

        /// <summary>Identifies the <see cref="ShowHint"/> bindable property.</summary>
        public static readonly BindableProperty ShowHintProperty =
            BindableProperty.Create(nameof(ShowHint), typeof(bool), typeof(SfTextInputLayout), true);

        /// <summary>Identifies the <see cref="ContainerBackground"/> bindable property.</summary>
        public static readonly BindableProperty ContainerBackgroundProperty =
            BindableProperty.Create(nameof(ContainerBackground), typeof(Brush), typeof(SfTextInputLayout), null);

        /// <summary>Identifies the <see cref="TrailingView"/> bindable property.</summary>
        public static readonly BindableProperty TrailingViewProperty =
            BindableProperty.Create(nameof(TrailingView), typeof(View), typeof(SfTextInputLayout), null, propertyChanged: OnLeadingViewChanged);

        /// <summary>Identifies the <see cref="TrailingViewPosition"/> bindable property.</summary>
        public static readonly BindableProperty TrailingViewPositionProperty =
            BindableProperty.Create(nameof(TrailingViewPosition), typeof(ViewPosition), typeof(SfTextInputLayout), ViewPosition.Inside);

        /// <summary>Identifies the <see cref="FocusedStrokeThickness"/> bindable property.</summary>
        public static readonly BindableProperty FocusedStrokeThicknessProperty =
            BindableProperty.Create(nameof(FocusedStrokeThickness), typeof(double), typeof(SfTextInputLayout), 2d);

        /// <summary>Identifies the <see cref="UnfocusedStrokeThickness"/> bindable property.</summary>
        public static readonly BindableProperty UnfocusedStrokeThicknessProperty =
            BindableProperty.Create(nameof(UnfocusedStrokeThickness), typeof(double), typeof(SfTextInputLayout), 1d);

        /// <summary>Gets or sets a value indicating whether the hint is shown.</summary>
        public bool ShowHint
        {
            get => (bool)this.GetValue(ShowHintProperty);
            set => this.SetValue(ShowHintProperty, value);
        }

        /// <summary>Gets or sets the container's background.</summary>
        public Brush ContainerBackground
        {
            get => (Brush)this.GetValue(ContainerBackgroundProperty);
            set => this.SetValue(ContainerBackgroundProperty, value);
        }

        /// <summary>Gets or sets the view shown after the input, such as an icon.</summary>
        public View? TrailingView
        {
            get => (View?)this.GetValue(TrailingViewProperty);
            set => this.SetValue(TrailingViewProperty, value);
        }

        /// <summary>Gets or sets whether the trailing view sits inside or outside the container.</summary>
        public ViewPosition TrailingViewPosition
        {
            get => (ViewPosition)this.GetValue(TrailingViewPositionProperty);
            set => this.SetValue(TrailingViewPositionProperty, value);
        }

        /// <summary>Gets or sets the border's thickness while the input has focus.</summary>
        public double FocusedStrokeThickness
        {
            get => (double)this.GetValue(FocusedStrokeThicknessProperty);
            set => this.SetValue(FocusedStrokeThicknessProperty, value);
        }

        /// <summary>Gets or sets the border's thickness while the input has no focus.</summary>
        public double UnfocusedStrokeThickness
        {
            get => (double)this.GetValue(UnfocusedStrokeThicknessProperty);
            set => this.SetValue(UnfocusedStrokeThicknessProperty, value);
        }

        /// <summary>Gets or sets the hint shown over the input.</summary>
        public string Hint
        {
            get => (string)this.GetValue(HintProperty);
            set => this.SetValue(HintProperty, value);
        }

        /// <summary>Gets or sets how the container is drawn.</summary>
        public ContainerType ContainerType
        {
            get => (ContainerType)this.GetValue(ContainerTypeProperty);
            set => this.SetValue(ContainerTypeProperty, value);
        }

        /// <summary>Gets or sets the padding around the input view.</summary>
        public Thickness InputViewPadding
        {
            get => (Thickness)this.GetValue(InputViewPaddingProperty);
            set => this.SetValue(InputViewPaddingProperty, value);
        }

        /// <summary>Gets or sets a value indicating whether the hint always floats above the input.</summary>
        public bool IsHintAlwaysFloated
        {
            get => (bool)this.GetValue(IsHintAlwaysFloatedProperty);
            set => this.SetValue(IsHintAlwaysFloatedProperty, value);
        }

        /// <summary>Gets or sets a value indicating whether space is kept for the helper and error texts.</summary>
        public bool ReserveSpaceForAssistiveLabels
        {
            get => (bool)this.GetValue(ReserveSpaceForAssistiveLabelsProperty);
            set => this.SetValue(ReserveSpaceForAssistiveLabelsProperty, value);
        }

        /// <summary>Gets or sets the hint's font and colour.</summary>
        public LabelStyle HintLabelStyle
        {
            get => (LabelStyle)this.GetValue(HintLabelStyleProperty);
            set => this.SetValue(HintLabelStyleProperty, value);
        }

        /// <summary>Gets or sets the text shown below the input while it has no error.</summary>
        public string? HelperText
        {
            get => (string?)this.GetValue(HelperTextProperty);
            set => this.SetValue(HelperTextProperty, value);
        }

        /// <summary>Gets or sets the text shown below the input while it has an error.</summary>
        public string? ErrorText
        {
            get => (string?)this.GetValue(ErrorTextProperty);
            set => this.SetValue(ErrorTextProperty, value);
        }

        /// <summary>Gets or sets a value indicating whether the input has an error.</summary>
        public bool HasError
        {
            get => (bool)this.GetValue(HasErrorProperty);
            set => this.SetValue(HasErrorProperty, value);
        }

        /// <summary>Gets or sets the view shown before the input, such as an icon.</summary>
        public View? LeadingView
        {
            get => (View?)this.GetValue(LeadingViewProperty);
            set => this.SetValue(LeadingViewProperty, value);
        }

        /// <summary>Gets the hosted input's text.</summary>
        public string? Text => (this.Content as ITextInput)?.Text;

        private static void OnLeadingViewChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var layout = (SfTextInputLayout)bindable;
            if (oldValue is View oldView)
            {
                layout.Remove(oldView);
            }

            if (newValue is View newView)
            {
                layout.Add(newView);
            }
        }
    }
}
