using Syncfusion.Maui.Themes;

namespace Syncfusion.Maui.ImageEditor
{
    /// <summary>
    /// Represents a settings for ImageEditorToolbar.
    /// </summary>
    /// <remarks>
    /// Use the <see cref="ImageEditorToolbarSettings"/> class to customize the ImageEditorToolbar appearance.
    /// </remarks>
    public class ImageEditorToolbarSettings : Element, IThemeElement
    {
        #region Bindable Property

        /// <summary>
        /// The backing store for the <see cref="Background"/> bindable property.
        /// </summary>
        public static readonly BindableProperty BackgroundProperty =
            BindableProperty.Create(nameof(Background), typeof(Brush), typeof(ImageEditorToolbarSettings), null, BindingMode.TwoWay, null, null, null, null, (bindable) =>
            {
                // Created through the default value creator so each settings instance gets its own
                // brush rather than sharing one static instance.
                return new SolidColorBrush(Color.FromArgb("#F3EDF7"));
            });

        /// <summary>
        /// The backing store for the <see cref="Stroke"/> bindable property.
        /// </summary>
        public static readonly BindableProperty StrokeProperty =
           BindableProperty.Create(nameof(Stroke), typeof(Brush), typeof(ImageEditorToolbarSettings), null, BindingMode.TwoWay, null, null, null, null, (bindable) =>
           {
                // Built per instance for the same reason as the background brush, so changing one
                // toolbar's stroke never affects another.
                return new SolidColorBrush(Color.FromArgb("#CAC4D0"));
           });

        /// <summary>
        /// The backing store for the <see cref="TextColor"/> bindable property.
        /// </summary>
        public static readonly BindableProperty TextColorProperty =
            BindableProperty.Create(nameof(TextColor), typeof(Color), typeof(ImageEditorToolbarSettings), null, BindingMode.TwoWay, null, OnTextColorPropertyChanged, null, null, (bindable) => Color.FromArgb("#000000"));

        /// <summary>
        /// The backing store for the <see cref="IconColor"/> bindable property.
        /// </summary>
        public static readonly BindableProperty IconColorProperty =
            BindableProperty.Create(nameof(IconColor), typeof(Color), typeof(ImageEditorToolbarSettings), null, BindingMode.TwoWay, null, null, null, null, (bindable) => Color.FromArgb("#49454F"));

        /// <summary>
        /// The backing store for the <see cref="IconSize"/> bindable property.
        /// </summary>
        public static readonly BindableProperty IconSizeProperty =
            BindableProperty.Create(nameof(IconSize), typeof(Size), typeof(ImageEditorToolbarSettings), null, BindingMode.TwoWay, null, null, null, null, (bindable) => new Size(44, 44)
        );

        /// <summary>
        /// The backing store for the <see cref="CropTypes"/> bindable property.
        /// </summary>
        public static readonly BindableProperty CropTypesProperty =
            BindableProperty.Create(nameof(CropTypes), typeof(ImageCropType), typeof(ImageEditorToolbarSettings), ImageCropType.Free | ImageCropType.Original | ImageCropType.Square | ImageCropType.Ratio | ImageCropType.Circle | ImageCropType.Ellipse, BindingMode.TwoWay);

        /// <summary>
        /// The backing store for the <see cref="EffectTypes"/> bindable property.
        /// </summary>
        public static readonly BindableProperty EffectsTypesProperty =
            BindableProperty.Create(nameof(EffectTypes), typeof(ImageEffect), typeof(ImageEditorToolbarSettings), ImageEffect.Brightness | ImageEffect.Blur | ImageEffect.Saturation | ImageEffect.Hue | ImageEffect.Opacity | ImageEffect.Sharpen | ImageEffect.Exposure | ImageEffect.Contrast, BindingMode.TwoWay);

        /// <summary>
        /// The backing store for the <see cref="ColorPalette"/> bindable property.
        /// </summary>
        public static readonly BindableProperty ColorPaletteProperty =
            BindableProperty.Create(nameof(ColorPalette), typeof(List<Color>), typeof(ImageEditorToolbarSettings), null, BindingMode.TwoWay, null, null, null, null, (bindable) => ToolbarHelper.GetColorPaletteColors());

        /// <summary>
        /// The backing store for the <see cref="Shapes"/> bindable property.
        /// </summary>
        public static readonly BindableProperty ShapesProperty =
            BindableProperty.Create(nameof(Shapes), typeof(AnnotationShape), typeof(ImageEditorToolbarSettings), null, BindingMode.TwoWay, null, null, null, null, (b) => AnnotationShape.Rectangle | AnnotationShape.Circle | AnnotationShape.Line | AnnotationShape.Arrow | AnnotationShape.DoubleArrow | AnnotationShape.Dotted | AnnotationShape.DottedArrow | AnnotationShape.DottedDoubleArrow | AnnotationShape.Polygon | AnnotationShape.Polyline);

        /// <summary>
        /// The backing store for the <see cref="DisabledColor"/> bindable property.
        /// </summary>
        public static readonly BindableProperty DisabledColorProperty =
            BindableProperty.Create(nameof(DisabledColor), typeof(Color), typeof(ImageEditorToolbarSettings), null, BindingMode.TwoWay, null, null, null, null, (bindable) => Color.FromArgb("#1C1B1F61"));

        /// <summary>
        /// The backing store for the <see cref="ShowTooltip"/> bindable property.
        /// </summary>
        public static readonly BindableProperty ShowTooltipProperty =
            BindableProperty.Create(nameof(ShowTooltip), typeof(bool), typeof(ImageEditorToolbarSettings), null, BindingMode.TwoWay, null, null, null, null, (b) => true);

        /// <summary>
        /// The backing store for the <see cref="TextStyle"/> bindable property.
        /// </summary>
        public static readonly BindableProperty TextStyleProperty =
            BindableProperty.Create(nameof(TextStyle), typeof(ImageEditorTextStyle), typeof(ImageEditorToolbarSettings), null, BindingMode.TwoWay, null, null, null, null, (bindable) => new ImageEditorTextStyle() { TextColor = Color.FromArgb("#49454F") });

        /// <summary>
        /// The backing store for the <see cref="SeparatorIconColor"/> bindable property.
        /// </summary>
        internal static readonly BindableProperty SeparatorIconColorProperty =
            BindableProperty.Create(nameof(SeparatorIconColor), typeof(Color), typeof(ImageEditorToolbarSettings), null, BindingMode.TwoWay, null, null, null, null, (bindable) => Color.FromArgb("#CAC4D0"));
        #endregion

        #region Constructor

        /// <summary>
        /// Theme resources must be registered before the dynamic resources are bound, or the
        /// separator colour key has nothing to resolve against.
        /// </summary>
        public ImageEditorToolbarSettings()
        {
            // Registers the image editor theme dictionary that the dynamic resource keys below are
            // looked up in.
            this.InitializeThemeResources("SfImageEditorTheme");
            // Binds internal colours to theme keys, so they follow theme changes instead of
            // keeping their creator defaults.
            this.SetDynamicResources();
        }
        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets a value that defines the background color of the ImageEditor toolbar.
        /// </summary>
        /// <remarks>
        /// Use the <see cref="BackgroundProperty"/> bindable property.
        /// This property uses a <see cref="Brush"/> object. Default value of this property is #F3EDF7.
        /// </remarks>
        public Brush Background
        {
            get { return (Brush)GetValue(BackgroundProperty); }
            set { SetValue(BackgroundProperty, value); }
        }

        /// <summary>
        /// Gets or sets a value that defines the stroke color of the ImageEditor toolbar.
        /// </summary>
        /// <remarks>
        /// Use the <see cref="StrokeProperty"/> bindable property.
        /// This property uses a <see cref="Brush"/> object. Default value of this property is #CAC4D0.
        /// </remarks>
        public Brush Stroke
        {
            get { return (Brush)GetValue(StrokeProperty); }
            set { SetValue(StrokeProperty, value); }
        }

        /// <summary>
        /// Gets or sets a value that defines the text color of the ImageEditor toolbar.
        /// </summary>
        /// <remarks>
        /// Use the <see cref="TextColorProperty"/> bindable property.
        /// </remarks>
        public Color TextColor
        {
            // Setting this also overwrites the text style's colour through the change callback, so
            // the two stay in step.
            get { return (Color)GetValue(TextColorProperty); }
            set { SetValue(TextColorProperty, value); }
        }

        /// <summary>
        /// Gets or sets a value that defines the icon color of the ImageEditor toolbar.
        /// </summary>
        /// <remarks>
        /// This property is used to customize the icon color in the options popup.
        /// Use the <see cref="IconColorProperty"/> bindable property.
        /// </remarks>
        public Color IconColor
        {
            get { return (Color)GetValue(IconColorProperty); }
            set { SetValue(IconColorProperty, value); }
        }

        /// <summary>
        /// Gets or sets a value that defines the icon size of the ImageEditor toolbar.
        /// </summary>
        /// <remarks>
        /// Use the <see cref="IconSizeProperty"/> bindable property.
        /// </remarks>
        public Size IconSize
        {
            get { return (Size)GetValue(IconSizeProperty); }
            set { SetValue(IconSizeProperty, value); }
        }

        /// <summary>
        /// Gets or sets a value that defines the cropping options of the ImageEditor.
        /// </summary>
        /// <remarks>
        /// Use the <see cref="CropTypesProperty"/> bindable property.
        /// </remarks>
        public ImageCropType CropTypes
        {
            // This is a flags value; each set bit adds one crop option, and the default enables
            // all six listed shapes.
            get { return (ImageCropType)GetValue(CropTypesProperty); }
            set { SetValue(CropTypesProperty, value); }
        }

        /// <summary>
        /// Gets or sets a value that defines the effect options of the ImageEditor.
        /// </summary>
        /// <remarks>
        /// Use the <see cref="EffectsTypesProperty"/> bindable property.
        /// </remarks>
        public ImageEffect EffectTypes
        {
            // Flags value; clearing a bit hides that effect, and the default enables all eight
            // effects.
            get { return (ImageEffect)GetValue(EffectsTypesProperty); }
            set { SetValue(EffectsTypesProperty, value); }
        }

        /// <summary>
        /// Gets or sets a value that defines the colors for color palette.
        /// </summary>
        /// <remarks>
        /// Use the <see cref="ColorPaletteProperty"/> bindable property.
        /// </remarks>
        public List<Color> ColorPalette
        {
            // The default list is created per instance by the palette helper; a list assigned here
            // is stored as given.
            get { return (List<Color>)GetValue(ColorPaletteProperty); }
            set { SetValue(ColorPaletteProperty, value); }
        }

        /// <summary>
        /// Gets or sets a value that defines the annotation shapes of the ImageEditor.
        /// </summary>
        /// <remarks>
        /// Use the <see cref="ShapesProperty"/> bindable property.
        /// </remarks>
        public AnnotationShape Shapes
        {
            // Flags value; the default enables every listed annotation shape, including polygon
            // and polyline.
            get { return (AnnotationShape)GetValue(ShapesProperty); }
            set { SetValue(ShapesProperty, value); }
        }

        /// <summary>
        /// Gets or sets a value that defines the Disabled icon color in the ImageEditor.
        /// </summary>
        /// <remarks>
        /// Use the <see cref="DisabledColorProperty"/> bindable property.
        /// </remarks>
        public Color DisabledColor
        {
            get { return (Color)GetValue(DisabledColorProperty); }
            set { SetValue(DisabledColorProperty, value); }
        }

        /// <summary>
        /// Gets or sets a value that defines the whether to enable the tooltip or not.
        /// </summary>
        /// <remarks>
        /// Use the <see cref="ShowTooltipProperty"/> bindable property.
        /// </remarks>
        public bool ShowTooltip
        {
            get { return (bool)GetValue(ShowTooltipProperty); }
            set { SetValue(ShowTooltipProperty, value); }
        }

        /// <summary>
        /// Gets or sets a value that defines the text styles in text option of the ImageEditor.
        /// </summary>
        /// <remarks>
        /// Use the <see cref="TextStyleProperty"/> bindable property.
        /// </remarks>
        public ImageEditorTextStyle TextStyle
        {
            // The default style is built per instance by the property's default value creator, so
            // instances that never set this do not share one style object.
            get { return (ImageEditorTextStyle)GetValue(TextStyleProperty); }
            set { SetValue(TextStyleProperty, value); }
        }

        /// <summary>
        /// Gets a value that defines the separator color between the tab items.
        /// </summary>
        /// <remarks>
        /// Use the <see cref="SeparatorIconColorProperty"/> bindable property.
        /// </remarks>
        internal Color SeparatorIconColor
        {
            // This has no setter; it is driven only by the theme key bound in the dynamic resource
            // setup.
            get { return (Color)GetValue(SeparatorIconColorProperty); }
        }
        #endregion

        #region Event callback

        /// <summary>
        /// Handle the changes for the TextColor value.
        /// </summary>
        /// <param name="bindable">The toolbar settings whose value changed.</param>
        /// <param name="oldValue">The old value</param>
        /// <param name="newValue">The new value</param>
        static void OnTextColorPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            // A text colour change is pushed into the current text style, so a style assigned
            // later keeps its own colour until text colour changes again.
            if (bindable is ImageEditorToolbarSettings control)
            {
                // This mutates the style object in place; the default style is created per
                // instance, so other instances keep their own colour.
                control.TextStyle.TextColor = (Color)newValue;
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Sets the dynamic resources.
        /// </summary>
        void SetDynamicResources()
        {
            // The key resolves from the theme dictionary registered in the constructor and updates
            // when the theme switches.
            SetDynamicResource(SeparatorIconColorProperty, "SfImageEditorToolbarIconSeparatorColor");
        }

        #endregion

        /// <summary>
        /// Theme changes need no extra work here because colours follow dynamic resources.
        /// </summary>
        void IThemeElement.OnCommonThemeChanged(string oldTheme, string newTheme)
        {
        }

        void IThemeElement.OnControlThemeChanged(string oldTheme, string newTheme)
        {
        }
    }
}
