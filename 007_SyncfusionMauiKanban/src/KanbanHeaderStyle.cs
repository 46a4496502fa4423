/*
 * Holds the Kanban header's appearance settings as bindable properties: the background brush,
 * title and info text colours, font size and family, and the character spacing for title and other
 * text. Each property gets its default from a creator delegate when first read. The constructor
 * registers the "SfKanbanTheme" theme resources. It then links only the three colour properties to
 * dynamic resource keys, so a matching resource replaces their defaults and later changes to that
 * resource reach the style. The font and spacing properties are not linked and change only when
 * set directly.
 */
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using Syncfusion.Maui.Themes;

namespace Syncfusion.Maui.Kanban
{
    /// <summary>
    /// Being an Element lets SetDynamicResource attach resource keys to its bindable properties,
    /// and IThemeElement supplies the two theme-change callbacks at the end of the class.
    /// </summary>
    internal class KanbanHeaderStyle : Element, IThemeElement
    {
        #region BindbleProperities

        /// <summary>
        /// The DependencyProperty for <see cref="HeaderBackground"/> property.
        /// </summary>
        public static readonly BindableProperty HeaderBackgroundProperty =
            BindableProperty.Create(nameof(HeaderBackground), typeof(Brush), typeof(KanbanHeaderStyle), defaultValueCreator: BackgroundDefaultValueCreator);

        /// <summary>
        /// The DependencyProperty for <see cref="TitleTextColor"/> property.
        /// </summary>
        public static readonly BindableProperty TitleTextColorProperty =
            BindableProperty.Create(nameof(TitleTextColor), typeof(Color), typeof(KanbanHeaderStyle), defaultValueCreator: TitleTextDefaultValueCreator);

        /// <summary>
        /// The DependencyProperty for <see cref="InfoTextColor"/> property.
        /// </summary>
        public static readonly BindableProperty InfoTextColorProperty =
            BindableProperty.Create(nameof(InfoTextColor), typeof(Color), typeof(KanbanHeaderStyle), defaultValueCreator: InfoTextDefaultValueCreator);

        /// <summary>
        /// The DependencyProperty for <see cref="FontSize"/> property.
        /// </summary>
        public static readonly BindableProperty FontSizeProperty =
            BindableProperty.Create(nameof(FontSize), typeof(double), typeof(KanbanHeaderStyle), defaultValueCreator: (d) => { return 14d; });

        /// <summary>
        /// The DependencyProperty for <see cref="FontFamily"/> property.
        /// </summary>
        public static readonly BindableProperty FontFamilyProperty =
            BindableProperty.Create(nameof(FontFamily), typeof(string), typeof(KanbanHeaderStyle), defaultValueCreator: (d) => "Roboto");

        /// <summary>
        /// The DependencyProperty for <see cref="TitleCharacterSpacing"/> property.
        /// </summary>
        public static readonly BindableProperty TitleCharacterSpacingProperty =
            BindableProperty.Create(nameof(TitleCharacterSpacing), typeof(double), typeof(KanbanHeaderStyle), defaultValueCreator: (d) => { return 0.15; });

        /// <summary>
        /// The DependencyProperty for <see cref="CharacterSpacing"/> property.
        /// </summary>
        public static readonly BindableProperty CharacterSpacingProperty =
            BindableProperty.Create(nameof(CharacterSpacing), typeof(double), typeof(KanbanHeaderStyle), defaultValueCreator: (d) => { return 0.10; });

        #endregion

        #region Constructor

        public KanbanHeaderStyle()
        {
            // Theme resources are registered first, and the dynamic-resource links are attached
            // only after that.
            InitializeTheme();
            // If a resource dictionary reachable from this element defines the key, its value
            // overrides the creator default; if no dictionary does, the property keeps the
            // default.
            this.SetDynamicResource(KanbanHeaderStyle.HeaderBackgroundProperty, "SfKanbanHeaderBackgroundColor");
            this.SetDynamicResource(KanbanHeaderStyle.TitleTextColorProperty, "SfKanbanHeaderTitleTextColor");
            this.SetDynamicResource(KanbanHeaderStyle.InfoTextColorProperty, "SfKanbanHeaderInfoTextColor");
        }

        #endregion

        #region Properties

        public Brush HeaderBackground
        {
            // GetValue returns a locally set value if there is one, else a resolved dynamic
            // resource, else the creator default.
            get { return (Brush)GetValue(HeaderBackgroundProperty); }
            set { SetValue(HeaderBackgroundProperty, value); }
        }

        public Color TitleTextColor
        {
            get { return (Color)GetValue(TitleTextColorProperty); }
            set { SetValue(TitleTextColorProperty, value); }
        }

        public Color InfoTextColor
        {
            get { return (Color)GetValue(InfoTextColorProperty); }
            set { SetValue(InfoTextColorProperty, value); }
        }

        public double FontSize
        {
            get { return (double)GetValue(FontSizeProperty); }
            set { SetValue(FontSizeProperty, value); }
        }

        public string FontFamily
        {
            get { return (string)GetValue(FontFamilyProperty); }
            set { SetValue(FontFamilyProperty, value); }
        }

        public double TitleCharacterSpacing
        {
            get { return (double)GetValue(TitleCharacterSpacingProperty); }
            set { SetValue(TitleCharacterSpacingProperty, value); }
        }

        public double CharacterSpacing
        {
            get { return (double)GetValue(CharacterSpacingProperty); }
            set { SetValue(CharacterSpacingProperty, value); }
        }

        #endregion


        #region Methods

        /// <summary>
        /// Initialize the theme for the rendering element.
        /// </summary>
        void InitializeTheme()
        {
            // The call passes this element and the theme key "SfKanbanTheme"; its effect on the
            // element's resources is decided inside ThemeElement.
            ThemeElement.InitializeThemeResources(this, "SfKanbanTheme");
        }

        #endregion

        #region Override Methods

        static object BackgroundDefaultValueCreator(BindableObject bindable)
        {
            // The colour string is parsed again on each call, and each call wraps it in a fresh
            // brush.
            var color = Color.FromArgb("#F7F2FB");
            return new SolidColorBrush(color);
        }

        static object TitleTextDefaultValueCreator(BindableObject bindable)
        {
            return Color.FromArgb("#1C1B1F");
        }

        static object InfoTextDefaultValueCreator(BindableObject bindable)
        {
            return Color.FromArgb("#49454F");
        }

        /// <summary>
        /// The body is empty, so on a theme switch the colours change only through the
        /// dynamic-resource links set in the constructor.
        /// </summary>
        public void OnControlThemeChanged(string oldTheme, string newTheme)
        {
        }

        public void OnCommonThemeChanged(string oldTheme, string newTheme)
        {
        }

        #endregion

    }
}
