using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using Syncfusion.Maui.Graphics.Internals;
using Syncfusion.Maui.Themes;

namespace Syncfusion.Maui.Maps
{
    /// <summary>
    /// Defines the text style (font, size, weight, color) used to render map feature labels.
    /// </summary>
    /// <remarks>
    /// <para>
    /// <see cref="MapLabelStyle"/> applies text formatting to map labels through the <see cref="MapLabelSettings.DataLabelStyle"/> property, 
    /// controlling typography and visual consistency across your data.
    /// </para>
    /// <para>Use this class to customize:</para>
    /// <list type="bullet">
    /// <item><description>Label color (e.g., <see cref="TextColor"/>)</description></item>
    /// <item><description>Font size (e.g., <see cref="FontSize"/>)</description></item>
    /// <item><description>Font family (e.g., <see cref="FontFamily"/>)</description></item>
    /// <item><description>Font weight and style (e.g., <see cref="FontAttributes.Bold"/>, <see cref="FontAttributes.Italic"/>)</description></item>
    /// </list>
    /// </remarks>
    /// <example>
    /// <para>Style labels in .xaml (color + size):</para>
    /// <code language="xaml"><![CDATA[
    /// <map:SfMaps 
    ///     xmlns:map="using:Syncfusion.Maui.Maps">
    ///    <map:SfMaps.Layer>
    ///        <map:ShapeFileLayer 
    ///            xmlns:map=""
    ///            UrlTemplate="IndiaMap.json"
    ///            ShapeDataField="name"
    ///            >
    ///            <map:ShapeFileLayer.Sublayers>
    ///                <map:MapSublayer DataSource="{Binding SublayerData}">
    ///                    <map:MapSublayer.ShapeSettings>
    ///                        <map:MapShapeSettings Fill="BlanchedAlmond"
    ///                                              Stroke="white"
    ///                                              StrokeThickness=".95">
    ///                            <map:MapShapeSettings.EqualColorMappings>
    ///                                <map:MapEqualColorMapping DataKey="value"
    ///                                                          EqualValue="0"
    ///                                                          Fill="#FFDAAC"/>
    ///                                <map:MapEqualColorMapping DataKey="value"
    ///                                                          EqualValue="1"
    ///                                                          Fill="#FFBF8E"/>
    ///                                <map:MapEqualColorMapping DataKey="value"
    ///                                                          EqualValue="2"
    ///                                                          Fill="#FF9A23"/>
    ///                                <map:MapEqualColorMapping DataKey="value"
    ///                                                          EqualValue="3"
    ///                                                          Fill="#FF9100"/>
    ///                            </map:MapShapeSettings.EqualColorMappings>
    ///                        </map:MapShapeSettings>
    ///                    </map:MapSublayer.ShapeSettings>
    ///                    <map:MapSublayer.Markers>
    ///                        <map:MapBubble 
    ///                            ValuePath="value"
    ///                            MaximumRadius="30"
    ///                            Color="Purple"/>
    ///                    </map:MapSublayer.Markers>
    ///                    <map:MapSublayer.MapLabelSettings>
    ///                        <map:MapLabelSettings 
    ///                            DataLabelTemplate="{Binding LabelTemplate}"
    ///                            StrokeDashArray="20"
    ///                            LabelPath="State_Name"
    ///                            LabelAlignment="RightInside"
    ///                            Overflow="Hidden"
    ///                            ShowDataLabels="True">
    ///                            <map:MapLabelSettings.DataLabelStyle>
    ///                                <map:MapLabelStyle FontSize="16" 
    ///                                                   TextColor="red"
    ///                                                   FontAttributes="Bold"/>
    ///                            </map:MapLabelSettings.DataLabelStyle>
    ///                        </map:MapLabelSettings>
    ///                    </map:MapSublayer.MapLabelSettings>
    ///                </map:MapSublayer>
    ///            </map:ShapeFileLayer.Sublayers>
    ///        </map:ShapeFileLayer>
    ///    </map:SfMaps.Layer>
    /// </map:SfMaps> 
    /// ]]></code>
    /// </example>
    public sealed partial class MapLabelStyle : Element, ITextElement, IThemeElement
    {
        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="MapLabelStyle"/> class.
        /// </summary>
        public MapLabelStyle()
        {
#if !BUILDTOOL_GENERATING_CONVERTER
            this.InitializeThemeResources("SfMapsTheme");
#endif
        }
        #endregion

        #region Public Properties

        /// <summary>
        /// Gets or sets the data label font size.
        /// </summary>
        /// <remarks>
        /// To update the value for <see cref="FontSize"/> property in <see cref="MapLabelStyle"/>,
        /// set the size value for <see cref="MapLabelSettings.DataLabelStyle"/> property in <see cref="MapLabelSettings"/> class .
        /// </remarks>
        public double FontSize
        {
            get => (double)GetValue(FontSizeProperty);
            set => SetValue(FontSizeProperty, value);
        }

        /// <summary>
        /// Gets or sets the data label font family.
        /// </summary> 
        /// <remarks>
        /// To update the value for <see cref="FontFamily"/> property in <see cref="MapLabelStyle"/>,
        /// set the family value for <see cref="MapLabelSettings.DataLabelStyle"/> property in <see cref="MapLabelSettings"/> class .
        /// </remarks>
        public string? FontFamily
        {
            get => (string?)GetValue(FontFamilyProperty);
            set => SetValue(FontFamilyProperty, value);
        }

        /// <summary>
        /// Gets or sets the data label font attribute.
        /// </summary>
        /// <remarks>
        /// To update the value for <see cref="FontAttributes"/> property in <see cref="MapLabelStyle"/>,
        /// set the <see cref="FontAttributes"/> value for <see cref="MapLabelSettings.DataLabelStyle"/> property in <see cref="MapLabelSettings"/> class.
        /// </remarks>
        public FontAttributes FontAttributes
        {
            get => (FontAttributes)GetValue(FontAttributesProperty);
            set => SetValue(FontAttributesProperty, value);
        }

        /// <summary>
        /// Gets or sets the data label text color.
        /// </summary>
        /// <remarks>
        /// To update the value for <see cref="TextColor"/> property in <see cref="MapLabelStyle"/>,
        /// set the color value for <see cref="MapLabelSettings.DataLabelStyle"/> property in <see cref="MapLabelSettings"/> class.
        /// </remarks>
        public Color? TextColor
        {
            get => (Color?)GetValue(TextColorProperty);
            set => SetValue(TextColorProperty, value);
        }

        /// <inheritdoc/>
        public bool FontAutoScalingEnabled
        {
            get => (bool)GetValue(FontAutoScalingEnabledProperty);
            set => SetValue(FontAutoScalingEnabledProperty, value);
        }
        #endregion

        #region Explicit Methods

        Font ITextElement.Font
        {
            get => (Font)GetValue(FontElement.FontProperty);
        }

        void IThemeElement.OnCommonThemeChanged(string oldValue, string newValue)
        {
        }

        void IThemeElement.OnControlThemeChanged(string oldValue, string newValue)
        {
        }

        void ITextElement.OnFontAutoScalingEnabledChanged(bool oldValue, bool newValue)
        {
        }

        double ITextElement.FontSizeDefaultValueCreator()
        {
            return 12;
        }

        void ITextElement.OnFontAttributesChanged(FontAttributes oldValue, FontAttributes newValue)
        {
        }

        void ITextElement.OnFontChanged(Font oldValue, Font newValue)
        {
        }

        void ITextElement.OnFontFamilyChanged(string? oldValue, string? newValue)
        {
        }

        void ITextElement.OnFontSizeChanged(double oldValue, double newValue)
        {
        }
        #endregion
    }
}
