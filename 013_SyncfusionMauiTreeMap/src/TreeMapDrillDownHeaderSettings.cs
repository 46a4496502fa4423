using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using Syncfusion.Maui.Themes;

namespace Syncfusion.Maui.TreeMap
{
    /// <summary>
    /// Represents the customization of the template header.
    /// </summary>
    public class TreeMapDrillDownHeaderSettings : Element, IThemeElement
    {
        #region constructor

        /// <summary>
        /// Initializes new instance for TreeMap TemplateHeaderSettings.
        /// </summary>
        public TreeMapDrillDownHeaderSettings()
        {
            // Theme resources are loaded before the text style is parented, so the theme keys are
            // in place when the default style first resolves.
            ThemeElement.InitializeThemeResources(this, "SfTreeMapTheme");
            // The default TextStyle comes from the value creator and never passes through the
            // property-changed callback, so it is parented here by hand.
            this.TextStyle.Parent = this;
        }

        #endregion constructor

        #region Dependency Property Registration

        /// <summary>
        /// Identifies the <see cref="Height"/> dependency property.
        /// </summary> 
        public static readonly BindableProperty HeightProperty =
            BindableProperty.Create(nameof(Height), typeof(double), typeof(TreeMapDrillDownHeaderSettings), null, BindingMode.TwoWay, null, null, null, null, (bindable) => { return 24d; });

        /// <summary>
        /// Identifies the <see cref="Background"/> dependency property.
        /// </summary> 
        public static readonly BindableProperty BackgroundProperty =
            BindableProperty.Create(nameof(Background), typeof(Color), typeof(TreeMapDrillDownHeaderSettings), null, BindingMode.TwoWay, null, null, null, null, (bindable) => { return Color.FromArgb("#F7F2FB"); });

        /// <summary>
        /// Identifies the <see cref="TextStyle"/> dependency property.
        /// </summary>
        public static readonly BindableProperty TextStyleProperty =
            BindableProperty.Create(nameof(TextStyle), typeof(TreeMapTextStyle), typeof(TreeMapDrillDownHeaderSettings), null, BindingMode.TwoWay, null, OnTextStylePropertyChanged, null, null, (bindable) => { return new TreeMapTextStyle { TextColor = Color.FromArgb("#1C1B1F"), FontSize = 11 }; });

        #endregion

        #region Public Property

        /// <summary>
        /// Gets or sets the height of the template header section.
        /// </summary>
        public double Height
        {
            get { return (double)GetValue(HeightProperty); }
            set { SetValue(HeightProperty, value); }
        }

        /// <summary>
        /// Gets or sets the background of the template header section.
        /// </summary>
        public Color Background
        {
            get { return (Color)GetValue(BackgroundProperty); }
            set { SetValue(BackgroundProperty, value); }
        }

        /// <summary>
        /// Gets or sets the text style of the template header.
        /// </summary>
        public TreeMapTextStyle TextStyle
        {
            get
            {
                return (TreeMapTextStyle)GetValue(TextStyleProperty);
            }

            set
            {
                SetValue(TextStyleProperty, value);
            }
        }

        #endregion

        #region IThemeElement Members

        /// <summary>
        /// Triggers when the control theme is changed.
        /// </summary>
        /// <param name="oldTheme">This specifies the old theme.</param>
        /// <param name="newTheme">This specifies the new theme.</param>
        public void OnControlThemeChanged(string oldTheme, string newTheme)
        {
        }

        /// <summary>
        /// Triggers when the common theme is changed.
        /// </summary>
        /// <param name="oldTheme">This specifies the old theme.</param>
        /// <param name="newTheme">This specifies the new theme.</param>
        public void OnCommonThemeChanged(string oldTheme, string newTheme)
        {
        }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();
            // TextStyle is not a visual child, so it would not inherit the binding context on its
            // own. It is pushed down here so that bindings inside the style resolve.
            this.TextStyle.BindingContext = this.BindingContext;
        }

        #endregion

        #region Dependency Property Changed Methods

        /// <summary>
        /// Re-parents the text style when it is replaced, so the old style is detached and the new
        /// one inherits resources from these settings.
        /// </summary>
        private static void OnTextStylePropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            if (oldValue != null)
            {
                ((Element)oldValue).Parent = null;
            }

            // The cast with "as" yields null if the bindable is another type, and then leaves the
            // new style without a parent.
            if (newValue != null)
            {
                ((Element)newValue).Parent = bindable as TreeMapDrillDownHeaderSettings;
            }
        }

        #endregion
    }
}
