using Microsoft.Maui.Graphics;
using Syncfusion.Maui.Core;
using Syncfusion.Maui.Core.Internals;
using Syncfusion.Maui.Graphics.Internals;
using Syncfusion.Maui.Maps.Internals;
using Syncfusion.Maui.Themes;
using System.Collections;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using NotifyCollectionChangedEventArgs = System.Collections.Specialized.NotifyCollectionChangedEventArgs;
using PointerEventArgs = Syncfusion.Maui.Core.Internals.PointerEventArgs;
using PropertyChangingEventArgs = Microsoft.Maui.Controls.PropertyChangingEventArgs;
using RectF = Microsoft.Maui.Graphics.RectF;

namespace Syncfusion.Maui.Maps;

/// <summary>
/// Represents the shape layer of the maps.
/// </summary>
public sealed class MapShapeLayer : MapLayer, IShapeLayer
{
    #region Fields

    #region Internal Fields

    internal bool IsSelectionEnabled { get; set; } = true;

    #endregion

    #endregion

    #region Constructor

    /// <summary>
    /// Initializes a new instance of the <see cref="MapShapeLayer"/>.
    /// </summary>
    public MapShapeLayer()
    {
        // Theme resources are loaded first, so themed defaults are in place before the collections
        // and settings below are created.
        ThemeElement.InitializeThemeResources(this, "SfMapsTheme");

        this.ColorMappings = new ObservableCollection<ColorMapping>();
        this.SelectedItems = new ObservableCollection<object>();

        // Default settings objects come from defaultValueCreator and do not raise propertyChanged.
        // The parent is therefore set here instead of in the change handlers.
        if (BubbleSettings != null)
        {
            BubbleSettings.Parent = this;
        }

        if (BubbleTooltipSettings != null)
        {
            BubbleTooltipSettings.Parent = this;
        }

        if (MarkerTooltipSettings != null)
        {
            MarkerTooltipSettings.Parent = this;
        }

        if (DataLabelSettings != null)
        {
            DataLabelSettings.Parent = this;
        }

        if (ShapeTooltipSettings != null)
        {
            ShapeTooltipSettings.Parent = this;
        }
    }

    #endregion

    #region Events

    /// <summary>
    /// Represents a method that will handle the selection changed event.
    /// </summary>
    public event EventHandler<ShapeSelectedEventArgs>? ShapeSelected;

    /// <summary>
    /// Gets the EventHandler for the shape seleected event.
    /// </summary>
    EventHandler<ShapeSelectedEventArgs>? IShapeLayer.ShapeSelected => ShapeSelected;

    #endregion

    #region Bindable Properties

    /// <summary>
    /// Identifies the <see cref="ShapesSource"/> property.
    /// </summary>
    public static readonly BindableProperty ShapesSourceProperty =
       BindableProperty.Create(
           nameof(ShapesSource),
           typeof(MapSource),
           typeof(MapShapeLayer),
           null,
           propertyChanged: OnShapesSourcePropertyChanged);

    /// <summary>
    /// Identifies the <see cref="ShapeFill"/> property.
    /// </summary>
    public static readonly BindableProperty ShapeFillProperty =
       BindableProperty.Create(
           nameof(ShapeFill),
           typeof(Brush),
           typeof(MapShapeLayer),
           null,
           defaultValueCreator: bindable => new SolidColorBrush(Color.FromRgb(231, 224, 236)),
           defaultBindingMode: BindingMode.TwoWay,
           propertyChanged: OnShapeFillChanged);

    /// <summary>
    /// Identifies the <see cref="ShapeStroke"/> property.
    /// </summary>
    public static readonly BindableProperty ShapeStrokeProperty =
       BindableProperty.Create(
           nameof(ShapeStroke),
           typeof(Brush),
           typeof(MapShapeLayer),
           null,
           defaultValueCreator: bindable => new SolidColorBrush(Color.FromRgb(202, 196, 208)),
           defaultBindingMode: BindingMode.TwoWay,
           propertyChanged: OnShapeStrokePropertiesChanged);

    /// <summary>
    /// Identifies the <see cref="ShapeStrokeThickness"/> property.
    /// </summary>
    public static readonly BindableProperty ShapeStrokeThicknessProperty =
       BindableProperty.Create(
           nameof(ShapeStrokeThickness),
           typeof(double),
           typeof(MapShapeLayer),
           0.5,
           propertyChanged: OnShapeStrokePropertiesChanged);

    /// <summary>
    /// Identifies the <see cref="DataSource"/> property.
    /// </summary>
    public static readonly BindableProperty DataSourceProperty =
       BindableProperty.Create(
           nameof(DataSource),
           typeof(object),
           typeof(MapShapeLayer),
           null,
           propertyChanged: OnDataSourcePropertyChanged);

    /// <summary>
    /// Identifies the <see cref="ShapeDataField"/> property.
    /// </summary>
    public static readonly BindableProperty ShapeDataFieldProperty =
       BindableProperty.Create(
           nameof(ShapeDataField),
           typeof(string),
           typeof(MapShapeLayer),
           string.Empty,
           propertyChanged: OnPrimaryValuePathPropertyChanged);

    /// <summary>
    /// Identifies the <see cref="PrimaryValuePath"/> property.
    /// </summary>
    public static readonly BindableProperty PrimaryValuePathProperty =
       BindableProperty.Create(
           nameof(PrimaryValuePath),
           typeof(string),
           typeof(MapShapeLayer),
           string.Empty,
           propertyChanged: OnPrimaryValuePathPropertyChanged);

    /// <summary>
    /// Identifies the <see cref="ShapeColorValuePath"/> property.
    /// </summary>
    public static readonly BindableProperty ShapeColorValuePathProperty =
       BindableProperty.Create(
           nameof(ShapeColorValuePath),
           typeof(string),
           typeof(MapShapeLayer),
           string.Empty,
           propertyChanged: OnShapeColorValuePathPropertyChanged);

    /// <summary>
    /// Identifies the <see cref="ColorMappings"/> property.
    /// </summary>
    public static readonly BindableProperty ColorMappingsProperty =
       BindableProperty.Create(
           nameof(ColorMappings),
           typeof(ObservableCollection<ColorMapping>),
           typeof(MapShapeLayer),
           null,
           propertyChanged: OnColorMappingPropertyChanged);

    /// <summary>
    /// Identifies the <see cref="ShowDataLabels"/> property.
    /// </summary>
    public static readonly BindableProperty ShowDataLabelsProperty =
       BindableProperty.Create(
           nameof(ShowDataLabels),
           typeof(bool),
           typeof(MapShapeLayer),
           false,
           propertyChanged: OnShowDataLabelsPropertyChanged);

    /// <summary>
    /// Identifies the <see cref="DataLabelSettings"/> property.
    /// </summary>
    public static readonly BindableProperty DataLabelSettingsProperty =
       BindableProperty.Create(
           nameof(DataLabelSettings),
           typeof(MapDataLabelSettings),
           typeof(MapShapeLayer),
           defaultValueCreator: bindable => new MapDataLabelSettings(),
           propertyChanged: OnDataLabelSettingPropertyChanged);

    /// <summary>
    /// Identifies the <see cref="BubbleSettings"/> property.
    /// </summary>
    public static readonly BindableProperty BubbleSettingsProperty =
       BindableProperty.Create(
           nameof(BubbleSettings),
           typeof(MapBubbleSettings),
           typeof(MapShapeLayer),
           defaultValueCreator: bindable => new MapBubbleSettings(),
           propertyChanged: OnBubbleSettingPropertyChanged);

    /// <summary>
    /// Identifies the <see cref="ShowBubbles"/> property.
    /// </summary>
    public static readonly BindableProperty ShowBubblesProperty =
       BindableProperty.Create(
           nameof(ShowBubbles),
           typeof(bool),
           typeof(MapShapeLayer),
           false,
           propertyChanged: OnShowBubblesPropertyChanged);

    /// <summary>
    /// Identifies the <see cref="Legend"/> property.
    /// </summary>
    public static readonly BindableProperty LegendProperty =
       BindableProperty.Create(
           nameof(Legend),
           typeof(MapLegend),
           typeof(MapShapeLayer),
           null,
           propertyChanged: OnLegendPropertyChanged);

    /// <summary>
    /// Identifies the <see cref="SelectedShapeFill"/> property.
    /// </summary>
    public static readonly BindableProperty SelectedShapeFillProperty =
        BindableProperty.Create(
            nameof(SelectedShapeFill),
            typeof(Brush),
            typeof(MapShapeLayer),
            null,
            propertyChanged: OnSelectedShapeCustomizationChanged);

    /// <summary>
    /// Identifies the <see cref="SelectedShapeStroke"/> property.
    /// </summary>
    public static readonly BindableProperty SelectedShapeStrokeProperty =
        BindableProperty.Create(
            nameof(SelectedShapeStroke),
            typeof(Brush),
            typeof(MapShapeLayer),
            null,
            propertyChanged: OnSelectedShapeCustomizationChanged);

    /// <summary>
    /// Identifies the <see cref="SelectedShapeStrokeThickness"/> property.
    /// </summary>
    public static readonly BindableProperty SelectedShapeStrokeThicknessProperty =
        BindableProperty.Create(
            nameof(SelectedShapeStrokeThickness),
            typeof(double),
            typeof(MapShapeLayer),
            1d,
            propertyChanged: OnSelectedShapeCustomizationChanged);

    /// <summary>
    /// Identifies the <see cref="EnableSelection"/> property.
    /// </summary>
    public static readonly BindableProperty EnableSelectionProperty =
        BindableProperty.Create(
            nameof(EnableSelection),
            typeof(bool),
            typeof(MapShapeLayer),
            false,
            propertyChanged: OnEnableSelectionPropertyChanged);

    /// <summary>
    /// Identifies the <see cref="ShapeHoverFill"/> property.
    /// </summary>
    public static readonly BindableProperty ShapeHoverFillProperty =
        BindableProperty.Create(
            nameof(ShapeHoverFill),
            typeof(Brush),
            typeof(MapShapeLayer),
            null);

    /// <summary>
    /// Identifies the <see cref="ShapeHoverStroke"/> property.
    /// </summary>
    public static readonly BindableProperty ShapeHoverStrokeProperty =
        BindableProperty.Create(
            nameof(ShapeHoverStroke),
            typeof(Brush),
            typeof(MapShapeLayer),
            null);

    /// <summary>
    /// Identifies the <see cref="ShapeHoverStrokeThickness"/> property.
    /// </summary>
    public static readonly BindableProperty ShapeHoverStrokeThicknessProperty =
        BindableProperty.Create(
            nameof(ShapeHoverStrokeThickness),
            typeof(double),
            typeof(MapShapeLayer),
            double.NaN);

    /// <summary>
    /// Identifies the <see cref="ShowShapeTooltipProperty"/> property.
    /// </summary>
    public static readonly BindableProperty ShowShapeTooltipProperty =
        BindableProperty.Create(
            nameof(ShowShapeTooltip),
            typeof(bool),
            typeof(MapShapeLayer),
            false,
            propertyChanged: OnShowTooltipPropertyChanged);

    /// <summary>
    /// Identifies the <see cref="ShowBubbleTooltipProperty"/> property.
    /// </summary>
    public static readonly BindableProperty ShowBubbleTooltipProperty =
        BindableProperty.Create(
            nameof(ShowBubbleTooltip),
            typeof(bool),
            typeof(MapShapeLayer),
            false,
            propertyChanged: OnShowTooltipPropertyChanged);

    /// <summary>
    /// Identifies the <see cref="ShapeTooltipTemplateProperty"/> property.
    /// </summary>
    public static readonly BindableProperty ShapeTooltipTemplateProperty =
        BindableProperty.Create(
            nameof(ShapeTooltipTemplate),
            typeof(DataTemplate),
            typeof(MapShapeLayer),
            null,
            propertyChanged: OnTooltipTemplatePropertyChanged);

    /// <summary>
    /// Identifies the <see cref="BubbleTooltipTemplateProperty"/> property.
    /// </summary>
    public static readonly BindableProperty BubbleTooltipTemplateProperty =
        BindableProperty.Create(
            nameof(BubbleTooltipTemplate),
            typeof(DataTemplate),
            typeof(MapShapeLayer),
            null,
            propertyChanged: OnTooltipTemplatePropertyChanged);

    /// <summary>
    /// Identifies the <see cref="ShapeTooltipSettingsProperty"/> property.
    /// </summary>
    public static readonly BindableProperty ShapeTooltipSettingsProperty =
        BindableProperty.Create(
            nameof(ShapeTooltipSettings),
            typeof(MapTooltipSettings),
            typeof(MapShapeLayer),
            defaultValueCreator: bindable => new MapTooltipSettings(),
            propertyChanged: OnShapeTooltipSettingsChanged);

    /// <summary>
    /// Identifies the <see cref="BubbleTooltipSettingsProperty"/> property.
    /// </summary>
    public static readonly BindableProperty BubbleTooltipSettingsProperty =
        BindableProperty.Create(
            nameof(BubbleTooltipSettings),
            typeof(MapTooltipSettings),
            typeof(MapShapeLayer),
            defaultValueCreator: bindable => new MapTooltipSettings(),
            propertyChanged: OnBubbleTooltipSettingsChanged);

    /// <summary>
    /// Identifies the <see cref="GeometryProperty"/> property.
    /// </summary>
    public static readonly BindableProperty GeometryProperty =
        BindableProperty.Create(
            nameof(Geometry),
            typeof(MapGeometryType),
            typeof(MapShapeLayer),
            MapGeometryType.GeographicPoints,
            propertyChanged: OnGeometryPropertyChanged);

    /// <summary>
    /// Identifies the <see cref="SelectionModeProperty"/> property.
    /// </summary>
    public static readonly BindableProperty SelectionModeProperty =
        BindableProperty.Create(
            nameof(SelectionMode),
            typeof(MapSelectionMode),
            typeof(MapShapeLayer),
            MapSelectionMode.Single,
            propertyChanged: OnSelectionModePropertyChanged);

    /// <summary>
    /// Identifies the <see cref="SelectedItemsProperty"/> property.
    /// </summary>
    public static readonly BindableProperty SelectedItemsProperty =
        BindableProperty.Create(
            nameof(SelectedItems),
            typeof(ObservableCollection<object>),
            typeof(MapShapeLayer),
            null,
            propertyChanged: OnSelectedItemsPropertyChanged);

    #endregion

    #region Public Properties

    /// <summary>
    /// Gets or sets the source for shapes in the MapShapeLayer.
    /// Since a map is a combination of shape elements like polygon and polyline which need to render necessary shape collections to hold the data to be drawn in the map.
    /// The shapes become the source for shape layer.
    /// </summary>
    public MapSource? ShapesSource
    {
        get
        {
            return (MapSource)GetValue(ShapesSourceProperty);
        }
        set
        {
            SetValue(ShapesSourceProperty, value);
        }
    }

    /// <summary>
    /// Gets or sets the fill color for the shapes in the MapShapeLayer.
    /// ShapeFill and ShapeStroke properties can used to set color to the shapes.
    /// To fill the color to the shapes based on equal or range values, use the collection <see cref="ColorMappings"/>.
    /// Default value is #FFE7E0EC.
    /// </summary>
    public Brush? ShapeFill
    {
        get
        {
            return (Brush)GetValue(ShapeFillProperty);
        }
        set
        {
            SetValue(ShapeFillProperty, value);
        }
    }

    /// <summary>
    /// Gets or sets the boundary color for the shapes in the MapShapeLayer.
    /// ShapeStroke and ShapeStrokeThickness properties by can used to set the shape stroke.
    /// Default value is #FFCAC4D0.
    /// </summary>
    public Brush? ShapeStroke
    {
        get
        {
            return (Brush)GetValue(ShapeStrokeProperty);
        }
        set
        {
            SetValue(ShapeStrokeProperty, value);
        }
    }

    /// <summary>
    /// Gets or sets the thickness of the boundary for shapes in the MapShapeLayer.
    /// ShapeStroke and ShapeStrokeThickness properties by can used to set the shape stroke.
    /// Default value is 0.5.
    /// </summary>
    public double ShapeStrokeThickness
    {
        get
        {
            return (double)GetValue(ShapeStrokeThicknessProperty);
        }
        set
        {
            SetValue(ShapeStrokeThicknessProperty, value);
        }
    }

    /// <summary>
    /// Gets or sets a collection of data objects to provide data for the shapes in the MapShapeLayer.
    /// </summary>
    public object? DataSource
    {
        get
        {
            return GetValue(DataSourceProperty);
        }
        set
        {
            SetValue(DataSourceProperty, value);
        }
    }

    /// <summary>
    /// Gets or sets the shape data key path to map with the respective shape in the MapSource.
    /// The MapSource defines the properties used to create shapes on the map.
    /// The provided values must match one of the properties within the MapSource class.
    /// </summary>
    ///<value>
    ///    <para>
    ///    For MapSource with shapeData as a Dictinary type:
    ///    </para>
    ///    <para>
    ///        MapSource source = new MapSource()
    ///        {
    ///            Json = jsonString,
    ///            ShapeDataPath = "properties.name",
    ///        };
    ///    </para>
    ///    <para>
    ///        The "ShapeDataField" should be set as "name" which is the actual key defined in the "ShapeDataPath".
    ///    </para>
    /// - <para>For MapSource with shapeData as a class type:</para>
    ///    <para>
    ///        MapSource source = new MapSource()
    ///        {
    ///            Json = jsonString,
    ///            ShapeDataPath = "Properties",
    ///        };
    ///    </para>
    ///    <para>
    ///        The "ShapeDataField" should be set as "Name" based on the `ShapeData` class in the sample.
    ///    </para>
    /// </value>
    public string ShapeDataField
    {
        get
        {
            return (string)GetValue(ShapeDataFieldProperty);
        }
        set
        {
            SetValue(ShapeDataFieldProperty, value);
        }
    }

    /// <summary>
    /// Gets or sets the primary key path for the MapShapeLayer.
    /// This key path corresponds to both the <see cref="ShapesSource"/> and <see cref="DataSource"/> collections.
    /// The values specified must match a numeric property name within the corresponding class.
    /// <remarks>
    /// The data source defines the data within the MapShapeLayer, particularly in relation to shapes.
    /// The primary key is essential for linking each element in the shape source with its corresponding element in the data source.
    /// Consequently, the chosen key can facilitate the retrieval of data for a specific element within the map.
    /// </remarks>
    /// </summary>
    ///<value>
    ///    <para>E.g.,
    ///        <code lang="XAML" title="Usage in XAML">
    ///            &lt;sfMaps:MapShapeLayer
    ///                ShapesSource="{Binding WorldMap}"
    ///                ShapeDataField="id"
    ///                DataSource="{Binding CountryList}"
    ///                PrimaryValuePath="Continent" /&gt;
    ///        </code>
    ///    </para>
    ///    <para> In the above sample code, the MapSource has a property "ShapeDataField" as "id" they are the child shapes of the
    ///     MapSource, the "DataSource" has the list of items of type "Country" , they have the child properties namely "Continent".
    ///     Each Country item has a property as "Continent" and the ids of each continent match with the id of the child shapes in the MapSource,
    ///     hence the "PrimaryValuePath" should be set as "Continent".
    ///    </para>
    ///    <para> In our application, the data item Country contains child properties such as Name and Id. But to plot map only the
    ///     Id property is needed so similarly their are shapes in <c>MapSource</c>, it has shapeData as a <c>class</c> with child properties
    ///     such as Name and Id, hence the <c>ShapeDataField</c> value as "Id" and "PrimaryValuePath" value as "Id"
    ///    </para>
    /// </value>
    public string PrimaryValuePath
    {
        get
        {
            return (string)GetValue(PrimaryValuePathProperty);
        }
        set
        {
            SetValue(PrimaryValuePathProperty, value);
        }
    }

    /// <summary>
    /// Gets or sets the color value key path for the shapes in the MapShapeLayer.
    /// This key path corresponds to both the <see cref="ShapesSource"/> and <see cref="DataSource"/> collections.
    /// The values specified must match a numeric property name within the corresponding class.
    /// <remarks>
    /// The ShapeColorValuePath is one of the property used for "equal" color mapping to fill colors to shapes ( range and equal color mapping )
    /// </remarks>
    /// </summary>
    ///<value>
    ///    <para>E.g.,
    ///        <code lang="XAML" title="Usage in XAML">
    ///            &lt;sfMaps:MapShapeLayer
    ///                ShapesSource="{Binding WorldMap}"
    ///                ShapeDataField="continent"
    ///                DataSource="{Binding ContinentList}"
    ///                ShapeColorValuePath="Name"
    ///                PrimaryValuePath="Name" /&gt;
    ///        </code>
    ///    </para>
    ///    <para> In the above sample code, the MapSource has a property "ShapeDataField" as "continent" they are the child shapes of the
    ///     MapSource, the "DataSource" has the list of items, each item has a child property namely "Name".
    ///     If the name of the continents which are in the MapSource and DataSource are same then we can assign the required key value for
    ///     "ShapeColorValuePath" and "PrimaryValuePath" as "Name".
    ///    </para>
    ///    <para> In the scenario where the MapSource and DataSource doesn't have data items as containing a property as "Name" but the
    ///     "Continent" there will be property values which will match on both sources such as "Asia", "Europe" etc.,
    ///     Hence assign the "ShapeColorValuePath" as "Continent" and "PrimaryValuePath" as "Continent" .
    ///    </para>
    /// </value>
    public string ShapeColorValuePath
    {
        get
        {
            return (string)GetValue(ShapeColorValuePathProperty);
        }
        set
        {
            SetValue(ShapeColorValuePathProperty, value);
        }
    }

    /// <summary>
    /// Gets or sets a collection of custom color items with the corresponding color for a specified value.
    /// The collection will have multiple instances of classes such as <see cref="EqualColorMapping"/>, <see cref="RangeColorMapping"/> indicating different values.
    /// The values for <see cref="ColorMappings"/> include <see cref="RangeColorMapping"/> and <see cref="EqualColorMapping"/> to color the shapes based on range or equal conditions.
    /// The equal color mapping colors the shapes on which the value is equal and color mapping colors the the shapes by comparing its value with from and to value of respective item.
    /// </summary>
    public ObservableCollection<ColorMapping> ColorMappings
    {
        get
        {
            return (ObservableCollection<ColorMapping>)GetValue(ColorMappingsProperty);
        }
        set
        {
            SetValue(ColorMappingsProperty, value);
        }
    }

    /// <summary>
    /// Gets or sets a value for determining the visibility of data labels.
    /// The visibility of data labels allows for the display of data values or specific text provided within the shape layer.
    /// </summary>
    public bool ShowDataLabels
    {
        get
        {
            return (bool)GetValue(ShowDataLabelsProperty);
        }
        set
        {
            SetValue(ShowDataLabelsProperty, value);
        }
    }

    /// <summary>
    /// Gets or sets the data labels for the map.
    /// </summary>
    /// <remarks>
    /// The <see cref="DataLabelSettings"/> property allows you to configure the appearance and behavior of data labels for the shape layer.
    /// It controls the following aspects of data label customization:
    /// </remarks>
    public MapDataLabelSettings DataLabelSettings
    {
        get
        {
            return (MapDataLabelSettings)GetValue(DataLabelSettingsProperty);
        }
        set
        {
            SetValue(DataLabelSettingsProperty, value);
        }
    }

    /// <summary>
    /// Gets or sets the customization settings for bubble appearance and behavior.
    /// </summary>
    /// <remarks>
    /// <para>The <see cref="BubbleSettings"/> property allows you to control various aspects of bubble customization:</para>
    /// </remarks>
    public MapBubbleSettings BubbleSettings
    {
        get
        {
            return (MapBubbleSettings)GetValue(BubbleSettingsProperty);
        }
        set
        {
            SetValue(BubbleSettingsProperty, value);
        }
    }

    /// <summary>
    /// Gets or sets a value for enabling the bubbles in the map.
    /// </summary>
    public bool ShowBubbles
    {
        get
        {
            return (bool)GetValue(ShowBubblesProperty);
        }
        set
        {
            SetValue(ShowBubblesProperty, value);
        }
    }

    /// <summary>
    /// Gets or sets the map legend. 
    /// Legends provide a visual key to the map rendering, differentiating various aspects like areas, symbols, or data 
    /// </summary>
    public MapLegend Legend
    {
        get
        {
            return (MapLegend)GetValue(LegendProperty);
        }
        set
        {
            SetValue(LegendProperty, value);
        }
    }

    /// <summary>
    /// Gets or sets a value for indicating the fill color of selected shapes.
    /// SelectedShapeFill and SelectedShapeStroke properties can be used to customize the appearance of the selected shape.
    /// </summary>
    public Brush? SelectedShapeFill
    {
        get
        {
            return (Brush)GetValue(SelectedShapeFillProperty);
        }
        set
        {
            SetValue(SelectedShapeFillProperty, value);
        }
    }

    /// <summary>
    /// Gets or sets a value for indicating the boundary color of selected shapes.
    /// SelectedShapeFill and SelectedShapeStroke properties can be used to customize the appearance of the selected shape.
    /// </summary>
    public Brush? SelectedShapeStroke
    {
        get
        {
            return (Brush)GetValue(SelectedShapeStrokeProperty);
        }
        set
        {
            SetValue(SelectedShapeStrokeProperty, value);
        }
    }

    /// <summary>
    /// Gets or sets the thickness of the boundary for selected shapes in the MapShapeLayer.
    /// SelectedShapeStroke and SelectedShapeStrokeThickness properties can be used to customize the appearance of the selected shape.
    /// </summary>
    public double SelectedShapeStrokeThickness
    {
        get
        {
            return (double)GetValue(SelectedShapeStrokeThicknessProperty);
        }
        set
        {
            SetValue(SelectedShapeStrokeThicknessProperty, value);
        }
    }

    /// <summary>
    /// Gets a value that indicates whether shapes in the MapShapeLayer are selectable or not.
    /// </summary>
    public bool EnableSelection
    {
        get
        {
            return (bool)GetValue(EnableSelectionProperty);
        }
        set
        {
            SetValue(EnableSelectionProperty, value);
        }
    }

    /// <summary>
    /// Gets or sets a value for indicating the fill color of hovered shapes in MapShapeLayer.
    /// ShapeHoverFill and ShapeHoverStroke properties can used to customize the appearance of the shape which is hovered.
    /// </summary>
    public Brush? ShapeHoverFill
    {
        get
        {
            return (Brush)GetValue(ShapeHoverFillProperty);
        }
        set
        {
            SetValue(ShapeHoverFillProperty, value);
        }
    }

    /// <summary>
    /// Gets or sets a value for indicating the boundary color of hovered shapes in MapShapeLayer.
    /// ShapeHoverFill and ShapeHoverStroke properties can used to customize the appearance of the shape which is hovered.
    /// </summary>
    public Brush? ShapeHoverStroke
    {
        get
        {
            return (Brush)GetValue(ShapeHoverStrokeProperty);
        }
        set
        {
            SetValue(ShapeHoverStrokeProperty, value);
        }
    }

    /// <summary>
    /// Gets or sets the thickness of the boundary for hovered shapes in the MapShapeLayer.
    /// ShapeHoverFill and ShapeHoverStroke properties can used to customize the appearance of the shape which is hovered.
    /// </summary>
    public double ShapeHoverStrokeThickness
    {
        get
        {
            return (double)GetValue(ShapeHoverStrokeThicknessProperty);
        }
        set
        {
            SetValue(ShapeHoverStrokeThicknessProperty, value);
        }
    }

    /// <summary>
    /// Gets or sets a value that indicates whether the tooltip for shapes need to be enabled.
    /// </summary>
    public bool ShowShapeTooltip
    {
        get
        {
            return (bool)GetValue(ShowShapeTooltipProperty);
        }
        set
        {
            SetValue(ShowShapeTooltipProperty, value);
        }
    }

    /// <summary>
    /// Gets a value that indicates whether the tooltip for bubbles need to be enabled.
    /// </summary>
    public bool ShowBubbleTooltip
    {
        get
        {
            return (bool)GetValue(ShowBubbleTooltipProperty);
        }
        set
        {
            SetValue(ShowBubbleTooltipProperty, value);
        }
    }
    
    /// <summary>
    /// Gets or sets DataTemplate for customizing the shape tooltip.
    /// </summary>
    public DataTemplate? ShapeTooltipTemplate
    {
        get
        {
            return (DataTemplate)GetValue(ShapeTooltipTemplateProperty);
        }
        set
        {
            SetValue(ShapeTooltipTemplateProperty, value);
        }
    }

    /// <summary>
    /// Gets or sets DataTemplate for customizing the bubble tooltip.
    /// </summary>
    public DataTemplate? BubbleTooltipTemplate
    {
        get
        {
            return (DataTemplate)GetValue(BubbleTooltipTemplateProperty);
        }
        set
        {
            SetValue(BubbleTooltipTemplateProperty, value);
        }
    }

    /// <summary>
    /// Gets or sets the customization settings for shape tooltip appearance and behavior.
    /// </summary>
    public MapTooltipSettings ShapeTooltipSettings
    {
        get
        {
            return (MapTooltipSettings)GetValue(ShapeTooltipSettingsProperty);
        }
        set
        {
            SetValue(ShapeTooltipSettingsProperty, value);
        }
    }

    /// <summary>
    /// Gets or sets the customization settings for bubble tooltip appearance and behavior.
    /// </summary>
    public MapTooltipSettings BubbleTooltipSettings
    {
        get
        {
            return (MapTooltipSettings)GetValue(BubbleTooltipSettingsProperty);
        }
        set
        {
            SetValue(BubbleTooltipSettingsProperty, value);
        }
    }

    /// <summary>
    /// Gets or sets the geometry type in which the shape data are calculated and displayed on the maps.
    /// <remarks>
    /// Geometry type is used to set the coordinate system which is used to calculate the shape points.
    /// Geometry type value includes <see cref="MapGeometryType.GeographicPoints"/> and <see cref="MapGeometryType.Points"/>.
    /// When geometry type is set as <see cref="MapGeometryType.GeographicPoints"/>, the shape points are calculated based on geometric projection
    /// whereas the points will be calculated based on cartesian coordinate projection when geometry type is set as <see cref="MapGeometryType.Points"/>
    /// </remarks>
    /// </summary>
    /// <example>
    ///<code><![CDATA[
    /// MapShapeLayer layer = new MapShapeLayer();
    /// layer.Geometry = MapGeometryType.Points;
    ///]]></code>
    /// </example>
    public MapGeometryType Geometry
    {
        get
        {
            return (MapGeometryType)GetValue(GeometryProperty);
        }
        set
        {
            SetValue(GeometryProperty, value);
        }
    }

    /// <summary>
    /// Gets or sets the selection mode of the shapes in the maps.
    /// </summary>
    /// <value>
    /// <para>
    /// Default value of <see cref="SelectionMode"/> is <see cref="MapSelectionMode.Single"/>, by setting this value, only one shape can be selected in the map.
    /// </para>
    /// </value>
    public MapSelectionMode SelectionMode
    {
        get
        {
            return (MapSelectionMode)GetValue(SelectionModeProperty);
        }
        set
        {
            SetValue(SelectionModeProperty, value);
        }
    }

    /// <summary>
    /// Gets the selected shapes of the maps.
    /// </summary>
    public ObservableCollection<object> SelectedItems
    {
        get
        {
            return (ObservableCollection<object>)GetValue(SelectedItemsProperty);
        }
        set
        {
            SetValue(SelectedItemsProperty, value);
        }
    }

    /// <summary>
    /// Gets Maps control.
    /// </summary>
    IMaps? IShapeLayer.Maps => this.Maps;

    #endregion

    #region Internal Properties

    /// <summary>
    /// Gets a value that indicates the center lat and lon of maps. This property is changed while zooming.
    /// </summary>
    internal MapLatLng? Center { get; set; }

    #endregion

    #region Overrides

    /// <summary>
    /// Provide the behavior for the Binding Context property.
    /// </summary>
    protected sealed override void OnBindingContextChanged()
    {
        base.OnBindingContextChanged();
        if(Sublayers != null)
        {
            foreach (var mapSublayer in Sublayers)
            {
                // Nested elements are not in the visual tree, so they receive the binding context
                // explicitly to let their bindings resolve.
                SetInheritedBindingContext(mapSublayer, BindingContext);
            }
        }

        if (ColorMappings != null)
        {
            foreach (var colorMapping in ColorMappings)
            {
                SetInheritedBindingContext(colorMapping, BindingContext);
            }
        }

        if (Markers != null)
        {
            foreach (var marker in Markers)
            {
                SetInheritedBindingContext(marker, BindingContext);
            }
        }

        if (this.DataLabelSettings != null)
        {
            SetInheritedBindingContext(this.DataLabelSettings, this.BindingContext);
        }

        if (this.BubbleSettings != null)
        {
            SetInheritedBindingContext(this.BubbleSettings, this.BindingContext);
        }

        if (this.Legend != null)
        {
            SetInheritedBindingContext(this.Legend, this.BindingContext);
        }
    }

    /// <summary>
    /// Converts the point value in map to geographic lat, lon value.
    /// </summary>
    /// <param name="point">point which is needs to convert.</param>
    /// <returns>geographic lat, lon value.</returns>
    public MapLatLng GetLatLngFromPoint(Point point)
    {
        var value = this.ShapeHelper.GetLatitudeLongitudeFromPoint(point);
        // The helper returns X as longitude and Y as latitude, so the order is swapped for
        // MapLatLng(latitude, longitude).
        return new MapLatLng(value.Y, value.X);
    }

    /// <summary>
    /// This method verifies whether the maps needs to remove the tooltip.
    /// </summary>
    internal sealed override bool CanRemoveTooltipLayout()
    {
        if (this.Sublayers != null)
        {
            foreach (var sublayer in this.Sublayers)
            {
                if (sublayer is MapShapeSublayer shapeLayer)
                {
                    if (shapeLayer.ShowShapeTooltip || shapeLayer.ShowBubbleTooltip)
                    {
                        return true;
                    }
                }
            }
        }
        // The base tooltip layout logic receives the same answer from the Add and Remove checks:
        // whether any tooltip is enabled on this layer or a shape sublayer.
        return this.ShowShapeTooltip || this.ShowMarkerTooltip || this.ShowBubbleTooltip;
    }

    /// <summary>
    /// This method verifies whether the maps needs to add the tooltip.
    /// </summary>
    internal sealed override bool CanAddTooltipLayout()
    {
        if (this.Sublayers != null)
        {
            foreach (var sublayer in this.Sublayers)
            {
                if (sublayer is MapShapeSublayer shapeLayer)
                {
                    if (shapeLayer.ShowShapeTooltip || shapeLayer.ShowBubbleTooltip)
                    {
                        return true;
                    }
                }
            }
        }
        return this.ShowShapeTooltip || this.ShowMarkerTooltip || this.ShowBubbleTooltip;
    }

    /// <summary>
    /// Returns the point based on the geometry type.
    /// </summary>
    internal sealed override Point GetPoint(double longitude, double latitude)
    {
        // Points geometry uses plain cartesian coordinates. Any other value uses the Mercator
        // projection.
        if (this.Geometry == MapGeometryType.Points)
        {
            return this.ShapeHelper.GetCartesianPoint(longitude, latitude);
        }
        else
        {
            return this.ShapeHelper.GetMercatorPoint(longitude, latitude);
        }
    }

    /// <summary>
    /// Returns the points based on the maps.
    /// </summary>
    internal sealed override PointF ScreenPointFromLatLng(double longitude, double latitude)
    {
        return this.ShapeHelper.ScreenPointFromLatLng(longitude, latitude);
    }

    /// <summary>
    /// This method updates the <see cref="MapLayer.Markers"/> position when zooming and panning.
    /// </summary>
    internal sealed override void UpdateMarkerPosition(MapMarker marker)
    {
        if (this.Maps != null && ShapeHelper != null && ShapeHelper.Maps != null)
        {
            // The marker is positioned only after the helper has Maps attached, because screen
            // conversion depends on the current transform.
            marker.Position = this.ScreenPointFromLatLng(marker.Longitude, marker.Latitude);

            this.UpdateMarkerPath(marker, isTileLayer: false);
        }
    }

    /// <summary>
    /// Updates the scale position based on the coordinate type.
    /// </summary>
    internal sealed override PointF GetScalePosition(PointF point)
    {
        // Shape layer positions are already in screen space, so no scale adjustment is needed.
        return point;
    }

    /// <summary>
    /// Displays the tooltip for the shape layer.
    /// </summary>
    /// <param name="element">ActiveElement.</param>
    /// <param name="point">Point.</param>
    /// <param name="isShowBelow">Is Show Below.</param>
    /// <param name="segment">MapSegment.</param>
    /// <param name="bubble">MapBubble.</param>
    internal sealed override void ShowTooltip(ActiveElement element, Point point, bool isShowBelow, MapSegment? segment = null, MapBubble? bubble = null)
    {
        this.ShapeHelper.ShowTooltip(element, point, isShowBelow, this, segment, bubble);
    }

    /// <summary>
    /// Updates the sublayers in the layers.
    /// </summary>
    /// <param name="mapLayer"><see cref="MapLayer"/>.</param>
    internal sealed override void UpdateSublayers(MapLayer mapLayer)
    {
        foreach (var layer in mapLayer.Sublayers)
        {
            this.GenerateSublayer(layer);
        }

        this.ShapeHelper.InvalidateMapSublayer();
    }

    /// <summary>
    /// Refresh the Sublayer.
    /// </summary>
    internal sealed override void InvalidateMapSublayer()
    {
        this.ShapeHelper.InvalidateMapSublayer();
    }

    /// <summary>
    /// This method generates and updates the shape layers after load, zoom and pan changes.
    /// </summary>
    internal void UpdateShapeLayer()
    {
        // Nothing is generated until the plot area has a size, because the scale depends on it.
        if (this.Maps != null && !this.Maps.PlotAreaBounds.IsEmpty)
        {
            this.CalculateScaleTransform(this.Maps);
            this.GenerateLayer();

            foreach (var sublayer in this.Sublayers)
            {
                this.GenerateSublayer(sublayer);
            }
        }
    }

    /// <summary>
    /// This method calculates the scale factor and the shape points are scaled in the map based on this factor.
    /// </summary>
    internal void CalculateScaleTransform(IMaps map)
    {
        this.ShapeHelper.Maps = map;

        // BoundingBox Min/Max are passed as (longitude, latitude) through GetPoint, so the
        // projection follows Geometry. A projection such as Mercator can flip the Y order, which
        // is why the width and height below use Math.Abs.
        var topLeft = this.GetPoint(this.ShapeHelper.BoundingBox.MinX, this.ShapeHelper.BoundingBox.MinY);
        var bottomRight = GetPoint(this.ShapeHelper.BoundingBox.MaxX, this.ShapeHelper.BoundingBox.MaxY);
        var width = Math.Abs(bottomRight.X - topLeft.X);
        var height = Math.Abs(bottomRight.Y - topLeft.Y);

        // The scale is picked so the whole shape bounding box fits the plot area. When the shapes
        // are relatively wider than the plot area (boundRatio >= areaRatio), width limits the
        // scale. Otherwise height limits it. Example: the bounds are 200x100 and the plot area is
        // 400x400. Then boundRatio 2 is at least areaRatio 1, so the scale is 400/200 = 2, and the
        // scaled shapes are 400x200.
        var boundRatio = width / height;
        var areaRatio = map.PlotAreaBounds.Width / map.PlotAreaBounds.Height;

        // A zero width or height in the projected bounds (for example a single point) makes this a
        // division by zero, which yields an infinite scale in double arithmetic.
        this.ShapeHelper.ActualScale = boundRatio < areaRatio ? map.PlotAreaBounds.Height / height : map.PlotAreaBounds.Width / width;

        // ZoomLevel multiplies the fit scale, so a zoom level of 1 (or no zoom behaviour) shows
        // the shapes exactly fitted.
        var zoomLevel = this.ZoomPanBehavior != null ? this.ZoomPanBehavior.ZoomLevel : 1;
        this.ShapeHelper.ScaleFactor = zoomLevel * this.ShapeHelper.ActualScale;

        Point centerPoint;

        // Center is computed from the bounding box only when it is unset, which happens at first
        // load or after Reset. A Center kept from zooming survives later recalculation, so the
        // view stays where the user left it.
        if (this.Center == null)
        {
            var x = ((bottomRight.X + topLeft.X) * this.ShapeHelper.ScaleFactor) / 2;
            var y = ((bottomRight.Y + topLeft.Y) * this.ShapeHelper.ScaleFactor) / 2;

            var center = this.ShapeHelper.GetLatitudeLongitudeFromPoint(new Point(x, y));
            this.Center = new MapLatLng(center.Y, center.X);
        }

        centerPoint = this.GetPoint(this.Center.Longitude, this.Center.Latitude);

        // The translation places the scaled center point in the middle of the plot area. Example:
        // the plot width is 400, the center X is 50 and the scale is 2. Then TransTransform.X =
        // 200 - 100 = 100.
        this.ShapeHelper.TransTransform.X = (map.PlotAreaBounds.Width / 2) - (centerPoint.X * this.ShapeHelper.ScaleFactor);
        this.ShapeHelper.TransTransform.Y = (map.PlotAreaBounds.Height / 2) - (centerPoint.Y * this.ShapeHelper.ScaleFactor);
    }

    /// <summary>
    /// This method generates the sublayers in the map.
    /// </summary>
    /// <param name="layer">Sublayer.</param>
    internal sealed override void GenerateSublayer(MapSublayer layer)
    {
        layer.Maps = this.Maps;

        if (layer is MapShapeSublayer sublayer)
        {
            // Sublayers share the layer's translation and scale, so their shapes line up with the
            // main shapes after zoom and pan. Their generation therefore has to follow
            // CalculateScaleTransform.
            sublayer.ShapeHelper.TransTransform = this.ShapeHelper.TransTransform;
            sublayer.ShapeHelper.ScaleFactor = this.ShapeHelper.ScaleFactor;
        }

        layer.UpdateSublayer();
    }

    /// <summary>
    /// Adds the shape segments to the maps.
    /// </summary>
    /// <param name="graphics">Graphics.</param>
    internal void DrawSegments(ICanvas graphics)
    {
        //Add the segments to Map except selected/unselected shapes.
        foreach (MapSegment segment in this.ShapeHelper.Segments)
        {
            // Selected segments are left out here even in Single mode. Those selected segments
            // that are not the current one are drawn only by the Multiple-mode loop below.
            if (segment != this.ShapeHelper.CurrentSelectedSegment
                && segment != this.ShapeHelper.PreviousSelectedSegment
                && segment != this.ShapeHelper.CurrentHoveredSegment
                && segment != this.ShapeHelper.PreviousHoveredSegment
                && !segment.IsSelected)
            {
                this.DrawSegment(segment, graphics);
            }
        }

        //Add the previous selected segment to Map.
        if (this.ShapeHelper.PreviousSelectedSegment != null)
        {
            this.DrawSegment(this.ShapeHelper.PreviousSelectedSegment, graphics);
        }

        // Add the previous hovered segment.
        if (this.ShapeHelper.PreviousHoveredSegment != null)
        {
            this.DrawSegment(this.ShapeHelper.PreviousHoveredSegment, graphics);
        }

        //Add the current hover segment.
        if (this.ShapeHelper.CurrentHoveredSegment != null)
        {
            this.DrawSegment(this.ShapeHelper.CurrentHoveredSegment, graphics);
        }

        //Add the multiselected segments to the Map.
        if (this.SelectionMode == MapSelectionMode.Multiple)
        {
            foreach (var segment in this.ShapeHelper.SelectedSegments)
            {
                // These four segments are skipped because they are drawn separately in their own
                // step, so no segment is painted twice.
                if (segment != this.ShapeHelper.CurrentSelectedSegment
                    && segment != this.ShapeHelper.PreviousSelectedSegment
                    && segment != this.ShapeHelper.CurrentHoveredSegment
                    && segment != this.ShapeHelper.PreviousHoveredSegment)
                {
                    this.DrawSegment(segment, graphics);
                }
            }
        }

        //Add the selected segment to Map.
        if (this.ShapeHelper.CurrentSelectedSegment != null)
        {
            this.DrawSegment(this.ShapeHelper.CurrentSelectedSegment, graphics);
        }
    }

    /// <summary>
    /// Adds the bubbles to maps.
    /// </summary>
    /// <param name="graphics">Canvas.</param>
    internal void DrawBubbles(ICanvas graphics)
    {
        // Bubbles need a SizeValuePath. Without one nothing is drawn, even when ShowBubbles is
        // true.
        if (!this.ShowBubbles || this.BubbleSettings == null || string.IsNullOrEmpty(this.BubbleSettings.SizeValuePath))
        {
            return;
        }

        // The state is saved and restored so the bubble stroke and opacity settings do not leak
        // into later drawing on the same canvas.
        graphics.SaveState();
        var stroke = this.BubbleSettings.Stroke.ToColor();
        var thickness = (float)this.BubbleSettings.StrokeThickness;
        var opacity = (float)this.BubbleSettings.Opacity;
        foreach (var bubble in this.ShapeHelper.MapBubbleCollection.Values)
        {
            // Hovered bubbles are skipped in the main pass and drawn after it, so the hover
            // outline stays on top of neighbouring bubbles.
            if (this.ShapeHelper.PreviousHoveredBubble != bubble && this.ShapeHelper.CurrentHoveredBubble != bubble)
            {
                ShapeHelper.DrawBubble(bubble, graphics, stroke, thickness, opacity);
            }

            // The bubble that lost hover is drawn with the reset-animation opacity instead of the
            // normal opacity while its fade-back runs.
            if (this.ShapeHelper.PreviousHoveredBubble == bubble && this.ShapeHelper.AnimationBubbleResetValue != null)
            {
                ShapeHelper.DrawBubble(this.ShapeHelper.PreviousHoveredBubble, graphics, stroke, thickness, (float)this.ShapeHelper.AnimationBubbleResetValue);
            }
        }

        if (this.ShapeHelper.CurrentHoveredBubble != null && this.ShapeHelper.AnimationBubbleValue != null)
        {
            // With no HoverStroke set, the hover outline is the normal stroke darkened 30% toward
            // black. A HoverStrokeThickness of zero or less keeps the normal thickness.
            stroke = this.BubbleSettings.HoverStroke == null ? Utility.ColorLerp(stroke, Colors.Black, 0.3f) : this.BubbleSettings.HoverStroke.ToColor();
            thickness = this.BubbleSettings.HoverStrokeThickness <= 0 ? thickness : (float)this.BubbleSettings.HoverStrokeThickness;
            ShapeHelper.DrawBubble(this.ShapeHelper.CurrentHoveredBubble, graphics, stroke, thickness, (float)this.ShapeHelper.AnimationBubbleValue);
        }

        graphics.RestoreState();
    }

    /// <summary>
    /// Refreshes the maps.
    /// </summary>
    internal void InvalidateMap()
    {
        if (this.Maps != null && this.Maps.PlotArea != null)
        {
            this.Maps.PlotArea.MapRendererView?.InvalidateDrawable();
            this.Maps.PlotArea.ElementRendererView?.InvalidateDrawable();
            this.Maps.PlotArea.BubbleRendererView?.InvalidateDrawable();
        }
    }

    /// <summary>
    /// Invoked when the user touches or clicks the maps.
    /// </summary>
    /// <param name="e">PointerEventArgs.</param>
    /// <param name="handled">Is clicked.</param>
    internal sealed override void OnTouchListener(PointerEventArgs e, ref bool handled)
    {
        // Pointer handling is skipped entirely until shapes exist, so sublayers receive no pointer
        // events while the main layer has no segments.
        if (this.ShapeHelper.Segments != null && this.ShapeHelper.Segments.Count > 0)
        {
            switch (e.Action)
            {
                case PointerActions.Released:
                    // Sublayers get the first chance at a release because they lie above the main
                    // layer. The layer itself handles the release only when no sublayer reports a
                    // hit.
                    bool isHit = false;

                    // Check whether the sublayer contains the interaction point.
                    if (this.Sublayers != null)
                    {
                        foreach (var layer in this.Sublayers)
                        {
                            if (layer is MapShapeSublayer sublayer)
                            {
                                // isHit is overwritten for each sublayer. Without the
                                // Single/Single break, only the last sublayer's result decides
                                // whether the main layer also handles the release.
                                isHit = sublayer.OnPointerReleased(e);

                                // In Single mode for both the layer and the sublayer, a hit in a
                                // sublayer clears the selection held by the layer and by the other
                                // sublayers, so only one shape stays selected overall.
                                if (this.SelectionMode == MapSelectionMode.Single && sublayer.SelectionMode == MapSelectionMode.Single && isHit)
                                {
                                    this.ResetSelectedSegments(this, sublayer);
                                    break;
                                }
                            }
                        }
                    }

                    // Checks whether the shape layer contains the interaction point when it is not present in the sublayer.
                    if (!isHit)
                    {
                        this.OnPointerReleased(e);

                        // Only one shape can be selected at a time in both shape layer and sublayer when the selection mode is Single.
                        // So, this will removes the previous selection from the sublayer when the shape is selected in shape layer.
                        if (this.SelectionMode == MapSelectionMode.Single && this.Sublayers != null)
                        {
                            foreach (MapSublayer layer in this.Sublayers)
                            {
                                if (layer is MapShapeSublayer sublayer && sublayer.SelectionMode == MapSelectionMode.Single)
                                {
                                    if (sublayer.ShapeHelper.CurrentSelectedSegment != null && this.ShapeHelper.CurrentSelectedSegment != null)
                                    {
                                        sublayer.ShapeHelper.CurrentSelectedSegment.IsSelected = false;

                                        // Need to set the fill color and stroke color as the fill and stroke color in sublayer changed.
                                        sublayer.ShapeHelper.CurrentSelectedSegment.OldShapeStroke = this.ShapeHelper.CurrentSelectedSegment.ShapeStroke;
                                        sublayer.ShapeHelper.CurrentSelectedSegment.OldShapeFill = this.ShapeHelper.CurrentSelectedSegment.ShapeFill;
                                        sublayer.ShapeHelper.CustomizeSegmentAppearance(sublayer.ShapeHelper.CurrentSelectedSegment, sublayer);
                                        sublayer.ShapeHelper.CurrentSelectedSegment = null;
                                    }
                                }
                            }
                        }
                    }
                    break;

                case PointerActions.Moved:
                    bool isHovered = false;

                    // Check whether the sublayer contains the interacted shape.
                    if (this.Sublayers != null)
                    {
                        foreach (var layer in this.Sublayers)
                        {
                            if (layer is MapShapeSublayer sublayer)
                            {
                                isHovered = sublayer.OnPointerMoved(e);
                                // A sublayer that has a hovered shape, or a selected shape under
                                // the pointer, takes the hover. The main layer then does no hover
                                // handling, and no tooltip appears for shapes underneath.
                                if ((sublayer.ShapeHelper.CurrentHoveredSegment != null && sublayer.ShapeHelper.CurrentHoveredSegment.IsHovered) ||
                                    (sublayer.ShapeHelper.CurrentSelectedSegment != null && sublayer.ShapeHelper.CurrentSelectedSegment.Path.Contains(e.TouchPoint)))
                                {
                                    isHovered = true;
                                    break;
                                }
                                else if (isHovered)
                                {
                                    break;
                                }
                            }
                        }
                    }

                    // Check whether the shape layer contains the interacted shape when the shape is not present in the sublayer.
                    if (!isHovered)
                    {
                        this.OnPointerMoved(e);
                    }

                    break;

                // On exit the hover is cleared in every sublayer and in the layer itself, so no
                // shape stays highlighted after the pointer leaves.
                case PointerActions.Exited:
                    if (this.Sublayers != null)
                    {
                        foreach (var layer in this.Sublayers)
                        {
                            if (layer is MapShapeSublayer sublayer)
                            {
                                sublayer.ShapeHelper.ResetHoveredSegments(sublayer);
                            }
                        }
                    }

                    this.ShapeHelper.ResetHoveredSegments(this);

                    break;
            }
        }
    }

    Brush? IShapeLayer.GetSegmentFill(MapSegment segment) => GetSegmentFill(segment);

    void IShapeLayer.CustomizeSegmentAppearance(MapSegment segment) => this.ShapeHelper.CustomizeSegmentAppearance(segment, this);
    #endregion

    #region Data Source Methods

    /// <summary>
    /// Hooks the collection changed event of the data source.
    /// </summary>
    private void HookCollectionChanged(INotifyCollectionChanged collection)
    {
        collection.CollectionChanged += this.Source_CollectionChanged;
    }

    /// <summary>
    /// Unhooks the collection changed event of the data source.
    /// </summary>
    private void UnHookCollectionChanged(INotifyCollectionChanged collection)
    {
        collection.CollectionChanged -= this.Source_CollectionChanged;
    }

    /// <summary>
    /// Hooks the property changed event of a data source item.
    /// </summary>
    private void HookDataSourcePropertyChanged(INotifyPropertyChanged? item)
    {
        if (item != null)
        {
            item.PropertyChanged += this.OnDataSourcePropertyChanged;
        }
    }

    /// <summary>
    /// Unhooks the property changed event of a data source item.
    /// </summary>
    private void UnHookDataSourcePropertyChanged(INotifyPropertyChanged? item)
    {
        if (item != null)
        {
            item.PropertyChanged -= this.OnDataSourcePropertyChanged;
        }
    }

    /// <summary>
    /// Updates the segment when a property of a data source item is changed.
    /// </summary>
    private void OnDataSourcePropertyChanged(object? sender, PropertyChangedEventArgs e)
    {
        // Only changes to the key, bubble size or bubble colour properties trigger a refresh.
        // Other property changes on data items are ignored. With an empty PrimaryValuePath nothing
        // updates.
        if (sender != null && !string.IsNullOrEmpty(this.PrimaryValuePath) && e.PropertyName != null
            && (e.PropertyName.Equals(this.PrimaryValuePath) || e.PropertyName.Equals(this.BubbleSettings.SizeValuePath) || e.PropertyName.Equals(this.BubbleSettings.ColorValuePath)))
        {
            this.ShapeHelper.UpdateDataToSegment(sender, this);
            this.ShapeHelper.FillMapSegment(sender, this);
            this.InvalidateMap();
        }
    }

    /// <summary>
    /// Updates the segments when the data source collection is changed.
    /// </summary>
    private void Source_CollectionChanged(object? sender, NotifyCollectionChangedEventArgs e)
    {
        // Collection edits are applied only when both keys are set, because items cannot be
        // matched to shapes otherwise. Such edits are not replayed later.
        if (!string.IsNullOrEmpty(this.PrimaryValuePath) && !string.IsNullOrEmpty(this.ShapeDataField))
        {
            e.ApplyCollectionChanges((item, index, insert) => this.AddSource(item), (item, index) => this.RemoveSource(item), this.ResetSource);
            this.InvalidateMap();
        }
    }

    /// <summary>
    /// Assigns the added data item to the segments.
    /// </summary>
    private void AddSource(object item)
    {
        // Added items are hooked for property changes, so later edits to them refresh their
        // segment. RemoveSource unhooks them so removed items stop driving the map.
        if (item is INotifyPropertyChanged)
        {
            this.HookDataSourcePropertyChanged(item as INotifyPropertyChanged);
        }

        this.ShapeHelper.AssignDataToSegment(item, this);
        this.ShapeHelper.FillMapSegment(item, this);
    }

    /// <summary>
    /// Removes the data item from the segments.
    /// </summary>
    private void RemoveSource(object item)
    {
        if (item is INotifyPropertyChanged)
        {
            this.UnHookDataSourcePropertyChanged(item as INotifyPropertyChanged);
        }

        // The removed item's segment is reset and recoloured before its index entry is dropped,
        // because the lookup may still need that entry.
        this.ShapeHelper.ResetMapSegment(item);
        this.ShapeHelper.FillMapSegment(item, this);
        this.ShapeHelper.ItemSourceIndexKeyValues.Remove(item);
    }

    /// <summary>
    /// Resets the data of all segments.
    /// </summary>
    private void ResetSource()
    {
        this.ShapeHelper.ResetMapSegments();
        this.ShapeHelper.FillMapSegments(this);
    }

    #endregion

    #region Color Mapping Methods

    /// <summary>
    /// Updates the segments when the color mappings collection is changed.
    /// </summary>
    internal void ColorMappings_CollectionChanged(object? sender, NotifyCollectionChangedEventArgs e)
    {
        e.ApplyCollectionChanges((item, index, insert) => this.AddColorMapping(item), (item, index) => this.RemoveColorMapping(item, index), this.ResetColorMapping);
        if (this.Maps != null && !this.Maps.PlotAreaBounds.IsEmpty)
        {
            this.ShapeHelper.FillMapSegments(this);
            this.InvalidateMap();
        }
    }

    /// <summary>
    /// Adds the color mapping.
    /// </summary>
    private void AddColorMapping(object item)
    {
        if (item is ColorMapping colorMapping)
        {
            SetInheritedBindingContext(colorMapping, this.BindingContext);
            // Unsubscribing before subscribing keeps a mapping that is added twice from receiving
            // duplicate handlers.
            colorMapping.PropertyChanged -= this.ColorMapping_PropertyChanged;
            colorMapping.PropertyChanged += this.ColorMapping_PropertyChanged;
            if (this.Maps != null && this.Maps.PlotArea != null)
            {
                if (this.Legend != null && this.Legend.SourceType == LegendSourceType.Shape)
                {
                    this.Maps.PlotArea.AddOrRemoveLegendItem(this, colorMapping, null);
                }
            }
        }
    }

    /// <summary>
    /// Removes the color mapping.
    /// </summary>
    private void RemoveColorMapping(object item, int index)
    {
        if (item is ColorMapping colorMapping)
        {
            colorMapping.PropertyChanged -= this.ColorMapping_PropertyChanged;
            if (this.Maps != null && this.Maps.PlotArea != null)
            {
                if (this.Legend != null && this.Legend.SourceType == LegendSourceType.Shape)
                {
                    this.Maps.PlotArea.AddOrRemoveLegendItem(this, colorMapping, index);
                }
            }
        }
    }

    /// <summary>
    /// Clears the legend items of the color mappings.
    /// </summary>
    private void ResetColorMapping()
    {
        if (this.Maps != null && this.Maps.PlotArea != null)
        {
            if (this.Legend != null && this.Legend.SourceType == LegendSourceType.Shape)
            {
                this.Maps.PlotArea.ClearLegendItems();
            }
        }
    }

    /// <summary>
    /// Updates the segments and legend when a color mapping property is changed.
    /// </summary>
    private void ColorMapping_PropertyChanged(object? sender, PropertyChangedEventArgs e)
    {
        if (this.Maps != null && !this.Maps.PlotAreaBounds.IsEmpty)
        {
            if (sender is ColorMapping colorMapping)
            {
                // The index is the mapping's position in ColorMappings, and legend updates use it
                // as the legend item index. It is -1 if the mapping is no longer in the
                // collection.
                int index = this.ColorMappings.IndexOf(colorMapping);
                // Colour, value and range edits change the shape colours, so all segments are
                // refilled. A text edit changes only the legend label.
                if (e.PropertyName == ColorMapping.ColorProperty.PropertyName
                    || e.PropertyName == EqualColorMapping.ValueProperty.PropertyName
                    || e.PropertyName == RangeColorMapping.FromProperty.PropertyName
                    || e.PropertyName == RangeColorMapping.ToProperty.PropertyName)
                {
                    this.ShapeHelper.FillMapSegments(this);
                    this.InvalidateMap();
                    if (this.Maps.PlotArea != null)
                    {
                        if (e.PropertyName == ColorMapping.ColorProperty.PropertyName)
                        {
                            this.Maps.PlotArea.UpdateLegendItemsColor(index);
                        }
                    }
                }
                else if (e.PropertyName == ColorMapping.TextProperty.PropertyName)
                {
                    if (this.Maps.PlotArea != null)
                    {
                        this.Maps.PlotArea.UpdateLegendLabel(this, index);
                    }
                }
            }
        }
    }

    #endregion

    #region Selected Items Methods

    /// <summary>
    /// Updates the selected shapes when the selected items collection is changed.
    /// </summary>
    private void SelectedItems_CollectionChanged(object? sender, NotifyCollectionChangedEventArgs e)
    {
        e.ApplyCollectionChanges((item, index, insert) => this.AddSelectedItems(item), (item, index) => this.RemoveSelectedItems(item), this.ResetSelectedItems);
        // isInternallyUpdate is set while the helper itself edits SelectedItems, so its own
        // changes are not re-applied as user selections.
        if (!this.ShapeHelper.isInternallyUpdate)
        {
            this.ShapeHelper.InvalidateMapShape();
        }
    }

    /// <summary>
    /// Selects the shape of the added item.
    /// </summary>
    private void AddSelectedItems(object item)
    {
        if (!this.ShapeHelper.isInternallyUpdate)
        {
            this.ShapeHelper.SelectShape(item, this);
        }
    }

    /// <summary>
    /// Updates the selection of the removed item.
    /// </summary>
    private void RemoveSelectedItems(object item)
    {
        if (!this.ShapeHelper.isInternallyUpdate)
        {
            // Removal calls the same SelectShape as addition, so SelectShape is expected to toggle
            // the item's selection state.
            this.ShapeHelper.SelectShape(item, this);
        }
    }

    /// <summary>
    /// Resets the selected shapes.
    /// </summary>
    private void ResetSelectedItems()
    {
        this.ShapeHelper.ResetMapSelectedShapes(this);
    }

    #endregion

    #region Property Changed Methods

    private static void OnBubbleTooltipSettingsChanged(BindableObject bindable, object oldValue, object newValue)
    {
        if (bindable is MapShapeLayer layer)
        {
            if (oldValue is MapTooltipSettings oldSettings)
            {
                oldSettings.Parent = null;
            }

            if (newValue is MapTooltipSettings newSettings)
            {
                newSettings.Parent = layer;
            }
        }
    }

    private static void OnShapeTooltipSettingsChanged(BindableObject bindable, object oldValue, object newValue)
    {
        if (bindable is MapShapeLayer layer)
        {
            if (oldValue is MapTooltipSettings oldSettings)
            {
                oldSettings.Parent = null;
            }

            if (newValue is MapTooltipSettings newSettings)
            {
                newSettings.Parent = layer;
            }
        }
    }

    private static void OnShapesSourcePropertyChanged(BindableObject bindable, object oldValue, object newValue)
    {
        if (bindable is MapShapeLayer layer)
        {
            // The helper always receives the new source. The layer is rebuilt only once the plot
            // area has a size, and until then layout generates it instead.
            layer.ShapeHelper.OnShapesSourcePropertyChanged(newValue);
            if (layer.Maps != null && !layer.Maps.PlotAreaBounds.IsEmpty)
            {
                layer.Reset();
                layer.UpdateShapeLayer();
                layer.InvalidateMap();
                layer.ShapeHelper.InvalidateMapSublayer();
            }
        }
    }

    private static void OnShapeStrokePropertiesChanged(BindableObject bindable, object oldValue, object newValue)
    {
        if (bindable is MapShapeLayer layer)
        {
            if (layer.ShapeHelper != null && layer.ShapeHelper.OnShapeCustomizePropertiesChanged(layer))
            {
                layer.ShapeHelper.InvalidateMapShape();
            }
        }
    }

    private static void OnShapeFillChanged(BindableObject bindable, object oldValue, object newValue)
    {
        if (bindable is MapShapeLayer layer)
        {
            if (layer.ShapeHelper != null && layer.ShapeHelper.OnShapeCustomizePropertiesChanged(layer))
            {
                layer.InvalidateMap();
            }

            if (layer.Maps != null && layer.Maps.PlotArea != null)
            {
                layer.Maps.PlotArea.UpdateLegendItemsColor(null);
            }
        }
    }

    private static void OnDataSourcePropertyChanged(BindableObject bindable, object oldValue, object newValue)
    {
        if (bindable is MapShapeLayer layer)
        {
            // Collection-changed handlers move from the old source to the new one. Property
            // handlers on old items are not removed here.
            if (oldValue != null)
            {
                if (oldValue is INotifyCollectionChanged oldCollection)
                {
                    layer.UnHookCollectionChanged(oldCollection);
                }
            }

            if (newValue != null)
            {
                if (newValue is INotifyCollectionChanged newCollection)
                {
                    layer.HookCollectionChanged(newCollection);
                    IEnumerable? source = layer.ShapeHelper.GetSource(layer);
                    if (source != null)
                    {
                        foreach (object item in source)
                        {
                            if (item is INotifyPropertyChanged)
                            {
                                layer.HookDataSourcePropertyChanged(item as INotifyPropertyChanged);
                            }
                        }
                    }
                }
            }

            // When the helper reports no update is needed, the redraw is skipped. The items of a
            // non-notifying source (for example an array) are never hooked, so their later edits
            // are not observed.
            if (!layer.ShapeHelper.OnDataSourcePropertyChanged(layer, newValue))
            {
                return;
            }

            layer.InvalidateMap();
        }
    }

    private static void OnShapeColorValuePathPropertyChanged(BindableObject bindable, object oldValue, object newValue)
    {
        if (bindable is MapShapeLayer layer)
        {
            if (layer.ShapeHelper.OnShapeColorValuePathPropertyChanged(layer, newValue))
            {
                layer.InvalidateMap();
            }
        }
    }

    private static void OnPrimaryValuePathPropertyChanged(BindableObject bindable, object oldValue, object newValue)
    {
        if (bindable is MapShapeLayer layer)
        {
            if (layer.ShapeHelper.OnPrimaryValuePathPropertyChanged(layer, newValue))
            {
                layer.InvalidateMap();
            }
        }
    }

    private static void OnColorMappingPropertyChanged(BindableObject bindable, object oldValue, object newValue)
    {
        if (bindable is MapShapeLayer layer)
        {
            // Handlers are moved from the old collection and its items to the new ones, so an
            // orphaned collection stops driving this layer.
            if (oldValue is ObservableCollection<ColorMapping> oldMappings)
            {
                oldMappings.CollectionChanged -= layer.ColorMappings_CollectionChanged;
                if (oldMappings.Count > 0)
                {
                    foreach (ColorMapping colorMapping in oldMappings)
                    {
                        colorMapping.PropertyChanged -= layer.ColorMapping_PropertyChanged;
                    }
                }
            }

            if (newValue is ObservableCollection<ColorMapping> newMappings)
            {
                newMappings.CollectionChanged += layer.ColorMappings_CollectionChanged;
                if (newMappings.Count > 0)
                {
                    foreach (ColorMapping colorMapping in newMappings)
                    {
                        SetInheritedBindingContext(colorMapping, layer.BindingContext);
                        colorMapping.PropertyChanged += layer.ColorMapping_PropertyChanged;
                    }
                }

                if (layer.Maps != null && layer.Maps.PlotArea != null)
                {
                    // Replacing the whole mapping collection rebuilds the legend items from
                    // scratch on the next population.
                    layer.Maps.PlotArea.ShouldPopulateLegendItems = true;
                    layer.ShapeHelper.CustomizeSegmentsAppearance(layer);
                    layer.InvalidateMap();
                }
            }
        }
    }

    private static void OnShowDataLabelsPropertyChanged(BindableObject bindable, object oldValue, object newValue)
    {
        if (bindable is MapShapeLayer layer)
        {
            if (layer.ShapeHelper.OnShowDataLabelsPropertyChanged(layer, newValue))
            {
                layer.InvalidateMapElements();
            }
        }
    }

    private static void OnDataLabelSettingPropertyChanged(BindableObject bindable, object oldValue, object newValue)
    {
        if (bindable is MapShapeLayer layer)
        {
            if (oldValue is MapDataLabelSettings oldSettings)
            {
                // PropertyChanging is hooked alongside PropertyChanged, so the handler on a nested
                // style can be removed before the style object is replaced.
                oldSettings.PropertyChanging -= layer.DataLabelSetting_PropertyChanging;
                oldSettings.PropertyChanged -= layer.DataLabelSetting_PropertyChanged;
                if (oldSettings.DataLabelStyle != null)
                {
                    oldSettings.DataLabelStyle.PropertyChanged -= layer.MapDataLabelStyle_PropertyChanged;
                }

                oldSettings.Parent = null;
            }

            if (newValue is MapDataLabelSettings newSettings)
            {
                newSettings.Parent = layer;
                SetInheritedBindingContext(newSettings, layer.BindingContext);
                newSettings.PropertyChanging += layer.DataLabelSetting_PropertyChanging;
                newSettings.PropertyChanged += layer.DataLabelSetting_PropertyChanged;
                if (newSettings.DataLabelStyle != null)
                {
                    SetInheritedBindingContext(newSettings.DataLabelStyle, layer.BindingContext);
                    newSettings.DataLabelStyle.PropertyChanged += layer.MapDataLabelStyle_PropertyChanged;
                }
            }

            if (layer.Maps != null && !layer.Maps.PlotAreaBounds.IsEmpty)
            {
                layer.ShapeHelper.AssignDataLabelTextToSegment(layer);
                layer.ShapeHelper.CustomizeLabelsForeground(layer);
                layer.InvalidateMapElements();
            }
        }
    }

    private void DataLabelSetting_PropertyChanged(object? sender, PropertyChangedEventArgs e)
    {
        if (sender is MapDataLabelSettings settings)
        {
            if (e.PropertyName == MapDataLabelSettings.DataLabelStyleProperty.PropertyName)
            {
                if (settings.DataLabelStyle != null)
                {
                    settings.DataLabelStyle.PropertyChanged += this.MapDataLabelStyle_PropertyChanged;
                }

                if (this.Maps != null && !this.Maps.PlotAreaBounds.IsEmpty)
                {
                    this.ShapeHelper.CustomizeLabelsForeground(this);
                    this.InvalidateMapElements();
                }
            }
            else if (e.PropertyName == MapDataLabelSettings.DataLabelPathProperty.PropertyName)
            {
                // Changing the label path clears the cached label text first, so segments with no
                // value under the new path do not keep stale text.
                foreach (MapSegment segment in this.ShapeHelper.Segments)
                {
                    segment.DataLabelText = string.Empty;
                    segment.SourceDataLabelText = string.Empty;
                }

                if (this.Maps != null && !this.Maps.PlotAreaBounds.IsEmpty)
                {
                    this.ShapeHelper.AssignDataLabelTextToSegment(this);
                    this.InvalidateMapElements();
                }
            }
            else if (e.PropertyName == MapDataLabelSettings.OverflowModeProperty.PropertyName)
            {
                if (this.Maps != null && !this.Maps.PlotAreaBounds.IsEmpty)
                {
                    this.ShapeHelper.UpdateDataLabels(this);
                    this.InvalidateMapElements();
                }
            }
        }
    }

    private void MapDataLabelStyle_PropertyChanged(object? sender, PropertyChangedEventArgs e)
    {
        if (this.Maps != null && !this.Maps.PlotAreaBounds.IsEmpty)
        {
            if (e.PropertyName == MapLabelStyle.FontAttributesProperty.PropertyName
                || e.PropertyName == MapLabelStyle.FontFamilyProperty.PropertyName
                || e.PropertyName == MapLabelStyle.FontSizeProperty.PropertyName
                || e.PropertyName == MapLabelStyle.TextColorProperty.PropertyName)
            {
                this.ShapeHelper.CustomizeLabelsForeground(this);
                this.InvalidateMapElements();
            }
        }
    }

    private static void OnBubbleSettingPropertyChanged(BindableObject bindable, object oldValue, object newValue)
    {
        if (bindable is MapShapeLayer layer)
        {
            if (oldValue is MapBubbleSettings oldSettings)
            {
                // Bubble colour mappings are hooked at two levels: the collection for add/remove
                // and each mapping for property edits. Both are undone for the old settings.
                oldSettings.PropertyChanging -= layer.MapBubbleSetting_PropertyChanging;
                oldSettings.PropertyChanged -= layer.MapBubbleSetting_PropertyChanged;
                if (oldSettings.ColorMappings != null)
                {
                    oldSettings.ColorMappings.CollectionChanged -= layer.BubbleColorMappings_CollectionChanged;
                    foreach (ColorMapping colorMapping in oldSettings.ColorMappings)
                    {
                        colorMapping.PropertyChanged -= layer.BubbleColorMapping_PropertyChanged;
                    }
                }

                oldSettings.Parent = null;
            }

            if (newValue is MapBubbleSettings newSettings)
            {
                newSettings.Parent = layer;
                SetInheritedBindingContext(newSettings, layer.BindingContext);
                newSettings.PropertyChanging += layer.MapBubbleSetting_PropertyChanging;
                newSettings.PropertyChanged += layer.MapBubbleSetting_PropertyChanged;
                if (newSettings.ColorMappings != null)
                {
                    newSettings.ColorMappings.CollectionChanged += layer.BubbleColorMappings_CollectionChanged;
                    foreach (ColorMapping colorMapping in newSettings.ColorMappings)
                    {
                        SetInheritedBindingContext(colorMapping, layer.BindingContext);
                        colorMapping.PropertyChanged += layer.BubbleColorMapping_PropertyChanged;
                    }
                }
            }

            if (layer.Maps != null && !layer.Maps.PlotAreaBounds.IsEmpty)
            {
                if (layer.BubbleSettings != null)
                {
                    // Bubble colour and size values are assigned only when data exists. The width
                    // update still runs so the bubbles reflect size settings.
                    if (layer.ShapeHelper.ItemsSource != null)
                    {
                        layer.ShapeHelper.AssignBubbleColorValue(layer);
                        layer.ShapeHelper.AssignBubbleSize(layer);
                    }

                    layer.ShapeHelper.UpdateBubbleWidth(layer);
                }

                layer.ShapeHelper.InvalidateMapBubbles();
                if (layer.Maps != null && layer.Maps.PlotArea != null)
                {
                    layer.Maps.PlotArea.ShouldPopulateLegendItems = true;
                }
            }
        }
    }

    private void BubbleColorMappings_CollectionChanged(object? sender, NotifyCollectionChangedEventArgs e)
    {
        e.ApplyCollectionChanges((item, index, insert) => this.AddBubbleColorMapping(item), (item, index) => this.RemoveBubbleColorMapping(item, index), this.ResetBubbleColorMapping);
        if (this.Maps != null && !this.Maps.PlotAreaBounds.IsEmpty)
        {
            this.ShapeHelper.UpdateBubbleFill(this);
            this.ShapeHelper.InvalidateMapBubbles();
        }
    }

    private void AddBubbleColorMapping(object item)
    {
        if (item is ColorMapping colorMapping)
        {
            SetInheritedBindingContext(colorMapping, this.BindingContext);
            colorMapping.PropertyChanged -= this.BubbleColorMapping_PropertyChanged;
            colorMapping.PropertyChanged += this.BubbleColorMapping_PropertyChanged;
            if (this.Maps != null && this.Maps.PlotArea != null)
            {
                if (this.Legend != null && this.Legend.SourceType == LegendSourceType.Bubble)
                {
                    this.Maps.PlotArea.AddOrRemoveLegendItem(this, colorMapping, null);
                }
            }
        }
    }

    private void RemoveBubbleColorMapping(object item, int index)
    {
        if (item is ColorMapping colorMapping)
        {
            colorMapping.PropertyChanged -= this.BubbleColorMapping_PropertyChanged;
            if (this.Maps != null && this.Maps.PlotArea != null)
            {
                if (this.Legend != null && this.Legend.SourceType == LegendSourceType.Bubble)
                {
                    this.Maps.PlotArea.AddOrRemoveLegendItem(this, colorMapping, index);
                }
            }
        }
    }

    private void ResetBubbleColorMapping()
    {
        if (this.Maps != null && this.Maps.PlotArea != null)
        {
            if (this.Legend != null && this.Legend.SourceType == LegendSourceType.Bubble)
            {
                this.Maps.PlotArea.ClearLegendItems();
            }
        }
    }

    private void BubbleColorMapping_PropertyChanged(object? sender, PropertyChangedEventArgs e)
    {
        if (this.Maps != null && !this.Maps.PlotAreaBounds.IsEmpty)
        {
            if (sender is ColorMapping colorMapping)
            {
                int index = this.BubbleSettings.ColorMappings.IndexOf(colorMapping);
                if (e.PropertyName == ColorMapping.ColorProperty.PropertyName
                    || e.PropertyName == EqualColorMapping.ValueProperty.PropertyName
                    || e.PropertyName == RangeColorMapping.FromProperty.PropertyName
                    || e.PropertyName == RangeColorMapping.ToProperty.PropertyName)
                {
                    this.ShapeHelper.UpdateBubbleFill(this);
                    this.ShapeHelper.InvalidateMapBubbles();
                    if (this.Maps != null && this.Maps.PlotArea != null)
                    {
                        if (e.PropertyName == ColorMapping.ColorProperty.PropertyName)
                        {
                            this.Maps.PlotArea.UpdateLegendItemsColor(index);
                        }
                    }
                }
                else if (e.PropertyName == ColorMapping.TextProperty.PropertyName)
                {
                    if (this.Maps.PlotArea != null)
                    {
                        this.Maps.PlotArea.UpdateLegendLabel(this, index);
                    }
                }
            }
        }
    }

    private void MapBubbleSetting_PropertyChanged(object? sender, PropertyChangedEventArgs e)
    {
        if (sender is MapBubbleSettings settings)
        {
            if (this.Maps != null && !this.Maps.PlotAreaBounds.IsEmpty)
            {
                if (e.PropertyName == MapBubbleSettings.SizeValuePathProperty.PropertyName)
                {
                    this.ShapeHelper.AssignBubbleSize(this);
                    this.ShapeHelper.UpdateBubbleWidth(this);
                    this.ShapeHelper.InvalidateMapBubbles();
                }
                else if (e.PropertyName == MapBubbleSettings.ColorMappingsProperty.PropertyName)
                {
                    if (settings.ColorMappings != null)
                    {
                        settings.ColorMappings.CollectionChanged += this.BubbleColorMappings_CollectionChanged;
                    }

                    this.ShapeHelper.UpdateBubbleFill(this);
                    this.ShapeHelper.InvalidateMapBubbles();
                    if (this.Maps != null && this.Maps.PlotArea != null)
                    {
                        this.Maps.PlotArea.ShouldPopulateLegendItems = true;
                    }
                }
                else if (e.PropertyName == MapBubbleSettings.ColorValuePathProperty.PropertyName)
                {
                    this.ShapeHelper.AssignBubbleColorValue(this);
                    this.ShapeHelper.InvalidateMapBubbles();
                    if (this.Maps != null && this.Maps.PlotArea != null)
                    {
                        this.Maps.PlotArea.UpdateLegendItemsColor(null);
                    }
                }
                else if (e.PropertyName == MapBubbleSettings.MaxSizeProperty.PropertyName || e.PropertyName == MapBubbleSettings.MinSizeProperty.PropertyName)
                {
                    this.ShapeHelper.CalculateSizeRatio(this);
                    this.ShapeHelper.UpdateBubbleWidth(this);
                    this.ShapeHelper.InvalidateMapBubbles();
                }
                else if (e.PropertyName == MapBubbleSettings.FillProperty.PropertyName)
                {
                    this.ShapeHelper.UpdateBubbleFill(this);
                    this.ShapeHelper.InvalidateMapBubbles();
                }
                else if (e.PropertyName == MapBubbleSettings.StrokeProperty.PropertyName
                    || e.PropertyName == MapBubbleSettings.StrokeThicknessProperty.PropertyName
                    || e.PropertyName == MapBubbleSettings.OpacityProperty.PropertyName)
                {
                    this.ShapeHelper.InvalidateMapBubbles();
                }
            }
            else
            {
                // Before layout, only the collection hook is re-attached. Values are computed
                // later when the layer is generated.
                if (e.PropertyName == MapBubbleSettings.ColorMappingsProperty.PropertyName)
                {
                    settings.ColorMappings.CollectionChanged += this.BubbleColorMappings_CollectionChanged;
                }
            }
        }
    }

    private static void OnShowBubblesPropertyChanged(BindableObject bindable, object oldValue, object newValue)
    {
        if (bindable is MapShapeLayer layer && layer.Maps != null)
        {
            if (!layer.Maps.PlotAreaBounds.IsEmpty)
            {
                if (layer.BubbleSettings != null)
                {
                    // Values are computed on first show, when the Min/Max values are both zero.
                    // Once they are computed, toggling visibility again reuses them.
                    if ((bool)newValue && layer.BubbleSettings.MaxValue == 0 && layer.BubbleSettings.MinValue == 0)
                    {
                        layer.ShapeHelper.AssignBubbleColorValue(layer);
                        layer.ShapeHelper.AssignBubbleSize(layer);
                    }

                    layer.ShapeHelper.UpdateBubbleFill(layer);
                    layer.ShapeHelper.UpdateBubbleWidth(layer);
                }

                layer.ShapeHelper.InvalidateMapBubbles();
            }
        }
    }

    private static void OnLegendPropertyChanged(BindableObject bindable, object oldValue, object newValue)
    {
        if (bindable is MapShapeLayer layer)
        {
            // The legend's text style is hooked separately, so style edits update the existing
            // legend items without rebuilding them.
            if (oldValue is MapLegend oldLegend)
            {
                oldLegend.PropertyChanged -= layer.MapLegend_PropertyChanged;
                oldLegend.PropertyChanging -= layer.MapLegend_PropertyChanging;
                if (oldLegend.TextStyle != null)
                {
                    oldLegend.TextStyle.PropertyChanged -= layer.TextStyle_PropertyChanged;
                }
            }

            if (newValue is MapLegend newLegend)
            {
                SetInheritedBindingContext(newLegend, layer.BindingContext);
                newLegend.PropertyChanged += layer.MapLegend_PropertyChanged;
                newLegend.PropertyChanging += layer.MapLegend_PropertyChanging;
                if (newLegend.TextStyle != null)
                {
                    SetInheritedBindingContext(newLegend.TextStyle, layer.BindingContext);
                    newLegend.TextStyle.PropertyChanged += layer.TextStyle_PropertyChanged;
                }

                if (layer.Maps != null && layer.Maps.PlotArea != null)
                {
                    layer.Maps.UpdateLegend(newLegend);
                    layer.Maps.PlotArea.ShouldPopulateLegendItems = true;
                }
            }
        }
    }

    private void TextStyle_PropertyChanged(object? sender, PropertyChangedEventArgs e)
    {
        if (this.Maps != null && this.Maps.PlotArea != null && sender is MapLabelStyle textStyle)
        {
            if (this.Legend != null && this.Maps.PlotArea.LegendItems != null && this.Maps.PlotArea.LegendItems.Count > 0)
            {
                foreach (ILegendItem legendItem in this.Maps.PlotArea.LegendItems)
                {
                    if (e.PropertyName == MapLabelStyle.TextColorProperty.PropertyName)
                    {
                        legendItem.TextColor = textStyle.TextColor;
                    }
                    else if (e.PropertyName == MapLabelStyle.FontAttributesProperty.PropertyName)
                    {
                        legendItem.FontAttributes = textStyle.FontAttributes;
                    }
                    else if (e.PropertyName == MapLabelStyle.FontFamilyProperty.PropertyName)
                    {
                        legendItem.FontFamily = textStyle.FontFamily;
                    }
                    else if (e.PropertyName == MapLabelStyle.FontSizeProperty.PropertyName)
                    {
                        legendItem.FontSize = (float)textStyle.FontSize;
                    }
                }
            }
        }
    }

    private void MapLegend_PropertyChanged(object? sender, PropertyChangedEventArgs e)
    {
        if (sender is MapLegend legend)
        {
            if (this.Maps != null && this.Maps.PlotArea != null && !this.Maps.PlotAreaBounds.IsEmpty)
            {
                if (e.PropertyName == MapLegend.SourceTypeProperty.PropertyName)
                {
                    this.Maps.PlotArea.ShouldPopulateLegendItems = true;
                }
                else if (e.PropertyName == MapLegend.IconTypeProperty.PropertyName)
                {
                    if (this.Maps.PlotArea.LegendItems != null)
                    {
                        foreach (ILegendItem legendItem in this.Maps.PlotArea.LegendItems)
                        {
                            legendItem.IconType = this.Legend.IconType;
                        }
                    }
                }
                else if (e.PropertyName == MapLegend.IconSizeProperty.PropertyName)
                {
                    if (this.Maps.PlotArea.LegendItems != null)
                    {
                        foreach (ILegendItem legendItem in this.Maps.PlotArea.LegendItems)
                        {
                            legendItem.IconHeight = this.Legend.IconSize.Height;
                            legendItem.IconWidth = this.Legend.IconSize.Width;
                        }
                    }
                }
                else if (e.PropertyName == MapLegend.IsVisibleProperty.PropertyName)
                {
                    this.Maps.PlotArea.UpdateLegendVisible(this);
                }
                else if (e.PropertyName == MapLegend.TextStyleProperty.PropertyName)
                {
                    // The new text style is hooked here. Unhooking the old one happens in
                    // MapLegend_PropertyChanging before the swap.
                    legend.TextStyle.PropertyChanged += this.TextStyle_PropertyChanged;
                    if (this.Maps.PlotArea.LegendItems != null && this.Maps.PlotArea.LegendItems.Count > 0)
                    {
                        foreach (ILegendItem legendItem in this.Maps.PlotArea.LegendItems)
                        {
                            this.Maps.PlotArea.UpdateLegendItemTextStyle(legendItem as LegendItem, legend.TextStyle);
                        }
                    }
                }
            }
        }
    }

    private static void OnSelectedShapeCustomizationChanged(BindableObject bindable, object oldValue, object newValue)
    {
        // Changing the selected appearance re-applies it to every selected segment.
        // CurrentSelectedSegment is left on the last selected segment found.
        if (bindable is MapShapeLayer layer && layer.Maps != null && !layer.Maps.PlotAreaBounds.IsEmpty)
        {
            if (layer.ShapeHelper.Segments != null && layer.ShapeHelper.Segments.Count > 0)
            {
                foreach (MapSegment segment in layer.ShapeHelper.Segments)
                {
                    if (segment.IsSelected)
                    {
                        layer.ShapeHelper.CurrentSelectedSegment = segment;
                        layer.ShapeHelper.CustomizeSegmentAppearance(segment, layer);
                    }
                }
            }

            layer.ShapeHelper.InvalidateMapShape();
        }
    }

    private static void OnEnableSelectionPropertyChanged(BindableObject bindable, object oldValue, object newValue)
    {
        if (bindable is MapShapeLayer layer && layer.Maps != null && !layer.Maps.PlotAreaBounds.IsEmpty)
        {
            // Toggling selection clears any clicked selection and all selected shapes, whatever
            // the new value is.
            if (layer.ShapeHelper.CurrentClickedShapeSegment != null)
            {
                layer.ShapeHelper.CurrentClickedShapeSegment.IsSelected = false;
                layer.ShapeHelper.CustomizeSegmentAppearance(layer.ShapeHelper.CurrentClickedShapeSegment, layer);
                layer.ShapeHelper.CurrentClickedShapeSegment = null;
            }

            layer.ShapeHelper.ResetMapSelectedShapes(layer);
            layer.ShapeHelper.InvalidateMapShape();
        }
    }

    private static void OnShowTooltipPropertyChanged(BindableObject bindable, object oldValue, object newValue)
    {
        if (bindable is MapLayer layer)
        {
            layer.OnShowTooltipChanged((bool)newValue);
        }
    }

    private static void OnTooltipTemplatePropertyChanged(BindableObject bindable, object oldValue, object newValue)
    {
        if (bindable is MapLayer layer)
        {
            layer.OnTooltipTemplateChanged();
        }
    }

    private static void OnGeometryPropertyChanged(BindableObject bindable, object oldValue, object newValue)
    {
        if (bindable is MapShapeLayer layer)
        {
            layer.UpdateShapeLayer();
            layer.InvalidateMap();
            layer.ShapeHelper.InvalidateMapSublayer();
        }
    }

    private static void OnSelectionModePropertyChanged(BindableObject bindable, object oldValue, object newValue)
    {
        if (bindable is MapShapeLayer layer)
        {
            // Switching between Single and Multiple clears the existing selection, so no leftover
            // set violates the new mode.
            layer.ShapeHelper.ResetMapSelectedShapes(layer);
            layer.ShapeHelper.InvalidateMapShape();
        }
    }

    private static void OnSelectedItemsPropertyChanged(BindableObject bindable, object oldValue, object newValue)
    {
        // Outside internal updates, SelectShape is called for both the old and the new items. Each
        // call toggles the item, so the old selection is undone and the new one applied.
        if (bindable is MapShapeLayer layer && !layer.ShapeHelper.isInternallyUpdate)
        {
            if (oldValue is ObservableCollection<object> oldItems)
            {
                oldItems.CollectionChanged -= layer.SelectedItems_CollectionChanged;
                foreach (object item in oldItems)
                {
                    layer.ShapeHelper.SelectShape(item, layer);
                }
            }

            if (newValue is ObservableCollection<object> newItems)
            {
                newItems.CollectionChanged += layer.SelectedItems_CollectionChanged;
                foreach (object item in newItems)
                {
                    layer.ShapeHelper.SelectShape(item, layer);
                }
            }

            layer.ShapeHelper.InvalidateMapShape();
        }
    }

    private void DataLabelSetting_PropertyChanging(object? sender, PropertyChangingEventArgs e)
    {
        if (sender is MapDataLabelSettings settings)
        {
            if (e.PropertyName == MapDataLabelSettings.DataLabelStyleProperty.PropertyName && settings.DataLabelStyle != null)
            {
                settings.DataLabelStyle.PropertyChanged -= this.MapDataLabelStyle_PropertyChanged;
            }
        }
    }

    private void MapBubbleSetting_PropertyChanging(object? sender, PropertyChangingEventArgs e)
    {
        if (sender is MapBubbleSettings settings)
        {
            if (e.PropertyName == MapBubbleSettings.ColorMappingsProperty.PropertyName && settings.ColorMappings != null)
            {
                settings.ColorMappings.CollectionChanged -= this.BubbleColorMappings_CollectionChanged;
                foreach (ColorMapping colorMapping in settings.ColorMappings)
                {
                    colorMapping.PropertyChanged -= this.BubbleColorMapping_PropertyChanged;
                }
            }
        }
    }

    private void MapLegend_PropertyChanging(object? sender, PropertyChangingEventArgs e)
    {
        if (sender is MapLegend legend)
        {
            if (e.PropertyName == MapLegend.TextStyleProperty.PropertyName && legend.TextStyle != null)
            {
                legend.TextStyle.PropertyChanged -= this.TextStyle_PropertyChanged;
            }
        }
    }

    #endregion

    #region Private Methods

    /// <summary>
    /// Removes the previous selection from the shape layer and the other sublayers when a shape is selected in a sublayer.
    /// </summary>
    /// <param name="layer">Shape layer.</param>
    /// <param name="sublayer">Sublayer which contains the selected shape.</param>
    private void ResetSelectedSegments(MapShapeLayer? layer = null, MapShapeSublayer? sublayer = null)
    {
        if (layer != null && sublayer != null)
        {
            if (layer.ShapeHelper.CurrentSelectedSegment != null && sublayer.ShapeHelper.CurrentSelectedSegment != null)
            {
                layer.ShapeHelper.CurrentSelectedSegment.IsSelected = false;
                layer.ShapeHelper.CurrentSelectedSegment.OldShapeStroke = sublayer.ShapeHelper.CurrentSelectedSegment.ShapeStroke;
                layer.ShapeHelper.CurrentSelectedSegment.OldShapeFill = sublayer.ShapeHelper.CurrentSelectedSegment.ShapeFill;
                layer.ShapeHelper.CustomizeSegmentAppearance(layer.ShapeHelper.CurrentSelectedSegment, layer);
                layer.ShapeHelper.CurrentSelectedSegment = null;
            }

            if (sublayer.ShapeHelper.CurrentSelectedSegment != null)
            {
                foreach (MapSublayer mapSublayer in this.Sublayers)
                {
                    if (mapSublayer is MapShapeSublayer otherSublayer && sublayer != otherSublayer)
                    {
                        if (otherSublayer.ShapeHelper.CurrentSelectedSegment != null)
                        {
                            otherSublayer.ShapeHelper.CurrentSelectedSegment.IsSelected = false;
                            // Here the segment's own current colours become its "old" colours, so
                            // it fades from how it looked when it was selected.
                            otherSublayer.ShapeHelper.CurrentSelectedSegment.OldShapeStroke = otherSublayer.ShapeHelper.CurrentSelectedSegment.ShapeStroke;
                            otherSublayer.ShapeHelper.CurrentSelectedSegment.OldShapeFill = otherSublayer.ShapeHelper.CurrentSelectedSegment.ShapeFill;
                            otherSublayer.ShapeHelper.CustomizeSegmentAppearance(otherSublayer.ShapeHelper.CurrentSelectedSegment, otherSublayer);
                            otherSublayer.ShapeHelper.CurrentSelectedSegment = null;
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Generates the shapes, markers and tooltip of the layer.
    /// </summary>
    internal void GenerateLayer()
    {
        this.ShapeHelper.GenerateLayer(this);
        this.GenerateMarkers();
        this.AddTooltipLayout();
    }

    /// <summary>
    /// Returns the fill of the segment based on its selection and hover state.
    /// </summary>
    private Brush? GetSegmentFill(MapSegment segment)
    {
        bool isSelectedFillTransparent = this.SelectedShapeFill.ToColor() == Colors.Transparent;
        bool isHoverFillTransparent = this.ShapeHoverFill.ToColor() == Colors.Transparent;
        // Priority: the mapped (data-driven) colour wins unless a non-transparent selected or
        // hover fill applies. Then come the selected fill, the hover fill and finally ShapeFill. A
        // fill set to Transparent counts as not set, so the underlying colour shows through.
        bool useMappedFill = segment.Data != null && segment.ShapeColorValue != null
            && (!segment.IsSelected || this.SelectedShapeFill == null || isSelectedFillTransparent)
            && (!segment.IsHovered || this.ShapeHoverFill == null || isHoverFillTransparent);

        if (useMappedFill)
        {
            return this.ShapeHelper.GetSegmentFill(segment, this);
        }
        else if (segment.IsSelected && this.SelectedShapeFill != null && !isSelectedFillTransparent)
        {
            return this.SelectedShapeFill;
        }
        else if (segment.IsHovered && this.ShapeHoverFill != null && !isHoverFillTransparent)
        {
            return this.ShapeHoverFill;
        }
        else
        {
            return this.ShapeFill;
        }
    }

    /// <summary>
    /// Invoked when the mouse pointer moves over the shape layer.
    /// </summary>
    private void OnPointerMoved(PointerEventArgs e)
    {
        // Hover exists only for a mouse. Touch moves are ignored so that dragging to pan does not
        // trigger hover effects.
        if (e.PointerDeviceType != PointerDeviceType.Mouse)
        {
            return;
        }

        var (isShapeTooltipBelow, _, isBubbleTooltipBelow) = this.ShapeHelper.OnPointerMoved(e, this);
        // A marker under the pointer takes priority over bubbles and shapes.
        if (this.SelectMarker(e))
        {
            return;
        }

        // A hovered bubble's tooltip wins over the shape beneath it, because bubbles are drawn on
        // top.
        if (this.ShapeHelper.CurrentHoveredBubble != null && this.ShapeHelper.CurrentHoveredBubble.IsBubbleHovered && this.CanShowTooltip(ActiveElement.Bubble))
        {
            this.ShowTooltip(ActiveElement.Bubble, e.TouchPoint, isBubbleTooltipBelow, null, this.ShapeHelper.CurrentHoveredBubble);
        }
        else
        {
            if (this.CanShowTooltip(ActiveElement.Shape))
            {
                if (this.ShapeHelper.CurrentHoveredSegment != null && this.ShapeHelper.CurrentHoveredSegment.IsHovered)
                {
                    this.ShowTooltip(ActiveElement.Shape, e.TouchPoint, isShapeTooltipBelow, this.ShapeHelper.CurrentHoveredSegment, null);
                    return;
                }

                // Without a hover, the tooltip still shows for a selected shape under the pointer.
                // This matters when a selected shape is not reported as hovered.
                if (this.ShapeHelper.CurrentSelectedSegment != null && this.ShapeHelper.CurrentSelectedSegment.IsSelected
                    && this.ShapeHelper.CurrentSelectedSegment.Path != null && this.ShapeHelper.CurrentSelectedSegment.Path.Contains(e.TouchPoint))
                {
                    this.ShowTooltip(ActiveElement.Shape, e.TouchPoint, isShapeTooltipBelow, this.ShapeHelper.CurrentSelectedSegment, null);
                    return;
                }

                if (this.SelectionMode == MapSelectionMode.Multiple)
                {
                    foreach (MapSegment segment in this.ShapeHelper.SelectedSegments)
                    {
                        if (segment != null && segment.IsSelected && segment.Path != null && segment.Path.Contains(e.TouchPoint))
                        {
                            this.ShowTooltip(ActiveElement.Shape, e.TouchPoint, isShapeTooltipBelow, segment, null);
                            return;
                        }
                    }
                }
            }

            // PreviousActiveElement is cleared when no tooltip target was found, so the next hit
            // counts as a new element.
            this.PreviousActiveElement = ActiveElement.None;
        }
    }

    /// <summary>
    /// Returns whether the tooltip can be shown for the element.
    /// </summary>
    private bool CanShowTooltip(ActiveElement element)
    {
        switch (element)
        {
            case ActiveElement.Shape:
            case ActiveElement.Bubble:
                return this.ShapeHelper.CanShowTooltip(element, this);
            case ActiveElement.Marker:
                return this.ShowMarkerTooltip;
            case ActiveElement.None:
                return false;
            default:
                return false;
        }
    }

    /// <summary>
    /// Invoked when the pointer is released on the shape layer.
    /// </summary>
    private void OnPointerReleased(PointerEventArgs e)
    {
        if (this.SelectMarker(e))
        {
            return;
        }

        bool isShapeTooltipBelow = false;
        bool isBubbleTooltipBelow = false;
        this.ShapeHelper.CheckCurrentElement(ref isShapeTooltipBelow, ref isBubbleTooltipBelow, e);
        // Selection needs both the public EnableSelection and the internal IsSelectionEnabled
        // flag. The disable path still runs the hit handling used for tooltips.
        if (this.EnableSelection && this.IsSelectionEnabled)
        {
            this.ShapeHelper.SelectionEnable(ref isShapeTooltipBelow, this, e);
        }
        else
        {
            this.ShapeHelper.SelectionDisable(ref isShapeTooltipBelow, this, e);
        }

        // A clicked bubble's tooltip wins over a clicked shape's tooltip.
        if (this.ShapeHelper.CurrentClickedBubble != null && this.CanShowTooltip(ActiveElement.Bubble))
        {
            this.ShowTooltip(ActiveElement.Bubble, e.TouchPoint, isBubbleTooltipBelow, null, this.ShapeHelper.CurrentClickedBubble);
        }
        else if (this.CanShowTooltip(ActiveElement.Shape) && this.ShapeHelper.CurrentClickedShapeSegment != null)
        {
            this.ShowTooltip(ActiveElement.Shape, e.TouchPoint, isShapeTooltipBelow, this.ShapeHelper.CurrentClickedShapeSegment, null);
        }
        else
        {
            this.PreviousActiveElement = ActiveElement.None;
        }
    }

    /// <summary>
    /// Draws the segment on the canvas.
    /// </summary>
    private void DrawSegment(MapSegment segment, ICanvas canvas)
    {
        Color strokeColor = segment.ShapeStroke.ToColor();
        canvas.StrokeSize = (float)segment.ShapeStrokeThickness;
        // Only segments taking part in a selection or hover transition are cross-faded from their
        // old colours to the new ones. AnimationValue is the blend factor: 0 gives the old colour
        // and 1 gives the new one. A current selection with no previous selection is drawn
        // directly, without fading.
        if (this.ShapeHelper.AnimationValue != null
            && ((this.ShapeHelper.CurrentSelectedSegment == segment && this.ShapeHelper.PreviousSelectedSegment != null)
                || this.ShapeHelper.PreviousSelectedSegment == segment
                || this.ShapeHelper.CurrentHoveredSegment == segment
                || this.ShapeHelper.PreviousHoveredSegment == segment))
        {
            float animationValue = (float)this.ShapeHelper.AnimationValue;
            Color fillColor = segment.ShapeFill.ToColor();
            Color oldStrokeColor = segment.OldShapeStroke.ToColor();
            Color oldFillColor = segment.OldShapeFill.ToColor();
            canvas.StrokeColor = Utility.ColorLerp(oldStrokeColor, strokeColor, animationValue);
            canvas.FillColor = Utility.ColorLerp(oldFillColor, fillColor, animationValue);
        }
        else
        {
            canvas.StrokeColor = strokeColor;
            // The non-animated branch uses the full brush, so gradients work, and the path bounds
            // define the gradient area. The animated branch only lerps solid colours.
            canvas.SetFillPaint((Paint)segment.ShapeFill, segment.Path.Bounds);
        }

        // Open paths such as polylines are only stroked. Filling them would close them visually.
        if (segment.Path != null && segment.Path.Closed)
        {
            canvas.FillPath(segment.Path);
        }

        canvas.DrawPath(segment.Path);
    }

    /// <summary>
    /// Resets the center, translation and shapes of the layer and its sublayers.
    /// </summary>
    private void Reset()
    {
        // Center is cleared so the next scale calculation re-centres on the new shapes' bounding
        // box. Sublayer shapes are reset too, because they share this layer's transform.
        this.Center = null;
        this.ShapeHelper.TransTransform = new Point(0, 0);
        this.ShapeHelper.Reset();
        foreach (MapSublayer sublayer in this.Sublayers)
        {
            if (sublayer is MapShapeSublayer shapeSublayer)
            {
                shapeSublayer.ShapeHelper.Reset();
            }
        }
    }

    #endregion
}
