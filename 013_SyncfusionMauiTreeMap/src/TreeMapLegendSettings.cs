using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using Syncfusion.Maui.Themes;

namespace Syncfusion.Maui.TreeMap
{
    /// <summary>
    /// Represents the customization options for drilldown legend.
    /// </summary>
    public class TreeMapLegendSettings : Element, IThemeElement
    {
        #region constructor

        /// <summary>
        /// Initializes new instance for TreeMapLayerLegendSettings.
        /// </summary>
        public TreeMapLegendSettings()
        {
            // Theme resources are initialised before TextStyle is read, so the default style is
            // created after the theme keys exist.
            ThemeElement.InitializeThemeResources(this, "SfTreeMapTheme");

            // The default TextStyle is created by the value creator, which does not raise the
            // property-changed callback, so it is parented explicitly.
            this.TextStyle.Parent = this;
        }

        #endregion constructor

        #region Dependency Property Registration

        /// <summary>
        /// Identifies the <see cref="IconSize"/> dependency property.
        /// </summary> 
        public static readonly BindableProperty IconSizeProperty =
            BindableProperty.Create(nameof(IconSize), typeof(Size), typeof(TreeMapLegendSettings), null, BindingMode.TwoWay, null, null, null, null, (bindable) => { return new Size(16, 16); });


        /// <summary>
        /// Identifies the <see cref="TextStyle"/> dependency property.
        /// </summary>
        public static readonly BindableProperty TextStyleProperty =
            BindableProperty.Create(nameof(TextStyle), typeof(TreeMapTextStyle), typeof(TreeMapLegendSettings), null, BindingMode.TwoWay, null, OnTextStylePropertyChanged, null, null, (bindable) => { return new TreeMapTextStyle { TextColor = Color.FromArgb("#49454F"), FontSize = 12 }; });


        /// <summary>
        /// Identifies the <see cref="IconType"/> dependency property.
        /// </summary>
        public static readonly BindableProperty IconTypeProperty =
            BindableProperty.Create(nameof(IconType), typeof(LegendIconType), typeof(TreeMapLegendSettings), null, BindingMode.TwoWay, null, null, null, null, (bindable) => { return LegendIconType.Rectangle; });

        /// <summary>
        /// Identifies the <see cref="Placement"/> dependency property.
        /// </summary>
        public static readonly BindableProperty PlacementProperty =
            BindableProperty.Create(nameof(Placement), typeof(LegendPlacement), typeof(TreeMapLegendSettings), null, BindingMode.TwoWay, null, null, null, null, (bindable) => { return LegendPlacement.Top; });

        /// <summary>
        /// Identifies the <see cref="ItemTemplate"/> dependency property.
        /// </summary> 
        public static readonly BindableProperty ItemTemplateProperty =
            BindableProperty.Create(nameof(ItemTemplate), typeof(DataTemplate), typeof(TreeMapLegendSettings), null, BindingMode.TwoWay, null, null, null, null, (bindable) => { return null; });

        /// <summary>
        /// Identifies the <see cref="ItemsLayout"/> dependency property.
        /// </summary> 
        public static readonly BindableProperty ItemsLayoutProperty =
            BindableProperty.Create(nameof(ItemsLayout), typeof(Layout), typeof(TreeMapLegendSettings), null, BindingMode.TwoWay, null, null, null, null, (bindable) => { return null; });

        /// <summary>
        /// Identifies the <see cref="ShowLegend"/> dependency property.
        /// </summary>
        public static readonly BindableProperty ShowLegendProperty =
            BindableProperty.Create(nameof(ShowLegend), typeof(bool), typeof(TreeMapLegendSettings), null, BindingMode.TwoWay, null, null, null, null, (bindable) => { return false; });

        /// <summary>
        /// Identifies the <see cref="Size"/> dependency property.
        /// </summary>
        public static readonly BindableProperty SizeProperty =
            BindableProperty.Create(nameof(Size), typeof(Size), typeof(TreeMapLegendSettings), null, BindingMode.TwoWay, null, null, null, null, (bindable) => { return new Size(0, 0); });

        #endregion

        #region Public Property

        /// <summary>
        /// Gets or sets the icon size of the legend icon.
        /// </summary>
        public Size IconSize
        {
            get { return (Size)GetValue(IconSizeProperty); }
            set { SetValue(IconSizeProperty, value); }
        }

        /// <summary>
        /// Gets or sets the text style of the spectrum legend label.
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

        /// <summary>
        /// Gets or sets the icon type of the legend icon.
        /// </summary>
        public LegendIconType IconType
        {
            get { return (LegendIconType)GetValue(IconTypeProperty); }
            set { SetValue(IconTypeProperty, value); }
        }

        /// <summary>
        /// Gets or sets how legend is placed around the tree map. It has four options Left, Right, Top and Bottom.
        /// </summary>
        /// <Remarks>
        ///<para> Legend.Position = Left - Legend positioned left to tree map </para>
        /// <para> Legend.Position = Right - Legend positioned right to tree map </para>
        /// <para> Legend.Position = Top - Legend positioned top of the tree map </para>
        /// <para> Legend.Position = Bottom - Legend positioned below the tree map.</para>
        /// </Remarks>
        public LegendPlacement Placement
        {
            get { return (LegendPlacement)GetValue(PlacementProperty); }
            set { SetValue(PlacementProperty, value); }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the legend should be visible for the tree map.
        /// </summary>
        public bool ShowLegend
        {
            get { return (bool)GetValue(ShowLegendProperty); }
            set { SetValue(ShowLegendProperty, value); }
        }

        /// <summary>
        /// Gets or sets the size of the legend area.
        /// </summary>
        public Size Size
        {
            get { return (Size)GetValue(SizeProperty); }
            set { SetValue(SizeProperty, value); }
        }

        /// <summary>
        /// Gets or sets the item template for legend item.
        /// </summary>
        public DataTemplate ItemTemplate
        {
            get { return (DataTemplate)GetValue(ItemTemplateProperty); }
            set { SetValue(ItemTemplateProperty, value); }
        }

        /// <summary>
        /// Gets or sets the layout of items in legend. It can be Used to Customize Legend item and Legend Items Positions.
        /// </summary>
        public Layout ItemsLayout
        {
            get { return (Layout)GetValue(ItemsLayoutProperty); }
            set { SetValue(ItemsLayoutProperty, value); }
        }

        #endregion

        #region IThemeElement Members

        /// <inheritdoc/>
        void IThemeElement.OnControlThemeChanged(string oldTheme, string newTheme)
        {
        }

        /// <inheritdoc/>
        void IThemeElement.OnCommonThemeChanged(string oldTheme, string newTheme)
        {
        }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();
            // This repeats the header-settings pattern: the text style receives this element's
            // binding context explicitly.
            this.TextStyle.BindingContext = this.BindingContext;
        }

        /// <summary>
        /// Detaches the replaced style and attaches the new one, so that only one settings object
        /// is its parent.
        /// </summary>
        private static void OnTextStylePropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            if (oldValue != null)
            {
                ((Element)oldValue).Parent = null;
            }

            if (newValue != null)
            {
                ((Element)newValue).Parent = bindable as TreeMapLegendSettings;
            }
        }

        #endregion
    }
}
