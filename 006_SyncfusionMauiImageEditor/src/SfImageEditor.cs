using Syncfusion.Maui.Core;
using Syncfusion.Maui.Themes;

namespace Syncfusion.Maui.ImageEditor
{
    /// <summary>
    /// The image editor: it keeps its selection stroke and its toolbar settings, and brings the
    /// styles that bind them to the theme.
    /// </summary>
    public class SfImageEditor : SfView, IParentThemeElement
    {
        /// <summary>
        /// The backing store for the <see cref="SelectionStroke"/> bindable property.
        /// </summary>
        public static readonly BindableProperty SelectionStrokeProperty =
            BindableProperty.Create(nameof(SelectionStroke), typeof(Color), typeof(SfImageEditor), Color.FromArgb("#6750A4"));

        /// <summary>
        /// The backing store for the <see cref="ToolbarSettings"/> bindable property.
        /// </summary>
        public static readonly BindableProperty ToolbarSettingsProperty =
            BindableProperty.Create(nameof(ToolbarSettings), typeof(ImageEditorToolbarSettings), typeof(SfImageEditor), null, propertyChanged: OnToolbarSettingsChanged);

        /// <summary>
        /// Initializes a new instance of the <see cref="SfImageEditor"/> class.
        /// </summary>
        public SfImageEditor()
        {
            // The style dictionary is registered first, so the settings created next get its
            // theme keys at once.
            ThemeElement.InitializeThemeResources(this, "SfImageEditorTheme");
            this.ToolbarSettings = new ImageEditorToolbarSettings();
        }

        /// <summary>
        /// Gets or sets the colour of the selection's outline.
        /// </summary>
        public Color SelectionStroke
        {
            get { return (Color)GetValue(SelectionStrokeProperty); }
            set { SetValue(SelectionStrokeProperty, value); }
        }

        /// <summary>
        /// Gets or sets the settings of the editor's toolbar.
        /// </summary>
        public ImageEditorToolbarSettings ToolbarSettings
        {
            get { return (ImageEditorToolbarSettings)GetValue(ToolbarSettingsProperty); }
            set { SetValue(ToolbarSettingsProperty, value); }
        }

        /// <summary>
        /// Makes the settings a logical child, so their theme keys follow the editor's resources.
        /// </summary>
        private static void OnToolbarSettingsChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var editor = (SfImageEditor)bindable;
            if (oldValue is ImageEditorToolbarSettings oldSettings)
            {
                editor.RemoveLogicalChild(oldSettings);
            }

            if (newValue is ImageEditorToolbarSettings newSettings)
            {
                editor.AddLogicalChild(newSettings);
            }
        }

        ResourceDictionary IParentThemeElement.GetThemeDictionary()
        {
            return new SfImageEditorStyles();
        }

        void IThemeElement.OnControlThemeChanged(string oldTheme, string newTheme)
        {
        }

        void IThemeElement.OnCommonThemeChanged(string oldTheme, string newTheme)
        {
        }
    }
}
