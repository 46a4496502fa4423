namespace Syncfusion.Maui.Maps
{
    using Microsoft.Maui.Controls;

    /// <summary>
    /// Represents a runtime class that holds the equal color mapping.
    /// </summary>
    /// <example>
    /// # [Xaml](#tab/tabid-1)
    /// <code><![CDATA[
    /// <maps:SfMaps>
    ///     <maps:SfMaps.Layer>
    ///         <maps:ShapeFileLayer ShapeDataField="BLENDERKAR">
    ///             <maps:ShapeFileLayer.ShapeFilesSource>
    ///                 <maps:ShapeFileSource Uri ="India.shp"/>
    ///             </maps:ShapeFileLayer.ShapeFilesSource>
    ///             <maps:ShapeFileLayer.Legend>
    ///                 <maps:MapLegend />
    ///             </maps:ShapeFileLayer.Legend>
    ///             <maps:ShapeFileLayer.ColorMappings>
    ///                 <maps:EqualColorMapping Value="AZAD KASHMIR" Color="Red" Text="AZAD KASHMIR"/>
    ///                 <maps:EqualColorMapping Value="MANIPUR" Color="#FFFF9C0C" Text="MANIPUR"/>
    ///                 <maps:EqualColorMapping Value="NAGALAND" Color="#FFA200FF" Text="NAGALAND"/>
    ///                 <maps:EqualColorMapping Value="MEGHALAYA" Color="#FFA200FF" Text="MEGHALAYA"/>
    ///                 <maps:EqualColorMapping Value="TRIPURA" Color="#FF00FF14" Text="TRIPURA"/>
    ///                 <maps:EqualColorMapping Value="MADHYA PRADESH" Color="Blue" Text="MADHYA PRADESH"/>
    ///             </maps:ShapeFileLayer.ColorMappings>
    ///         </maps:ShapeFileLayer>
    ///     </maps:SfMaps.Layer>
    /// </maps:SfMaps>
    /// ]]></code>
    /// ***
    /// </example>
    public sealed class EqualColorMapping : ColorMapping
    {
        #region Fields

        /// <summary>
        /// Identifies the <see cref="Value"/> bindable property.
        /// </summary>
        public static readonly BindableProperty ValueProperty = BindableProperty.Create(nameof(Value), typeof(string), typeof(EqualColorMapping), null);

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the equal text to be matched.
        /// </summary>
        /// <value>
        /// It accepts the <see cref="string"/> value and its default value is <c>null</c>.
        /// </value>
        /// <example>
        /// # [Xaml](#tab/tabid-1)
        /// <code><![CDATA[
        /// <maps:SfMaps>
        ///     <maps:SfMaps.Layer>
        ///         <maps:ShapeFileLayer ShapeDataField="BLENDERKAR">
        ///             <maps:ShapeFileLayer.ShapeFilesSource>
        ///                 <maps:ShapeFileSource Uri ="India.shp"/>
        ///             </maps:ShapeFileLayer.ShapeFilesSource>
        ///             <maps:ShapeFileLayer.Legend>
        ///                 <maps:MapLegend />
        ///             </maps:ShapeFileLayer.Legend>
        ///             <maps:ShapeFileLayer.ColorMappings>
        ///                 <maps:EqualColorMapping Value="AZAD KASHMIR" Color="Red" Text="AZAD KASHMIR"/>
        ///                 <maps:EqualColorMapping Value="MANIPUR" Color="#FFFF9C0C" Text="MANIPUR"/>
        ///                 <maps:EqualColorMapping Value="NAGALAND" Color="#FFA200FF" Text="NAGALAND"/>
        ///                 <maps:EqualColorMapping Value="MEGHALAYA" Color="#FFA200FF" Text="MEGHALAYA"/>
        ///                 <maps:EqualColorMapping Value="TRIPURA" Color="#FF00FF14" Text="TRIPURA"/>
        ///                 <maps:EqualColorMapping Value="MADHYA PRADESH" Color="Blue" Text="MADHYA PRADESH"/>
        ///             </maps:ShapeFileLayer.ColorMappings>
        ///         </maps:ShapeFileLayer>
        ///     </maps:SfMaps.Layer>
        /// </maps:SfMaps>
        /// ]]></code>
        /// ***
        /// </example>
        public string Value
        {
            get
            {
                // The matching value is held as a string, so a numeric shape field value can only
                // match it in its text form. How the comparison treats case or surrounding spaces
                // depends on the code that reads this property, not on this class. Several
                // mappings may share a color, as in the example, but each should carry its own
                // value. A mapping whose value is never set keeps null, the property default, and
                // its Text still defaults to null as well.
                return (string)GetValue(ValueProperty);
            }

            set
            {
                // Stored through the bindable property, so bindings, styles and property-changed
                // notifications apply to it.
                SetValue(ValueProperty, value);
            }
        }

        #endregion
    }
}
