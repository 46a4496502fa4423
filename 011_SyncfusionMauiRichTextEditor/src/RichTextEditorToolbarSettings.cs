using Microsoft.Maui.Controls.Shapes;
using Syncfusion.Maui.Themes;

namespace Syncfusion.Maui.RichTextEditor
{
    /// <summary>
    /// Represents the RichTextEditor toolbar settings.
    /// </summary>
    public class RichTextEditorToolbarSettings : Element, IThemeElement
    {
        #region Fields

        /// <summary>
        /// Holds the owning editor only once this settings object is parented to one, so property
        /// changes before that update nothing on screen.
        /// </summary>
        private SfRichTextEditor? _richTextEditor;

        #endregion

        #region Bindable Properties

        /// <summary>
        /// The Background Color property to set the background color of the toolbar items.
        /// </summary>
        public static readonly BindableProperty BackgroundColorProperty = BindableProperty.Create(nameof(BackgroundColor), typeof(Color), typeof(RichTextEditorToolbarSettings), null, BindingMode.TwoWay, propertyChanged: OnBackgroundColorChanged, defaultValueCreator: (bindable) => { return Color.FromRgba("#F7F2FB"); });

        /// <summary>
        /// The Text Color property to set the text color of the toolbar items.
        /// </summary>
        public static readonly BindableProperty TextColorProperty = BindableProperty.Create(nameof(TextColor), typeof(Color), typeof(RichTextEditorToolbarSettings), null, BindingMode.TwoWay, propertyChanged: OnTextColorChanged, defaultValueCreator: (bindable) => { return  Color.FromRgba("#49454F"); });

        /// <summary>
        /// Scroll button visibility defaults to false, and like the colour properties any change
        /// redraws the toolbar through the owning editor.
        /// </summary>
        public static readonly BindableProperty IsScrollButtonVisibleProperty = BindableProperty.Create(nameof(IsScrollButtonVisible), typeof(bool), typeof(RichTextEditorToolbarSettings), false, BindingMode.TwoWay, propertyChanged: IsScrollButtonVisiblePropertyChanged);

        /// <summary>
        /// The Forward Icon Color property to set the Forward icon color.
        /// </summary>
        public static readonly BindableProperty ForwardIconColorProperty = BindableProperty.Create(nameof(ForwardIconColor), typeof(Color), typeof(RichTextEditorToolbarSettings), null, BindingMode.TwoWay, propertyChanged: OnForwardIconColorChanged, defaultValueCreator: (bindable) => { return Color.FromArgb("#49454F"); });

        /// <summary>
        /// The Forward Button Background Color property to set the forward button's background color.
        /// </summary>
        public static readonly BindableProperty ForwardIconBackgroundProperty = BindableProperty.Create(nameof(ForwardIconBackground), typeof(Brush), typeof(RichTextEditorToolbarSettings), null, BindingMode.TwoWay, propertyChanged: OnForwardIconBackgroundChanged, defaultValueCreator: (bindable) => { return Brush.Transparent; });

        /// <summary>
        /// The Backward Icon Color property to set the Backward icon color.
        /// </summary>
        public static readonly BindableProperty BackwardIconColorProperty = BindableProperty.Create(nameof(BackwardIconColor), typeof(Color), typeof(RichTextEditorToolbarSettings), null, BindingMode.TwoWay, propertyChanged: OnBackwardIconColorChanged, defaultValueCreator: (bindable) => { return Color.FromArgb("#49454F"); });

        /// <summary>
        /// The Backward Button Background Color property to set the Backward button's background color.
        /// </summary>
        public static readonly BindableProperty BackwardIconBackgroundProperty = BindableProperty.Create(nameof(BackwardIconBackground), typeof(Brush), typeof(RichTextEditorToolbarSettings), null, BindingMode.TwoWay, propertyChanged: OnBackwardIconBackgroundChanged, defaultValueCreator: (bindable) => { return Brush.Transparent; });

        /// <summary>
        /// The Separator Color property to set the line color between the Forward and Backward buttons.
        /// </summary>
        public static readonly BindableProperty SeparatorColorProperty = BindableProperty.Create(nameof(SeparatorColor), typeof(Color), typeof(RichTextEditorToolbarSettings), null, BindingMode.TwoWay, propertyChanged: OnSeparatorColorChanged, defaultValueCreator: (bindable) => { return Color.FromRgba("#CAC4D0"); });

        /// <summary>
        /// The Separator Thickness property to set the line thickness between the Forward and Backward buttons.
        /// </summary>
        public static readonly BindableProperty SeparatorThicknessProperty = BindableProperty.Create(nameof(SeparatorThickness), typeof(double), typeof(RichTextEditorToolbarSettings), 1.0, propertyChanged: OnSeparatorThicknessChanged);

        /// <summary>
        /// The Selection Color property to set the color of the selected toolbar items.
        /// </summary>
        public static readonly BindableProperty SelectionColorProperty = BindableProperty.Create(nameof(SelectionColor), typeof(Color), typeof(RichTextEditorToolbarSettings), null, BindingMode.TwoWay, propertyChanged: OnSelectionColorPropertyChanged, defaultValueCreator: (bindle) => { return Color.FromRgba("#1C1B1F"); });

        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="RichTextEditorToolbarSettings" />.
        /// </summary>
        public RichTextEditorToolbarSettings()
        {
            // Theme resources must be loaded before the dynamic resource bindings below so that
            // the keys resolve to themed values rather than the default value creators.
            ThemeElement.InitializeThemeResources(this, "SfRichTextEditorTheme");
            // A dynamic resource keeps tracking the theme key, so a later theme switch recolours
            // the toolbar without these handlers being called by hand; setting the property
            // locally replaces the binding.
            SetDynamicResource(TextColorProperty, "SfRichTextToolbarItemNormalTextColor");
            SetDynamicResource(BackgroundColorProperty, "SfRichTextToolbarItemNormalBackground");
            SetDynamicResource(ForwardIconColorProperty, "SfRichTextToolbarForwardButtonIconColor");
            SetDynamicResource(ForwardIconBackgroundProperty, "SfRichTextToolbarForwardButtonBackground");
            SetDynamicResource(BackwardIconColorProperty, "SfRichTextToolbarBackwardButtonIconColor");
            SetDynamicResource(BackwardIconBackgroundProperty, "SfRichTextToolbarBackwardButtonBackground");
            SetDynamicResource(SeparatorColorProperty, "SfRichTextToolbarSeparatorStroke");
            // Separator thickness is not bound to a theme key, so it keeps its 1.0 default unless
            // set locally.
            SetDynamicResource(SelectionColorProperty, "SfRichTextToolbarItemSelectionIconColor");
        }

        /// <summary>
        /// Theme changes reach this object through the dynamic resource bindings set in the
        /// constructor, so nothing extra is done here.
        /// </summary>
        void IThemeElement.OnCommonThemeChanged(string oldTheme, string newTheme)
        {
            
        }

        /// <summary>
        /// Control theme changes also flow through the dynamic resources, so this stays empty.
        /// </summary>
        void IThemeElement.OnControlThemeChanged(string oldTheme, string newTheme)
        {
            
        }

        #endregion

        #region Properties
        /// <summary>
        /// Gets or sets the text color for the toolbar items in the RichTextEditor.
        /// </summary>
        /// <value>
        /// A <see cref="Color"/> representing the text color. The default value is "#49454F".
        /// </value>
        /// <remarks>
        /// This property controls the color of the text displayed in the toolbar items of the RichTextEditor.
        /// </remarks>
        public Color TextColor
        {
            get { return (Color)GetValue(TextColorProperty); }
            set { SetValue(TextColorProperty, value); }
        }

        /// <summary>
        /// Gets or sets the background color for the toolbar items in the RichTextEditor.
        /// </summary>
        /// <value>
        /// A <see cref="Color"/> representing the background color. The default value is "#F7F2FB".
        /// </value>
        /// <remarks>
        /// This property controls the background color of the toolbar items in the RichTextEditor.
        /// </remarks>
        public Color BackgroundColor
        {
            get { return (Color)GetValue(BackgroundColorProperty); }
            set { SetValue(BackgroundColorProperty, value); }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the scroll button is visible in the RichTextEditorToolbar.
        /// </summary>
        /// <value>
        /// <c>true</c> if the scroll button is visible; otherwise, <c>false</c>. The default value is <c>false</c>.
        /// </value>
        /// <remarks>
        /// This property determines whether the scroll button is displayed on the editor toolbar, which allows users to scroll
        /// through the toolbar options.When enabled, the toolbar will include a scroll button that provides additional functionality
        /// for navigating the available toolbar items.
        /// </remarks>
        public bool IsScrollButtonVisible
        {
            get { return (bool)GetValue(IsScrollButtonVisibleProperty); }
            set { SetValue(IsScrollButtonVisibleProperty, value); }
        }

        /// <summary>
        /// Gets or sets the color for the forward icon in the RichTextEditorToolbar.
        /// </summary>
        /// <value>
        /// A <see cref="Color"/> representing the forward icon color. The default value is "#49454F".
        /// </value>
        /// <remarks>
        /// This property determines the color of the forward icon that is displayed on the toolbar button.
        /// The forward icon allows users to access forward navigation options within the toolbar.
        /// Setting this property changes the visual appearance of the forward icon to match your desired color scheme.
        /// </remarks>
        public Color ForwardIconColor
        {
            get { return (Color)GetValue(ForwardIconColorProperty); }
            set { SetValue(ForwardIconColorProperty, value); }
        }

        /// <summary>
        /// Gets or sets the background brush used for the forward icon in the editor toolbar.
        /// </summary>
        /// <value>The brush used to paint the background of the forward icon. The default value is <see cref="Brush.Transparent"/>.</value>
        /// <remarks>
        /// This property defines the background appearance of the forward-facing icon. 
        /// It can be set to a solid color, gradient, or other <see cref="Brush"/> implementations to customize the visual style.
        /// </remarks>
        public Brush ForwardIconBackground
        {
            get { return (Brush)GetValue(ForwardIconBackgroundProperty); }
            set { SetValue(ForwardIconBackgroundProperty, value); }
        }

        /// <summary>
        /// Gets or sets the color of the backward-facing icon displayed in the editor toolbar.
        /// </summary>
        /// <value>
        /// A <see cref="Color"/> representing the backward icon color. The default value is "#49454F".
        /// </value>
        /// <remarks>
        /// This property determines the color of the backward-facing icon that is displayed on the toolbar button.
        /// The backward icon allows users to access backward navigation or selection options within the toolbar.
        /// Setting this property changes the visual appearance of the backward icon to match your desired color scheme.
        /// </remarks>
        public Color BackwardIconColor
        {
            get { return (Color)GetValue(BackwardIconColorProperty); }
            set { SetValue(BackwardIconColorProperty, value); }
        }

        /// <summary>
        /// Gets or sets the background brush used for the backward navigation icon in the RichTextEditor toolbar.
        /// </summary>
        /// <value>A <see cref="Brush"/> defining the background appearance of the backward icon. The default value is <see cref="Brush.Transparent"/>.</value>
        /// <remarks>
        /// This property determines the background appearance of the backward-facing icon displayed on the toolbar button.
        /// The backward icon allows users to access backward navigation or selection options within the toolbar.
        /// You can set this property to a solid color, gradient, or image brush to customize the visual style according to your design preferences.
        /// </remarks>
        public Brush BackwardIconBackground
        {
            get { return (Brush)GetValue(BackwardIconBackgroundProperty); }
            set { SetValue(BackwardIconBackgroundProperty, value); }
        }

        /// <summary>
        /// Gets or sets the color used for the separator in the RichTextEditorToolbar.
        /// </summary>
        /// <value>
        /// A <see cref="Color"/> representing the separator color. The default value is "#CAC4D0".
        /// </value>
        /// <remarks>
        /// This property allows you to specify the color for separators that divide sections within the RichTextEditorToolbar.
        /// Customizing the separator color can enhance the visual distinction between different toolbar sections.
        /// </remarks>
        public Color SeparatorColor
        {
            get { return (Color)GetValue(SeparatorColorProperty); }
            set { SetValue(SeparatorColorProperty, value); }
        }

        /// <summary>
        /// Gets or sets the thickness of the separator in the RichTextEditorToolbar.
        /// </summary>
        /// <value>
        /// A <see cref="double"/> value representing the separator thickness. The default value is 1.0.
        /// </value>
        /// <remarks>
        /// This property controls the thickness of the separator used to divide different sections of the RichTextEditorToolbar.
        /// A higher value will result in a thicker separator, while a lower value will make the separator thinner.
        /// </remarks>
        public double SeparatorThickness
        {
            get { return (double)GetValue(SeparatorThicknessProperty); }
            set { SetValue(SeparatorThicknessProperty, value); }
        }

        /// <summary>
        /// The setter ignores null, so once an editor has been assigned it is kept even if the
        /// settings are later unparented or set to null.
        /// </summary>
        internal SfRichTextEditor? RichTextEditor
        {
            get { return _richTextEditor; }
            set { if (value is not null) _richTextEditor = value; }
        }

        /// <summary>
        /// Gets or sets the color used to indicate selected items in the RichTextEditor toolbar.
        /// </summary>
        /// <value>
        /// A <see cref="Color"/> representing the selection color. The default value is "#1C1B1F".
        /// </value>
        /// <remarks>
        /// This property controls the highlight color applied to selected items in the RichTextEditor toolbar,
        /// such as toggled formatting options or active toolbar buttons. Customizing this property allows consumers
        /// to align toolbar selection indicators with application-wide themes or branded color palettes.
        /// </remarks>
        public Color SelectionColor
        {
            get { return (Color)GetValue(SelectionColorProperty); }
            set { SetValue(SelectionColorProperty, value); }
        }

        /// <summary>
        /// Called when the forward icon color has changed.
        /// </summary>
        private static void OnForwardIconColorChanged(BindableObject bindable, object oldValue, object newValue)
        {
            // Each change handler only asks the owning editor to refresh the toolbar; with no
            // editor attached yet the change is stored and shows up when the toolbar is next
            // built.
            if (bindable is RichTextEditorToolbarSettings settings)
            {
                settings.InvalidateToolBar();
            }
        }

        /// <summary>
        /// Called when the forward icon background has changed.
        /// </summary>
        private static void OnForwardIconBackgroundChanged(BindableObject bindable, object oldValue, object newValue)
        {
            if (bindable is RichTextEditorToolbarSettings settings)
            {
                settings.InvalidateToolBar();
            }
        }

        /// <summary>
        /// Called when the backward icon color has changed.
        /// </summary>
        private static void OnBackwardIconColorChanged(BindableObject bindable, object oldValue, object newValue)
        {
            if (bindable is RichTextEditorToolbarSettings settings)
            {
                settings.InvalidateToolBar();
            }
        }

        /// <summary>
        /// Called when the backward icon background has changed.
        /// </summary>
        private static void OnBackwardIconBackgroundChanged(BindableObject bindable, object oldValue, object newValue)
        {
            if (bindable is RichTextEditorToolbarSettings settings)
            {
                settings.InvalidateToolBar();
            }
        }

        /// <summary>
        /// Called when the separator line color has changed.
        /// </summary>
        private static void OnSeparatorColorChanged(BindableObject bindable, object oldValue, object newValue)
        {
            if (bindable is RichTextEditorToolbarSettings settings)
            {
                settings.InvalidateToolBar();
            }
        }

        /// <summary>
        /// Called when the separator line thickness has changed.
        /// </summary>
        private static void OnSeparatorThicknessChanged(BindableObject bindable, object oldValue, object newValue)
        {
            if (bindable is RichTextEditorToolbarSettings settings)
            {
                settings.InvalidateToolBar();
            }
        }

        /// <summary>
        /// Called when the background color has changed.
        /// </summary>
        private static void OnBackgroundColorChanged(BindableObject bindable, object oldValue, object newValue)
        {
            if (bindable is RichTextEditorToolbarSettings settings)
            {
                settings.InvalidateToolBar();
            }
        }

        /// <summary>
        /// Called when the text color has changed.
        /// </summary>
        private static void OnTextColorChanged(BindableObject bindable, object oldValue, object newValue)
        {
            if (bindable is RichTextEditorToolbarSettings settings)
            {
                settings.InvalidateToolBar();
            }
        }

        /// <summary>
        /// Called when the scroll button visibility has changed.
        /// </summary>
        private static void IsScrollButtonVisiblePropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            if (bindable is RichTextEditorToolbarSettings settings)
            {
                settings.InvalidateToolBar();
            }
        }

        /// <summary>
        /// Selection colour changes follow the same refresh path as the other appearance
        /// properties.
        /// </summary>
        private static void OnSelectionColorPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            if (bindable is RichTextEditorToolbarSettings settings)
            {
                settings.InvalidateToolBar();
            }
        }

        /// <summary>
        /// Only an SfRichTextEditor parent is recorded; any other parent leaves the previous editor
        /// reference in place.
        /// </summary>
        protected override void OnParentSet()
        {
            base.OnParentSet();
            // The pattern check already excludes null, so the separate null test adds no condition
            // of its own.
            if (Parent is not null && Parent is SfRichTextEditor)
                RichTextEditor = Parent as SfRichTextEditor;
        }

        /// <summary>
        /// Null-conditional call so that changes made before the settings are attached to an editor
        /// are silently ignored instead of throwing.
        /// </summary>
        private void InvalidateToolBar()
        {
            RichTextEditor?.UpdateToolbarAppearance();
        }

        #endregion
    }
}
