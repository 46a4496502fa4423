using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Collections.ObjectModel;
using System.Linq;
using Syncfusion.Maui.Core;
using Syncfusion.Maui.Themes;
using Microsoft.Maui.Graphics;
using Microsoft.Maui.Controls;
using System.Collections;
using System.Collections.Specialized;
using Microsoft.Maui.Controls.Shapes;

namespace Syncfusion.Maui.TreeMap
{
    /// <summary>
    /// SfTreeMap is a data visualization control that represents hierarchical data as a set 
    /// of nested rectangles, where the size of each rectangle corresponds to its quantitative value.
    /// </summary>
    public class SfTreeMap : SfView, ITreeMapItemInfo, ITreeMapInfo, ITreeMapHeaderInfo, IParentThemeElement, IThemeElement
    {
        #region Public Events

        /// <summary>
        /// Event triggered when an item in the <see cref="SfTreeMap"/> is selected or deselected.
        /// </summary>
        public event EventHandler<TreeMapSelectionChangedEventArgs> SelectionChanged;

        #endregion

        #region Fields

        private TreeMapVerticalStackLayout layout;
        private TreeMapLayout treeMapLayout;
        private DrillDownHeaderLayout? headerLayout;
        private LegendLayout? legendLayout;
        private TreeMapEngine treeMapEngine;
        private List<TreeMapItem>? items;
        private TreeMapItem? drillDownItem;
        private Size viewSize = new Size();

        #endregion

        #region BindableProperties

        /// <summary>
        /// The DependencyProperty for <see cref="DataSource"/> property.
        /// </summary>
        public static readonly BindableProperty DataSourceProperty =
            BindableProperty.Create(nameof(DataSource), typeof(object), typeof(SfTreeMap), null,
                BindingMode.TwoWay, propertyChanged: OnDataSourceChanged, defaultValueCreator: (bindable) => null);

        /// <summary>
        /// The DependencyProperty for <see cref="RangeColorValuePath"/> property.
        /// </summary>
        public static readonly BindableProperty RangeColorValuePathProperty =
            BindableProperty.Create(nameof(RangeColorValuePath), typeof(string), typeof(SfTreeMap), null,
                BindingMode.TwoWay, propertyChanged: null, defaultValueCreator: (bindable) => string.Empty);

        /// <summary>
        /// The DependencyProperty for <see cref="SelectedItemStrokeWidth"/> property.
        /// </summary>
        public static readonly BindableProperty SelectedItemStrokeWidthProperty =
            BindableProperty.Create(nameof(SelectedItemStrokeWidth), typeof(double), typeof(SfTreeMap), null,
                BindingMode.TwoWay, propertyChanged: OnSelectedItemStrokeWidthChanged, defaultValueCreator: (bindable) => 2d);

        /// <summary>
        /// The DependencyProperty for <see cref="SelectedItemStroke"/> property.
        /// </summary>
        public static readonly BindableProperty SelectedItemStrokeProperty =
            BindableProperty.Create(nameof(SelectedItemStroke), typeof(Brush), typeof(SfTreeMap), null,
                BindingMode.TwoWay, propertyChanged: OnSelectedItemStrokeChanged, defaultValueCreator: (bindable) => new SolidColorBrush(Color.FromArgb("#1C1B1F")));

        /// <summary>
        /// The DependencyProperty for <see cref="LayoutType"/> property.
        /// </summary>
        public static readonly BindableProperty LayoutTypeProperty =
            BindableProperty.Create(nameof(LayoutType), typeof(LayoutType), typeof(SfTreeMap), null,
                BindingMode.TwoWay, propertyChanged: OnLayoutTypeChanged, defaultValueCreator: (bindable) => LayoutType.Squarified);

        /// <summary>
        /// The DependencyProperty for <see cref="LeafItemBrushSettings"/> property.
        /// </summary>
        public static readonly BindableProperty LeafItemBrushSettingsProperty =
            BindableProperty.Create(nameof(LeafItemBrushSettings), typeof(TreeMapBrushSettings), typeof(SfTreeMap), null,
                BindingMode.TwoWay, propertyChanged: OnLeafItemBrushSettingsChanged, defaultValueCreator: (bindable) => new TreeMapBrushSettings());

        /// <summary>
        /// The DependencyProperty for <see cref="LeafItemSettings"/> property.
        /// </summary>
        public static readonly BindableProperty LeafItemSettingsProperty =
            BindableProperty.Create(nameof(LeafItemSettings), typeof(TreeMapLeafItemSettings), typeof(SfTreeMap), null,
                BindingMode.TwoWay, propertyChanged: OnLeafItemSettingsChanged, defaultValueCreator: (bindable) => new TreeMapLeafItemSettings());

        /// <summary>
        /// The DependencyProperty for <see cref="LegendSettings"/> property.
        /// </summary>
        public static readonly BindableProperty LegendSettingsProperty =
            BindableProperty.Create(nameof(LegendSettings), typeof(TreeMapLegendSettings), typeof(SfTreeMap), null,
                BindingMode.TwoWay, propertyChanged: OnLegendSettingsChanged, defaultValueCreator: (bindable) => new TreeMapLegendSettings());

        /// <summary>
        /// The DependencyProperty for <see cref="DrillDownHeaderSettings"/> property.
        /// </summary>
        public static readonly BindableProperty DrillDownHeaderSettingsProperty =
            BindableProperty.Create(nameof(DrillDownHeaderSettings), typeof(TreeMapDrillDownHeaderSettings), typeof(SfTreeMap), null,
                BindingMode.TwoWay, propertyChanged: OnDrillDownHeaderChanged, defaultValueCreator: (bindable) => new TreeMapDrillDownHeaderSettings());

        /// <summary>
        /// The DependencyProperty for <see cref="Levels"/> property.
        /// </summary>
        public static readonly BindableProperty LevelsProperty =
            BindableProperty.Create(nameof(Levels), typeof(ObservableCollection<TreeMapLevel>), typeof(SfTreeMap), null,
                BindingMode.TwoWay, propertyChanged: OnLevelsChanged, defaultValueCreator: (bindable) => new ObservableCollection<TreeMapLevel>());


        /// <summary>
        /// The DependencyProperty for <see cref="SelectedItems"/> property.
        /// </summary>
        public static readonly BindableProperty SelectedItemsProperty =
            BindableProperty.Create(nameof(SelectedItems), typeof(ObservableCollection<TreeMapItemInfo>), typeof(SfTreeMap), null,
                BindingMode.TwoWay, propertyChanged: OnSelectedItemsChanged, defaultValueCreator: (bindable) => new ObservableCollection<TreeMapItemInfo>());

        /// <summary>
        /// The DependencyProperty for <see cref="SelectionMode"/> property.
        /// </summary>
        public static readonly BindableProperty SelectionModeProperty =
            BindableProperty.Create(nameof(SelectionMode), typeof(SelectionMode), typeof(SfTreeMap), null,
                BindingMode.TwoWay, propertyChanged: OnSelectionModeChanged, defaultValueCreator: (bindable) => SelectionMode.Single);

        /// <summary>
        /// The DependencyProperty for <see cref="ShowToolTip"/> property.
        /// </summary>
        public static readonly BindableProperty ShowToolTipProperty =
            BindableProperty.Create(nameof(ShowToolTip), typeof(bool), typeof(SfTreeMap), null,
                BindingMode.TwoWay, propertyChanged: OnShowToolTipChanged, defaultValueCreator: (bindable) => { return false; });

        /// <summary>
        /// The DependencyProperty for <see cref="ToolTipSettings"/> property.
        /// </summary>
        public static readonly BindableProperty ToolTipSettingsProperty =
            BindableProperty.Create(nameof(ToolTipSettings), typeof(TreeMapToolTipSettings), typeof(SfTreeMap), null,
                BindingMode.TwoWay, propertyChanged: OnToolTipSettingsChanged, defaultValueCreator: (bindable) => new TreeMapToolTipSettings());

        /// <summary>
        /// The DependencyProperty for <see cref="PrimaryValuePath"/> property.
        /// </summary>
        public static readonly BindableProperty PrimaryValuePathProperty =
            BindableProperty.Create(nameof(PrimaryValuePath), typeof(string), typeof(SfTreeMap), null,
                BindingMode.TwoWay, propertyChanged: null, defaultValueCreator: (bindable) => string.Empty);

        /// <summary>
        /// The DependencyProperty for <see cref="LeafItemTemplate"/> property.
        /// </summary>
        public static readonly BindableProperty LeafItemTemplateProperty =
            BindableProperty.Create(nameof(LeafItemTemplate), typeof(DataTemplate), typeof(SfTreeMap), null,
                BindingMode.TwoWay, propertyChanged: null, defaultValueCreator: (bindable) => null);

        /// <summary>
        /// The DependencyProperty for <see cref="ToolTipTemplate"/> property.
        /// </summary>
        public static readonly BindableProperty ToolTipTemplateProperty =
            BindableProperty.Create(nameof(ToolTipTemplate), typeof(DataTemplate), typeof(SfTreeMap), null,
                BindingMode.TwoWay, propertyChanged: null, defaultValueCreator: (bindable) => null);

        /// <summary>
        /// The DependencyProperty for <see cref="EnableDrillDown"/> property.
        /// </summary>
        public static readonly BindableProperty EnableDrillDownProperty =
            BindableProperty.Create(nameof(EnableDrillDown), typeof(bool), typeof(SfTreeMap), null,
                BindingMode.TwoWay, propertyChanged: OnEnableDrillDownChanged, defaultValueCreator: (bindable) => { return false; });

        /// <summary>
        /// The DependencyProperty for <see cref="GroupItemBrushSettings"/> property.
        /// </summary>
        public static readonly BindableProperty GroupItemBrushSettingsProperty =
            BindableProperty.Create(nameof(GroupItemBrushSettings), typeof(TreeMapPaletteBrushSettings), typeof(SfTreeMap), null,
                BindingMode.TwoWay, propertyChanged: null, defaultValueCreator: (bindable) => new TreeMapPaletteBrushSettings());


        // Need not to be exposed in public. For Internal use case only.
        internal static readonly BindableProperty GroupItemBrushProperty =
            BindableProperty.Create(nameof(GroupItemBrush), typeof(Brush), typeof(SfTreeMap), null,
                BindingMode.TwoWay, propertyChanged: null, defaultValueCreator: (bindable) => null);

        internal static readonly BindableProperty HoveredItemStrokeProperty =
            BindableProperty.Create(nameof(HoveredItemStroke), typeof(Brush), typeof(SfTreeMap), null,
                BindingMode.TwoWay, propertyChanged: null, defaultValueCreator: (bindable) => null);

        internal static readonly BindableProperty SelectedItemHoverStrokeProperty =
            BindableProperty.Create(nameof(SelectedItemHoverStroke), typeof(Brush), typeof(SfTreeMap), null,
                BindingMode.TwoWay, propertyChanged: null, defaultValueCreator: (bindable) => null);

        internal static readonly BindableProperty KeyboardFocusedStrokeProperty =
            BindableProperty.Create(nameof(KeyboardFocusedStroke), typeof(Brush), typeof(SfTreeMap), null,
                BindingMode.TwoWay, propertyChanged: null, defaultValueCreator: (bindable) => null);


        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the source data of the <see cref="SfTreeMap"/>.
        /// </summary>
        /// <remarks>
        /// The <see cref="SfTreeMap"/> supports a collection of objects as a data source.
        /// When the underlying data changes, the control updates itself to reflect these changes.
        /// </remarks>
        public object DataSource
        {
            get { return (object)GetValue(DataSourceProperty); }
            set { SetValue(DataSourceProperty, value); }
        }

        /// <summary>
        /// Gets or sets a value that specifies the property path to map the field name of item source for coloring <see cref="TreeMapItem"/>.
        /// </summary>
        /// <remarks>
        /// The name of the dataSource field should be mapped to the <see cref="RangeColorValuePath"/> property to apply
        /// range color for the <see cref="TreeMapItem"/> from <see cref="TreeMapRange"/> provided in <see cref="TreeMapBrushSettings.RangeColors"/>.
        /// </remarks>
        public string RangeColorValuePath
        {
            get { return (string)GetValue(RangeColorValuePathProperty); }
            set { SetValue(RangeColorValuePathProperty, value); }
        }

        /// <summary>
        /// Gets or sets the stroke width of the selected item in the <see cref="SfTreeMap"/>.
        /// </summary>
        /// <value>
        /// The value of this property is stroke width of the selected item in the <see cref="SfTreeMap"/>.
        /// The default value is 2.
        /// </value>
        public double SelectedItemStrokeWidth
        {
            get { return (double)GetValue(SelectedItemStrokeWidthProperty); }
            set { SetValue(SelectedItemStrokeWidthProperty, value); }
        }

        /// <summary>
        /// Gets or sets the stroke of the selected item in the <see cref="SfTreeMap"/>.
        /// </summary>
        /// <value>
        /// The value of this property is <see cref="Brush"/> that defines the stroke of the selected item in the <see cref="SfTreeMap"/>.
        /// The default value is #1C1B1F.
        /// </value>
        public Brush SelectedItemStroke
        {
            get { return (Brush)GetValue(SelectedItemStrokeProperty); }
            set { SetValue(SelectedItemStrokeProperty, value); }
        }

        /// <summary>
        /// Gets or sets a value that indicates the type of layout the <see cref="SfTreeMap"/> should use to arrange the child items.
        /// </summary>
        /// <value>
        /// The value of this property is <see cref="TreeMap.LayoutType"/>.
        /// The default value is <see cref="TreeMap.LayoutType.Squarified"/> in <see cref="LayoutType"/> enum.
        /// </value>
        /// <remarks>
        /// Set the <see cref="LayoutType"/> property to specify the layout type of the <see cref="SfTreeMap"/>.
        /// The layout calculates size and position of the <see cref="TreeMapItem"/>s based upon their value in the 
        /// source property.
        /// </remarks>
        public LayoutType LayoutType
        {
            get { return (LayoutType)GetValue(LayoutTypeProperty); }
            set { SetValue(LayoutTypeProperty, value); }
        }

        /// <summary>
        /// Gets or sets the appearance used to representing the <see cref="TreeMapItem"/> in the <see cref="SfTreeMap"/>.
        /// </summary>
        /// <value>
        /// The value of this property is <see cref="LeafItemBrushSettings"/> that determines how the <see cref="TreeMapItem"/> is displayed.
        /// </value>
        /// <remarks>
        /// The <see cref="LeafItemBrushSettings"/> customizes the result leaf items in <see cref="SfTreeMap"/>. It includes properties of several TreeMap item customization, such as <see cref="TreeMapBrushSettings.Background"/>, <see cref="TreeMapBrushSettings.GradientStops"/>.
        /// </remarks>
        public TreeMapBrushSettings LeafItemBrushSettings
        {
            get { return (TreeMapBrushSettings)GetValue(LeafItemBrushSettingsProperty); }
            set { SetValue(LeafItemBrushSettingsProperty, value); }
        }

        /// <summary>
        /// Gets or sets the item that represents a <see cref="TreeMapLeafItemSettings"/> in the <see cref="SfTreeMap"/>.
        /// </summary>
        /// <value>
        /// The value of this property is <see cref="TreeMapLeafItemSettings"/> instance that determines how the leaf items are displayed.
        /// </value>
        /// <remarks>
        /// The <see cref="TreeMapLeafItemSettings"/> customizes the <see cref="TreeMapLeafItemSettings"/>. 
        /// It includes properties of several leaf item customization, such as <see cref="TreeMapLeafItemSettings.StrokeWidth"/>, <see cref="TreeMapLeafItemSettings.Spacing"/>.
        /// </remarks>
        public TreeMapLeafItemSettings LeafItemSettings
        {
            get { return (TreeMapLeafItemSettings)GetValue(LeafItemSettingsProperty); }
            set { SetValue(LeafItemSettingsProperty, value); }
        }

        /// <summary>
        /// Gets or sets the legend's appearance settings.
        /// </summary>
        /// <value>
        /// The value of this property is <see cref="TreeMapLegendSettings"/> instance that determines how the <see cref="TreeMapLegendSettings"/> is displayed.
        /// </value>
        /// <remarks>
        /// The <see cref="TreeMapLegendSettings"/> customizes the legend view. 
        /// It includes properties of several legend item customization, such as <see cref="TreeMapLegendSettings.Placement"/>, <see cref="TreeMapLegendSettings.IconType"/>,.
        /// </remarks>
        public TreeMapLegendSettings LegendSettings
        {
            get { return (TreeMapLegendSettings)GetValue(LegendSettingsProperty); }
            set { SetValue(LegendSettingsProperty, value); }
        }

        /// <summary>
        /// Gets or sets the drill down header's appearance settings.
        /// </summary>
        /// <value>
        /// The value of this property is <see cref="TreeMapDrillDownHeaderSettings"/> instance that appearance settings for the drill-down header item and its content.
        /// </value>
        public TreeMapDrillDownHeaderSettings DrillDownHeaderSettings
        {
            get { return (TreeMapDrillDownHeaderSettings)GetValue(DrillDownHeaderSettingsProperty); }
            set { SetValue(DrillDownHeaderSettingsProperty, value); }
        }

        /// <summary>
        /// Gets or sets the collection of hierarchical levels configuration in SfTreeMap.
        /// </summary>
        /// <value>
        /// The value of this property is <see cref="TreeMapLevel"/> instance that determines how the <see cref="TreeMapLevel.GroupMapping"/> is displayed.
        /// </value>
        /// <remarks>
        /// The <see cref="TreeMapLevel"/> customizes the group item customization in <see cref="SfTreeMap"/>.
        /// It includes properties of several group item customization, such as <see cref="TreeMapLevel.Spacing"/>, <see cref="TreeMapLevel.HeaderHeight"/>.
        /// </remarks>
        public ObservableCollection<TreeMapLevel> Levels
        {
            get { return (ObservableCollection<TreeMapLevel>)GetValue(LevelsProperty); }
            set { SetValue(LevelsProperty, value); }
        }

        /// <summary>
        /// Gets or sets the collection of selected <see cref="TreeMapItemInfo"/> in the <see cref="SfTreeMap"/>.
        /// </summary>
        /// <value>
        /// The value of this property is <see cref="ObservableCollection{TreeMapItem}"/> instance that determines how the <see cref="ObservableCollection{TreeMapItem}"/> is Selected.
        /// Default value is <c>new ObservableCollection&lt;T&gt;()</c>.
        /// </value>
        /// <remarks>
        /// The <see cref="SelectedItems"/> is a readonly collection of information about the selected item in the <see cref="SfTreeMap"/>.
        /// Add or remove the object in the collection to select or deselect the corresponding <see cref="TreeMapItem"/> to 
        /// update the <see cref="TreeMapItemInfo.IsSelected"/> property of the <see cref="TreeMapItemInfo"/> instance accordingly.
        /// </remarks>
        public ObservableCollection<TreeMapItemInfo> SelectedItems
        {
            get => (ObservableCollection<TreeMapItemInfo>)GetValue(SelectedItemsProperty);
            set => SetValue(SelectedItemsProperty, value);
        }

        /// <summary>
        /// Gets or sets the selection mode of <see cref="SfTreeMap"/>.
        /// </summary>
        /// <value>
        /// The <see cref="SelectionMode"/> determines how many <see cref="TreeMapItem"/> can be selected.
        /// The default value is <see cref="Syncfusion.Maui.TreeMap.SelectionMode.Single"/> in <see cref="SelectionMode"/> enum.
        /// </value>
        /// <remarks>
        /// The <see cref="SelectionMode"/> enum represents how the items in the <see cref="SfTreeMap"/> react for the tap interaction.
        /// </remarks>
        public SelectionMode SelectionMode
        {
            get { return (SelectionMode)GetValue(SelectionModeProperty); }
            set { SetValue(SelectionModeProperty, value); }
        }

        /// <summary>
        /// Gets or sets a value that indicates whether the <see cref="SfTreeMap"/> displays tooltip view.
        /// </summary>
        /// <value>
        /// The value of this property is <see langword="true"/> if tooltip is visible in the <see cref="SfTreeMap"/>, otherwise <see langword="false"/>.
        /// The default value is <see langword="false"/>.
        /// </value>
        /// <remarks>
        /// The <see cref="ShowToolTip"/> property specify to show or hide the tooltip for leaf items and group headers when the user interacts with SfTreeMap.
        /// </remarks>
        public bool ShowToolTip
        {
            get { return (bool)GetValue(ShowToolTipProperty); }
            set { SetValue(ShowToolTipProperty, value); }
        }

        /// <summary>
        /// Gets or sets the configuration object to enable tooltip in the <see cref="SfTreeMap"/>.
        /// </summary>
        /// <value>
        /// The value of this property is <see cref="TreeMapToolTipSettings"/> instance that determines how the <see cref="TreeMapToolTip"/> is Displayed.
        /// </value>
        /// <remarks>
        /// The <see cref="TreeMapToolTipSettings"/> customizes the <see cref="TreeMapToolTip"/>. Such as <see cref="TreeMapToolTipSettings.Position"/>,.
        /// </remarks>
        public TreeMapToolTipSettings ToolTipSettings
        {
            get { return (TreeMapToolTipSettings)GetValue(ToolTipSettingsProperty); }
            set { SetValue(ToolTipSettingsProperty, value); }
        }

        /// <summary>
        /// Gets or sets the field name of dataSource to specify the primary value of gradient color for the <see cref="TreeMapItem"/>.
        /// </summary>
        /// <remarks>
        /// the name of the dataSource field should be mapped to the <see cref="TreeMapItem.PrimaryValue"/> property 
        /// to specify the primary value of gradient color for the <see cref="TreeMapItem"/>.
        /// </remarks>
        public string PrimaryValuePath
        {
            get { return (string)GetValue(PrimaryValuePathProperty); }
            set { SetValue(PrimaryValuePathProperty, value); }
        }

        /// <summary>
        /// Gets or sets the DataTemplate to use for the visual representation of an leaf items in the <see cref="SfTreeMap"/>.
        /// </summary>
        /// <remarks>
        /// The value of this property is <see cref="DataTemplate"/> that defines the visual representation of an <see cref="TreeMapItem"/>.
        /// Default value is <c>null</c>.
        /// </remarks>
        public DataTemplate LeafItemTemplate
        {
            get { return (DataTemplate)GetValue(LeafItemTemplateProperty); }
            set { SetValue(LeafItemTemplateProperty, value); }
        }

        /// <summary>
        /// Gets or sets the DataTemplate to use for the visual tooltip representation of an leaf items in the <see cref="SfTreeMap"/>.
        /// </summary>
        /// <remarks>
        /// The value of this property is <see cref="DataTemplate"/> that defines the visual tooltip representation of an <see cref="TreeMapToolTip"/>.
        /// Default value is <c>null</c>.
        /// </remarks>
        public DataTemplate ToolTipTemplate
        {
            get { return (DataTemplate)GetValue(ToolTipTemplateProperty); }
            set { SetValue(ToolTipTemplateProperty, value); }
        }

        /// <summary>
        /// Gets or sets a value that indicates whether the user can able to navigate the child items by tap a leaf item.
        /// </summary>
        /// <value>
        /// The value of this property is <see langword="true"/> if drill navigation is enabled in the <see cref="SfTreeMap"/> otherwise <see langword="false"/>.
        /// The default value is <see langword="false"/>.
        /// </value>
        /// <remarks>
        /// When the <see cref="EnableDrillDown"/> property is true, if tap on leaf item then tree map will navigate to child items.
        /// </remarks>
        public bool EnableDrillDown
        {
            get { return (bool)GetValue(EnableDrillDownProperty); }
            set { SetValue(EnableDrillDownProperty, value); }
        }

        /// <summary>
        /// Gets or sets the appearance used to color at the population of each <see cref="TreeMapItem"/> (Group item) in the <see cref="SfTreeMap"/>.
        /// </summary>
        /// <value>
        /// The value of this property is <see cref="GroupItemBrushSettings"/> that determines how the <see cref="TreeMapItem"/> is displayed.
        /// By default this property is set and used by <see cref="SfTreeMap"/>.
        /// </value>
        /// <remarks>
        /// The <see cref="GroupItemBrushSettings"/> property defines how groups of items are visually represented in the <see cref="SfTreeMap"/>.
        /// </remarks>
        public TreeMapPaletteBrushSettings GroupItemBrushSettings
        {
            get { return (TreeMapPaletteBrushSettings)GetValue(GroupItemBrushSettingsProperty); }
            set { SetValue(GroupItemBrushSettingsProperty, value); }
        }

        internal Brush GroupItemBrush
        {
            get => (Brush)GetValue(GroupItemBrushProperty);
        }
        internal Brush HoveredItemStroke => (Brush)GetValue(HoveredItemStrokeProperty);

        internal Brush SelectedItemHoverStroke => (Brush)GetValue(SelectedItemHoverStrokeProperty);

        internal Brush KeyboardFocusedStroke => (Brush)GetValue(KeyboardFocusedStrokeProperty);

        #endregion

        #region BindableProperties - OnChanged

        /// <summary>
        /// Called when Data source property is changed.
        /// </summary>
        /// <param name="bindable"></param>
        /// <param name="oldValue"></param>
        /// <param name="newValue"></param>
        private static void OnDataSourceChanged(BindableObject bindable, object oldValue, object newValue)
        {
            SfTreeMap treeMap = (SfTreeMap)bindable;
            if (treeMap == null)
                return;

            if (oldValue is INotifyCollectionChanged existingList)
            {
                treeMap.UnWireDataSourceCollectionChanged(existingList);
            }

            if (newValue is INotifyCollectionChanged newList)
            {
                treeMap.WireDataSourceCollectionChanged(newList);
            }

            // Before the control is loaded only the handlers are rewired; items are built later by
            // the first measure.
            if (newValue == null || !treeMap.IsLoaded)
                return;

            // With no layout yet, the full view tree is built now; otherwise the existing views
            // are refreshed in place.
            if (treeMap.treeMapLayout == null)
            {
                treeMap.ClearTreeMapItems();
                treeMap.InitializeTreeMapItems();
                treeMap.InitializeTreeMap();
                treeMap.treeMapLayout?.UpdateLayout();
                treeMap.UpdateTreeMapLayout();
            }
            else
            {
                treeMap.UpdateTreeMapViewOnCollectionChange();
                treeMap.treeMapLayout?.UpdateSelectedItems();
            }
        }

        /// <summary>
        /// Called when layout type property is changed.
        /// </summary>
        /// <param name="bindable"></param>
        /// <param name="oldValue"></param>
        /// <param name="newValue"></param>
        private static void OnLayoutTypeChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var treeMap = bindable as SfTreeMap;
            if (treeMap == null || !treeMap.IsLoaded)
                return;

            treeMap.UpdateTreeMapLayout();
        }

        /// <summary>
        /// Called when levels property is changed.
        /// </summary>
        /// <param name="bindable"></param>
        /// <param name="oldValue"></param>
        /// <param name="newValue"></param>
        private static void OnLevelsChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var treeMap = bindable as SfTreeMap;
            // Parent links are updated before the null check so detached levels lose their parent
            // even if the cast fails.
            TreeMapViewHelper.SetParent(oldValue, newValue, treeMap);

            if (treeMap == null)
                return;

            if (oldValue is INotifyCollectionChanged existingList)
            {
                treeMap.UnWireLevelsCollectionChanged(existingList);
            }

            if (newValue is INotifyCollectionChanged newList)
            {
                treeMap.WireLevelsCollectionChanged(newList);
            }

            if (newValue != null && treeMap.IsLoaded)
            {
                treeMap.InvalidateLayout();
                treeMap.UpdateTreeMapLayout();
                treeMap.treeMapLayout?.UpdateSelectedItems();
            }
        }

        /// <summary>
        /// Called when leaf item brush settings property is changed.
        /// </summary>
        /// <param name="bindable"></param>
        /// <param name="oldValue"></param>
        /// <param name="newValue"></param>
        private static void OnLeafItemBrushSettingsChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var treeMap = bindable as SfTreeMap;

            if (treeMap == null || treeMap.treeMapLayout == null || !treeMap.IsLoaded)
                return;

            // The old settings object is detached so changes to it no longer reach this control.
            if (oldValue is TreeMapBrushSettings leafBrushSettings)
            {
                leafBrushSettings.BindingContext = null;
                leafBrushSettings.PropertyChanged -= treeMap.OnLeafItemBrushSettingsPropertyChanged;
            }

            if (newValue is TreeMapBrushSettings newLeafBrushSettings)
            {
                newLeafBrushSettings.SetInheritedBindingContext(treeMap.BindingContext);
                newLeafBrushSettings.PropertyChanged += treeMap.OnLeafItemBrushSettingsPropertyChanged;
            }

            treeMap.treeMapLayout?.UpdateTreeMapLeafItemsView();

            treeMap.legendLayout?.UpdateLegendItemsView();
        }

        /// <summary>
        /// Called when the enable drill down property is changed.
        /// </summary>
        /// <param name="bindable"></param>
        /// <param name="oldValue"></param>
        /// <param name="newValue"></param>
        private static void OnEnableDrillDownChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var treeMap = bindable as SfTreeMap;
            if (treeMap == null || treeMap.treeMapLayout == null || !treeMap.IsLoaded)
                return;
            // The header must be added or removed before the map layout is rebuilt, because the
            // available height depends on whether it is shown.
            treeMap.UpdateDrillDownHeaderLayout();
            treeMap.treeMapLayout?.Dispose();
            treeMap.treeMapLayout?.UpdateLayout();
            treeMap.UpdateTreeMapLayout();
        }

        /// <summary>
        /// Called when leaf item settings property is changed.
        /// </summary>
        /// <param name="bindable"></param>
        /// <param name="oldValue"></param>
        /// <param name="newValue"></param>
        private static void OnLeafItemSettingsChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var treeMap = bindable as SfTreeMap;

            TreeMapViewHelper.SetParent(oldValue, newValue, treeMap);
            if (treeMap == null || treeMap.treeMapLayout == null || !treeMap.IsLoaded)
                return;

            if (oldValue is TreeMapLeafItemSettings leafItemSettings)
            {
                leafItemSettings.BindingContext = null;
                leafItemSettings.PropertyChanged -= treeMap.OnLeafItemSettingsPropertyChanged;
            }

            if (newValue is TreeMapLeafItemSettings newLeafItemSettings)
            {
                newLeafItemSettings.SetInheritedBindingContext(treeMap.BindingContext);
                newLeafItemSettings.PropertyChanged += treeMap.OnLeafItemSettingsPropertyChanged;
            }

            treeMap.InvalidateLayout();
            treeMap.UpdateTreeMapLayout();
        }

        /// <summary>
        /// Called when legend settings property is changed.
        /// </summary>
        /// <param name="bindable"></param>
        /// <param name="oldValue"></param>
        /// <param name="newValue"></param>
        private static void OnLegendSettingsChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var treeMap = bindable as SfTreeMap;
            TreeMapViewHelper.SetParent(oldValue, newValue, treeMap);
            if (treeMap == null)
                return;

            if (oldValue is TreeMapLegendSettings legendSettings)
            {
                legendSettings.BindingContext = null;
                legendSettings.PropertyChanged -= treeMap.OnLegendSettingsPropertyChanged;
                if (legendSettings.TextStyle != null)
                {
                    legendSettings.TextStyle.PropertyChanged -= treeMap.OnLegendTextStylePropertyChanged;
                }
            }

            if (newValue is TreeMapLegendSettings newLegendSettings)
            {
                newLegendSettings.SetInheritedBindingContext(treeMap.BindingContext);
                newLegendSettings.PropertyChanged += treeMap.OnLegendSettingsPropertyChanged;
                if (newLegendSettings.TextStyle != null)
                {
                    newLegendSettings.TextStyle.PropertyChanged += treeMap.OnLegendTextStylePropertyChanged;
                }
            }
            if (newValue != null && treeMap.IsLoaded)
            {
                treeMap.UpdateTreeMapItemViews();
                treeMap.legendLayout?.UpdateLegendItemsView();
                treeMap.UpdateTreeMapLayout();
                treeMap.InvalidateLayout();
            }
        }

        /// <summary>
        /// Called when drill down header property is changed.
        /// </summary>
        /// <param name="bindable"></param>
        /// <param name="oldValue"></param>
        /// <param name="newValue"></param>
        private static void OnDrillDownHeaderChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var treeMap = bindable as SfTreeMap;

            TreeMapViewHelper.SetParent(oldValue, newValue, treeMap);

            if (treeMap == null)
                return;

            if (oldValue is TreeMapDrillDownHeaderSettings headerSettings)
            {
                headerSettings.BindingContext = null;
                headerSettings.PropertyChanged -= treeMap.OnDrillDownHeaderSettingsPropertyChanged;
                if (headerSettings.TextStyle != null)
                {
                    headerSettings.TextStyle.PropertyChanged -= treeMap.OnHeaderTextStylePropertyChanged;
                }
            }

            if (newValue is TreeMapDrillDownHeaderSettings newHeaderSettings)
            {
                newHeaderSettings.SetInheritedBindingContext(treeMap.BindingContext);
                newHeaderSettings.PropertyChanged += treeMap.OnDrillDownHeaderSettingsPropertyChanged;
                if (newHeaderSettings.TextStyle != null)
                {
                    newHeaderSettings.TextStyle.PropertyChanged += treeMap.OnHeaderTextStylePropertyChanged;
                }
            }

            if (newValue != null && treeMap.IsLoaded)
            {
                treeMap.InvalidateLayout();
            }
        }

        /// <summary>
        /// Called when tooltip settings property is changed.
        /// </summary>
        /// <param name="bindable"></param>
        /// <param name="oldValue"></param>
        /// <param name="newValue"></param>
        private static void OnToolTipSettingsChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var treeMap = bindable as SfTreeMap;
            TreeMapViewHelper.SetParent(oldValue, newValue, treeMap);
            if (treeMap == null)
                return;

            if (oldValue is TreeMapToolTipSettings toolTipSettings)
            {
                toolTipSettings.BindingContext = null;
                toolTipSettings.PropertyChanged -= treeMap.OnToolTipSettingsPropertyChanged;
                if (toolTipSettings.TextStyle != null)
                {
                    toolTipSettings.TextStyle.PropertyChanged -= treeMap.OnToolTipTextStylePropertyChanged;
                }
            }

            if (newValue is TreeMapToolTipSettings newToolTipSettings)
            {
                newToolTipSettings.SetInheritedBindingContext(treeMap.BindingContext);
                newToolTipSettings.PropertyChanged += treeMap.OnToolTipSettingsPropertyChanged;
                if (newToolTipSettings.TextStyle != null)
                {
                    newToolTipSettings.TextStyle.PropertyChanged += treeMap.OnToolTipTextStylePropertyChanged;
                }
            }
            if (newValue != null && treeMap.IsLoaded)
            {
                treeMap.treeMapLayout?.UpdateToolTipLayout();
            }
        }

        /// <summary>
        /// Called when SelectionMode is changed.
        /// </summary>
        /// <param name="bindable"></param>
        /// <param name="oldValue"></param>
        /// <param name="newValue"></param>
        private static void OnSelectionModeChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var treeMap = bindable as SfTreeMap;

            // Only switching to None clears the selection; switching between Single and Multiple
            // keeps existing entries.
            if (treeMap == null || treeMap.SelectionMode != SelectionMode.None)
                return;

            treeMap.SelectedItems.Clear();
        }

        /// <summary>
        /// Called when ShowToolTip changed.
        /// </summary>
        /// <param name="bindable"></param>
        /// <param name="oldValue"></param>
        /// <param name="newValue"></param>
        private static void OnShowToolTipChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var treeMap = bindable as SfTreeMap;

            if (treeMap == null || treeMap.treeMapLayout == null || !treeMap.IsLoaded)
                return;

            treeMap.treeMapLayout.UpdateToolTipView();
            treeMap.treeMapLayout.InvalidateLayout();
        }

        /// <summary>
        /// Called when selected items property is changed.
        /// </summary>
        /// <param name="bindable"></param>
        /// <param name="oldValue"></param>
        /// <param name="newValue"></param>
        private static void OnSelectedItemsChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var treeMap = bindable as SfTreeMap;

            // Handlers are rewired only once loaded; before that, WireEvents attaches them to the
            // current collection during initialization.
            if (treeMap == null || treeMap.treeMapLayout == null || !treeMap.IsLoaded)
                return;

            if (oldValue is INotifyCollectionChanged existingList)
            {
                treeMap.UnWireSelectedItemsCollectionChanged(existingList);
            }

            if (newValue is INotifyCollectionChanged newList)
            {
                treeMap.WireSelectedItemsCollectionChanged(newList);
            }

            treeMap.treeMapLayout?.UpdateSelectedItems();
        }

        /// <summary>
        /// Called when <see cref="SelectedItemStrokeWidth"/> is changed.
        /// </summary>
        /// <param name="bindable"></param>
        /// <param name="oldValue"></param>
        /// <param name="newValue"></param>
        private static void OnSelectedItemStrokeWidthChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var treeMap = bindable as SfTreeMap;

            if (treeMap == null || treeMap.treeMapLayout == null || !treeMap.IsLoaded)
                return;

            treeMap.treeMapLayout.UpdateSelectedTreeMapItemStyle();
        }
        private static void OnSelectedItemStrokeChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var treeMap = bindable as SfTreeMap;

            if (treeMap == null || treeMap.treeMapLayout == null || !treeMap.IsLoaded)
                return;

            treeMap.treeMapLayout.UpdateSelectedTreeMapItemStyle();
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="SfTreeMap"/> class.
        /// </summary>
        public SfTreeMap()
        {
            LicenseHelper.ValidateLicense(this, false);
            InitializeThemeResources();
            SetParentSettings();
            MinimumWidthRequest = 300;
            MinimumHeightRequest = 300;
            IgnoreSafeArea = true;
        }

        #endregion

        #region Interface Implementation

        List<TreeMapItem> ITreeMapInfo.Items => items;

        ObservableCollection<TreeMapItemInfo> ITreeMapInfo.SelectedItems => SelectedItems;

        ObservableCollection<TreeMapLevel> ITreeMapHeaderInfo.GroupLevels => Levels;

        Brush ITreeMapInfo.GroupItemBrush => GroupItemBrush;

        Brush ITreeMapInfo.HoveredItemStroke => HoveredItemStroke;

        Brush ITreeMapInfo.SelectedItemHoverStroke => SelectedItemHoverStroke;

        Brush ITreeMapInfo.KeyboardFocusedStroke => KeyboardFocusedStroke;

        /// <summary>
        /// RTL follows the effective flow direction, so it can be inherited from a parent element.
        /// </summary>
        bool ITreeMapInfo.IsRTL => TreeMapViewHelper.GetEffectiveFlowDirection(this) == FlowDirection.RightToLeft;

        void ITreeMapItemInfo.TriggerSelectionChangedEvent(TreeMapSelectionChangedEventArgs e)
        {
            if (SelectionChanged != null)
            {
                SelectionChanged(this, e);
            }
        }

        void ITreeMapItemInfo.UpdateSelectedItem(TreeMapItem item)
        {
            //Update the clicked and selected imte in collection. 
            TreeMapItemInfo? tappedTreeMapItem;
            var clickedItem = item;
            var selectionMode = SelectionMode;
            if (clickedItem == null)
                return;

            // A tap on an item with children navigates instead of selecting, so drill-down taps
            // never change SelectedItems.
            if (this.EnableDrillDown && clickedItem.ChildItems != null && clickedItem.ChildItems.Count > 0)
            {
                drillDownItem = clickedItem;
                treeMapLayout?.UpdateDrillDownView(clickedItem);
                headerLayout?.UpdateDrillDownHeader(clickedItem, clickedItem.GroupLevelIndex);
                UpdateTreeMapLayout();
            }
            else
            {
                tappedTreeMapItem = TreeMapItemHelper.GetTreeMapItemInfo(clickedItem);

                if (tappedTreeMapItem == null)
                    return;

                if (selectionMode == TreeMap.SelectionMode.Single)
                {
                    this.SelectedItems.Clear();
                    this.SelectedItems.Add(tappedTreeMapItem);
                }
                else if (selectionMode == TreeMap.SelectionMode.Multiple)
                {
                    // An existing entry matches either by the same data item at the same group
                    // level, or by having the tapped item's raw data as its item.
                    var selectedItemInfo = this.SelectedItems.FirstOrDefault(info => (object.Equals(info.Item, tappedTreeMapItem.Item) && info.GroupLevel.Equals(
                        tappedTreeMapItem.GroupLevel)) || info.Item == clickedItem.Data);

                    if (selectedItemInfo == null)
                    {
                        // New selections are added at the front, so SelectedItems runs from newest
                        // to oldest.
                        this.SelectedItems.Insert(0, tappedTreeMapItem);
                    }
                    else
                    {
                        this.SelectedItems.Remove(selectedItemInfo);
                    }
                }
                else
                {
                    // Any mode other than Single or Multiple clears the selection on tap.
                    this.SelectedItems.Clear();
                }
            }
        }

        void ITreeMapItemInfo.UpdateTreeMapLayout()
        {
            this.UpdateTreeMapLayout();
        }

        void ITreeMapItemInfo.UpdateLevelsPropertyChange(string propertyName)
        {
            this.UpdateLevelsPropertyChange(propertyName);
        }

        void ITreeMapItemInfo.ShowTooltip(Point point, TreeMapItem item, bool anchored)
        {
            if (ShowToolTip)
            {
                treeMapLayout?.ShowTooltip(point, item, anchored);
            }
        }
        void ITreeMapItemInfo.HideTooltip()
        {
            treeMapLayout?.HideTooltip();
        }

        void ITreeMapItemInfo.UpdateParentElement(TreeMapLevel level)
        {
            level.Parent = this;
        }

        ResourceDictionary IParentThemeElement.GetThemeDictionary()
        {
            return new SfTreeMapStyles();
        }

        /// <summary>
        /// This method is called when the theme changes
        /// </summary>
        /// <param name="oldTheme">The old theme</param>
        /// <param name="newTheme">The new theme</param>
        void IThemeElement.OnControlThemeChanged(string oldTheme, string newTheme)
        {

        }

        /// <summary>
        /// This method is called when the theme changes
        /// </summary>
        /// <param name="oldTheme">The old theme</param>
        /// <param name="newTheme">The new theme</param>
        void IThemeElement.OnCommonThemeChanged(string oldTheme, string newTheme)
        {

        }

        #endregion

        #region Internal Methods
        internal void NavigateToParent(TreeMapItem data, int parentIndex)
        {
            treeMapLayout?.UpdateParentNode(data, parentIndex);
            // Index 0 is the root, so returning there clears drillDownItem and the next layout
            // pass uses the full item list again.
            drillDownItem = parentIndex == 0 ? null : data.ParentItem;
        }

        internal void UpdateTreeMapLayout()
        {
            // Nothing is laid out until items exist; items stay null when DataSource is null or
            // empty, so every caller returns quietly in that state.
            if (items == null || items.Count == 0)
                return;

            double spacing = 0;
            double strokeWidth = 0;
            double topHeaderHeight = 0;
            // halfPadding is integer division of 4 and equals 2.
            int borderPadding = 4;
            int halfPadding = borderPadding / 2;
            // With drill-down on, only one level is shown at a time and it is drawn as leaf items,
            // so leaf settings apply even when Levels has entries.
            if (Levels.Count == 0 || EnableDrillDown)
            {
                spacing = LeafItemSettings.Spacing;
                strokeWidth = LeafItemSettings.StrokeWidth;
            }

            // Without drill-down the top-level rectangles are the first level's groups, so that
            // level's spacing and stroke width decide their placement.
            if (Levels.Count > 0 && !EnableDrillDown)
            {
                var rootLevel = Levels[0];
                spacing = rootLevel.Spacing;
                strokeWidth = rootLevel.StrokeWidth;
            }

            var effectiveLayoutSize = GetTreeMapLayoutSize(viewSize.Width, viewSize.Height);
            // A 4-unit border is split evenly, 2 on each side: a 400 x 300 layout area yields a
            // viewport at (2, 2) sized 396 x 296.
            var viewPortBounds = new Rect(halfPadding, halfPadding, effectiveLayoutSize.Width - borderPadding, effectiveLayoutSize.Height - borderPadding);
            viewPortBounds = (Rect)TreeMapItemHelper.GetDrawRect(viewPortBounds, (float)strokeWidth);

            // While drilled down only the tapped item's children fill the viewport; ChildItems is
            // non-null here because drillDownItem is only set for items with children.
            if (EnableDrillDown && drillDownItem != null)
                treeMapEngine?.CalculateLayoutSize(drillDownItem.ChildItems!, viewPortBounds, spacing, topHeaderHeight);
            else
                treeMapEngine?.CalculateLayoutSize(items, viewPortBounds, spacing, topHeaderHeight);


            if (Levels.Count == 0 || EnableDrillDown)
            {
                treeMapLayout?.InvalidateLayout();
            }
            else
            {
                // Nested groups need their children sized inside each parent's bounds, which are
                // known only after the top level has been calculated above.
                var itemsCollection = new List<TreeMapItem>(items);
                UpdateSizeForChildItems(itemsCollection);
                treeMapLayout?.InvalidateLayout();
            }
        }

        #endregion

        #region Protected Methods

        /// <summary>
        /// Measure the child content.
        /// </summary>
        /// <param name="widthConstraint"></param>
        /// <param name="heightConstraint"></param>
        /// <returns></returns>
        protected override Size MeasureContent(double widthConstraint, double heightConstraint)
        {
            // An unbounded constraint, as inside a scroll view, falls back to the minimum request,
            // which the constructor sets to 300.
            double width = double.IsFinite(widthConstraint) ? widthConstraint : MinimumWidthRequest;
            double height = double.IsFinite(heightConstraint) ? heightConstraint : MinimumHeightRequest;

            // Child views are built lazily on the first measure, once DataSource and settings have
            // been applied.
            if (this.Children.Count == 0)
            {
                this.InitializeTreeMapItems();
                this.InitializeTreeMap();
            }

            MeasureChildViews(width, height);
            UpdateTreeMapLayoutFlowDirection();
            return new Size(width, height);
        }

        /// <summary>
        /// Arrange the child content.
        /// </summary>
        /// <param name="arrangeContentBounds"></param>
        /// <returns></returns>
        protected override Size ArrangeContent(Rect arrangeContentBounds)
        {
            // We arrange the child views based on its desired size measured above.
            ArrangeChildViews(arrangeContentBounds);
            return base.ArrangeContent(arrangeContentBounds);
        }

        /// <summary>
        /// Called when size allocated.
        /// </summary>
        /// <param name="width"></param>
        /// <param name="height"></param>
        protected override void OnSizeAllocated(double width, double height)
        {
            // The stored size is what UpdateTreeMapLayout reads, so it must be set before that
            // call.
            var viewSize = new Size(width, height);

            if (this.viewSize != viewSize)
            {
                this.viewSize = viewSize;
            }

            UpdateTreeMapLayout();

            base.OnSizeAllocated(width, height);
        }

        #endregion

        #region Overrides

        /// <inheritdoc/>
        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();

            // The settings objects are not visual children, so the binding context is pushed to
            // them by hand.
            LeafItemBrushSettings.BindingContext = BindingContext;
            LeafItemSettings.BindingContext = BindingContext;
            LeafItemSettings.TextStyle.BindingContext = BindingContext;
            LegendSettings.BindingContext = BindingContext;
            LegendSettings.TextStyle.BindingContext = BindingContext;
            ToolTipSettings.BindingContext = BindingContext;
            ToolTipSettings.TextStyle.BindingContext = BindingContext;
            foreach (var level in Levels)
            {
                level.BindingContext = this.BindingContext;
                level.TextStyle.BindingContext = this.BindingContext;
            }
        }

        #endregion

        #region Private Methods

        private void InitializeTreeMap()
        {
            if (items == null || items.Count == 0) return;

            layout = new TreeMapVerticalStackLayout(this);
            Children.Add(layout);

            // The order of Add calls sets the vertical stacking: a top or Auto legend goes above
            // the header and map, other placements go below the map.
            bool showLegend = LegendSettings.ShowLegend;
            bool isDrillDown = EnableDrillDown;

            if (!showLegend)
            {
                if (isDrillDown)
                {
                    InitializeDrillDownHeaderLayout();
                }

                InitializeTreeMapLayout();
            }
            else
            {
                if (LegendSettings.Placement == LegendPlacement.Auto || LegendSettings.Placement == LegendPlacement.Top)
                {
                    InitializeTreeMapLegendView();
                    if (isDrillDown)
                    {
                        InitializeDrillDownHeaderLayout();
                    }

                    InitializeTreeMapLayout();
                }
                else
                {
                    if (isDrillDown)
                    {
                        InitializeDrillDownHeaderLayout();
                    }

                    InitializeTreeMapLayout();
                    InitializeTreeMapLegendView();
                }
            }

            // Selection is applied and handlers are wired only after the child layouts exist,
            // because both use treeMapLayout.
            PerformTreeMapItemSelection();
        }

        private void InitializeTreeMapItems()
        {
            // Any enumerable source is read, as the engine enumerates it; an empty one yields no
            // items here.
            IEnumerable? collection = DataSource as IEnumerable;
            if (collection == null || !collection.Cast<object>().Any())
                return;

            // The engine is created once and reused across data source changes.
            treeMapEngine ??= new TreeMapEngine(this);
            items = treeMapEngine.GenerateTreeMapItems();
        }

        private void InitializeTreeMapLegendView()
        {
            if (layout == null || LegendSettings == null)
                return;

            legendLayout = new LegendLayout(this);
            layout.Add(legendLayout);
        }

        private void UpdateDrillDownHeaderLayout()
        {
            if (EnableDrillDown)
            {
                InitializeDrillDownHeaderLayout();
            }
            else
            {
                RemoveDrilDownHeaderLayot();
                drillDownItem = null;
            }
        }

        private void InitializeDrillDownHeaderLayout()
        {
            if (layout == null || DrillDownHeaderSettings == null)
                return;

            headerLayout = new DrillDownHeaderLayout(this);
            layout.Add(headerLayout);
        }

        private void RemoveDrilDownHeaderLayot()
        {
            if (layout == null || headerLayout == null)
                return;

            layout.Remove(headerLayout);
            // The platform handler is disconnected only when a native view exists for it.
            if (headerLayout.Handler != null && headerLayout.Handler.PlatformView != null)
            {
                headerLayout.Handler.DisconnectHandler();
            }
        }

        private void InitializeTreeMapLayout()
        {
            if (layout == null)
                return;

            treeMapLayout = new TreeMapLayout(this);
            layout.Add(treeMapLayout);
        }

        private void UpdateTreeMapItemViews()
        {
            if (items == null || items.Count == 0) return;

            // Only one of these branches runs per call, so when a legend is created here the
            // drill-down header is not added in the same call.
            if (LegendSettings.ShowLegend && legendLayout == null)
            {
                this.InitializeTreeMapLegendView();
            }
            else if (!LegendSettings.ShowLegend && legendLayout != null)
            {
                RemoveLegendLayoutHandler();
            }
            else if (EnableDrillDown && headerLayout == null)
            {
                InitializeDrillDownHeaderLayout();
            }
        }

        private void UpdateTreeMapLayoutFlowDirection()
        {
            if (treeMapLayout == null) return;

            // The layout is rebuilt only when its RTL state differs from the control's, which
            // keeps repeated measures from redrawing.
            if (treeMapLayout.IsRTL != (this as ITreeMapInfo).IsRTL)
            {
                treeMapLayout.InvalidateLayout();
                treeMapLayout.UpdateRTL();
            }
        }

        private void PerformTreeMapItemSelection()
        {
            treeMapLayout?.UpdateSelectedItems();
            WireEvents();
        }

        private void MeasureChildViews(double viewWidth, double viewHeight)
        {
            if (layout == null)
                return;

            foreach (var child in Children)
            {
                child.Measure(viewWidth, viewHeight);
            }
        }

        private void ArrangeChildViews(Rect bounds)
        {
            if (layout == null)
                return;

            foreach (var child in Children)
            {
                child.Arrange(bounds);
            }
        }

        private void UpdateSizeForChildItems(List<TreeMapItem> collection)
        {
            if (collection == null || collection.Count == 0)
                return;

            var existingItemsCollection = new List<TreeMapItem>();
            var levelsCollection = this.Levels;
            var levelCount = levelsCollection.Count;
            foreach (var data in collection)
            {
                if (data.ChildItems == null || data.ChildItems.Count == 0)
                    continue;

                double spacing = 0;
                double stokeWidth = 0;
                double topHeaderHeight = 0;
                float borderPadding = 4;
                // The combined padding on each axis is 8, twice the 4-unit border.
                float totalPadding = 2 * borderPadding;
                var levelIndex = data.ChildItems[0].GroupLevelIndex;
                if (levelIndex >= 0)
                {
                    // levelIndex indexes Levels directly and levelIndex - 1 must also be valid, so
                    // a child level index of 0 here would read Levels[-1]; the header height used
                    // is the parent level's, because the header belongs to the group that owns
                    // these children.
                    var currentLevel = levelsCollection[levelIndex];
                    spacing = currentLevel.Spacing;
                    stokeWidth = currentLevel.StrokeWidth;
                    topHeaderHeight = levelsCollection[levelIndex - 1].HeaderHeight;
                }

                // An index of -1 marks the children as leaf items, so they take the leaf settings
                // for spacing and stroke while the header height comes from the last level, which
                // is the group directly above the leaves.
                if (levelIndex == -1)
                {
                    var lastLevel = levelsCollection[levelCount - 1];
                    spacing = LeafItemSettings.Spacing;
                    topHeaderHeight = lastLevel.HeaderHeight;
                    stokeWidth = LeafItemSettings.StrokeWidth;
                }

                // Each group's children are laid out inside the group's own bounds shrunk by 4 on
                // every side, e.g. a 100 x 80 group gives a 92 x 72 area starting 4 in from its
                // corner.
                var viewPortBounds = new Rect(data.ViewPortBounds.Left + borderPadding, data.ViewPortBounds.Top + borderPadding, data.ViewPortBounds.Width - totalPadding, data.ViewPortBounds.Height - totalPadding);
                viewPortBounds = (Rect)TreeMapItemHelper.GetDrawRect(viewPortBounds, (float)stokeWidth);
                treeMapEngine?.CalculateLayoutSize(data.ChildItems!, viewPortBounds, spacing, topHeaderHeight);
                existingItemsCollection.AddRange(data.ChildItems);
            }

            // Recurses one level deeper using all children gathered in this pass; it stops when a
            // pass collects no children, because the empty-collection check returns.
            UpdateSizeForChildItems(existingItemsCollection);
        }

        private Size GetTreeMapLayoutSize(double width, double height)
        {
            var legend = LegendSettings;
            var headerSettings = DrillDownHeaderSettings;
            var legendSize = TreeMapViewHelper.GetDefaultLegendSize(legend, width, height);
            var headerHeight = headerSettings.Height;
            var isLegendVisible = legend.ShowLegend;
            var isVerticallyPositioned = TreeMapViewHelper.IsVerticalLegendPostion(legend.Placement);
            var showDrilldownHeader = EnableDrillDown;
            // A legend at the left or right takes width and one at the top or bottom takes height;
            // the drill-down header always takes height.
            var selectedWidth = isLegendVisible && !isVerticallyPositioned ? width - legendSize.Width : width;
            var selectedHeight = isLegendVisible && isVerticallyPositioned ? height - legendSize.Height : height;
            if (showDrilldownHeader)
            {
                selectedHeight -= headerHeight;
            }

            return new Size(selectedWidth, selectedHeight);
        }

        private void UpdateTreeMapViewOnCollectionChange()
        {
            this.ClearTreeMapItems();
            treeMapLayout?.ClearTreeMapItemViews();
            this.InitializeTreeMapItems();
            treeMapLayout?.UpdateLayout();
            this.UpdateTreeMapLayout();
        }

        private void UpdateLevelsPropertyChange(string? propertyName)
        {
            if (propertyName == null)
                return;

            // Stroke and text changes only require a redraw, while spacing and header height
            // change item sizes and need a new layout.
            if (propertyName == "Stroke" || propertyName == "StrokeWidth" || propertyName == "TextStyle")
            {
                treeMapLayout?.InvalidateTreeMapItemsDraw();
            }
            else if (propertyName == "Spacing" || propertyName == "HeaderHeight")
            {
                UpdateTreeMapLayout();
            }
            else if (propertyName == "Background")
            {
                treeMapLayout?.UpdateTreeMapHeaderItemsView();
            }
        }
        private void InitializeThemeResources()
        {
            this.InitializeThemeResources("SfTreeMapTheme");
            // These strokes and the group brush follow the theme dynamically, so they update when
            // the theme resource changes.
            this.SetDynamicResource(GroupItemBrushProperty, "SfTreeMapGroupItemNormalBackground");
            this.SetDynamicResource(HoveredItemStrokeProperty, "SfTreeMapItemHoverStroke");
            this.SetDynamicResource(SelectedItemHoverStrokeProperty, "SfTreeMapSelectedItemHoverStroke");
            this.SetDynamicResource(KeyboardFocusedStrokeProperty, "SfTreeMapItemKeyboardFocusedStroke");
        }
        private void SetParentSettings()
        {
            // The settings must have this control as parent so that inherited resources and
            // bindings resolve through it.
            ToolTipSettings.Parent = this;
            LegendSettings.Parent = this;
            DrillDownHeaderSettings.Parent = this;
        }

        private void WireEvents()
        {
            if (this.Levels != null)
            {
                this.Levels.CollectionChanged += OnlevelsCollectionChanged;
            }

            if (this.SelectedItems != null)
            {
                this.SelectedItems.CollectionChanged += OnSelectedItemsCollectionChanged;
            }

            if (LeafItemSettings != null)
            {
                this.LeafItemSettings.PropertyChanged += OnLeafItemSettingsPropertyChanged;
            }

            if (LeafItemBrushSettings != null)
            {
                this.LeafItemBrushSettings.PropertyChanged += OnLeafItemBrushSettingsPropertyChanged;
            }

            if (DrillDownHeaderSettings != null)
            {
                this.DrillDownHeaderSettings.PropertyChanged += OnDrillDownHeaderSettingsPropertyChanged;
            }
        }

        private void UpdateTreeMapTextStyle()
        {
            if (this.headerLayout == null)
                return;
            foreach (var item in this.headerLayout.Children)
            {
                if (item is HorizontalStackLayout hSLayout)
                {
                    foreach (var field in hSLayout)
                    {
                        if (field is CustomLabel label)
                        {
                            label.TextColor = DrillDownHeaderSettings.TextStyle.TextColor;
                            label.FontSize = DrillDownHeaderSettings.TextStyle.FontSize;
                            label.FontFamily = DrillDownHeaderSettings.TextStyle.FontFamily;
                        }
                        else if (field is Path path)
                        {
                            path.Stroke = DrillDownHeaderSettings.TextStyle.TextColor;
                        }
                    }
                }
            }
        }

        private void UnWireSelectedItemsCollectionChanged(INotifyCollectionChanged existingList)
        {
            existingList.CollectionChanged -= OnSelectedItemsCollectionChanged;
        }

        private void WireSelectedItemsCollectionChanged(INotifyCollectionChanged newList)
        {
            newList.CollectionChanged += OnSelectedItemsCollectionChanged;
        }

        private void UnWireDataSourceCollectionChanged(INotifyCollectionChanged existingList)
        {
            existingList.CollectionChanged -= OnDataSourceCollectionChanged;
        }

        private void WireDataSourceCollectionChanged(INotifyCollectionChanged newList)
        {
            newList.CollectionChanged += OnDataSourceCollectionChanged;
        }

        private void UnWireLevelsCollectionChanged(INotifyCollectionChanged existingList)
        {
            existingList.CollectionChanged -= OnlevelsCollectionChanged;
        }

        private void WireLevelsCollectionChanged(INotifyCollectionChanged newList)
        {
            newList.CollectionChanged += OnlevelsCollectionChanged;
        }

        private void InvalidateLayout()
        {
            layout?.InvalidateLayout();
            InvalidateMeasure();
        }

        private void OnSelectedItemsCollectionChanged(object? sender, NotifyCollectionChangedEventArgs e)
        {
            // A move does not change which items exist, so it needs no update.
            if (e.Action == NotifyCollectionChangedAction.Move)
                return;

            // Only the first item of a batch change is passed on; other added or removed items in
            // the same event are not applied.
            var oldItem = e.OldItems?[0] as TreeMapItemInfo;
            var newItem = e.NewItems?[0] as TreeMapItemInfo;
            if (e.Action == NotifyCollectionChangedAction.Add)
            {
                treeMapLayout?.UpdateItemSelection("Add", null, newItem);
            }
            else if (e.Action == NotifyCollectionChangedAction.Remove)
            {
                treeMapLayout?.UpdateItemSelection("Remove", oldItem, null);
            }
            else if (e.Action == NotifyCollectionChangedAction.Replace)
            {
                treeMapLayout?.UpdateItemSelection("Replace", oldItem, newItem);
            }
            else if (e.Action == NotifyCollectionChangedAction.Reset)
            {
                treeMapLayout?.UpdateItemSelection("Reset", null, null);
            }
        }

        private void OnDataSourceCollectionChanged(object? sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.Action == NotifyCollectionChangedAction.Move)
                return;

            // Any structural change rebuilds all items, so item views and selection visuals are
            // recreated from scratch.
            UpdateTreeMapViewOnCollectionChange();
            treeMapLayout?.UpdateSelectedItems();
        }

        private void OnlevelsCollectionChanged(object? sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.Action == NotifyCollectionChangedAction.Move)
                return;

            UpdateTreeMapViewOnCollectionChange();
            treeMapLayout?.UpdateSelectedItems();
        }

        private void OnLeafItemSettingsPropertyChanged(object? sender, PropertyChangedEventArgs e)
        {
            string? propertyName = e.PropertyName;
            if (propertyName == null)
                return;

            // Spacing changes item positions and needs a full layout; other leaf settings only
            // need a redraw.
            if (propertyName == "Spacing")
            {
                InvalidateLayout();
                UpdateTreeMapLayout();
            }
            else
                treeMapLayout?.InvalidateTreeMapItemsDraw();
        }

        private void OnLeafItemBrushSettingsPropertyChanged(object? sender, PropertyChangedEventArgs e)
        {
            treeMapLayout?.UpdateTreeMapLeafItemsView();
            legendLayout?.UpdateLegendItemsView();
        }

        private void OnLegendSettingsPropertyChanged(object? sender, PropertyChangedEventArgs e)
        {
            string? propertyName = e.PropertyName;
            if (propertyName == null)
                return;

            if (propertyName == "TextStyle")
            {
                LegendSettings.TextStyle.PropertyChanged += OnLegendTextStylePropertyChanged;
                legendLayout?.UpdateLegendItemsView();
            }

            if (propertyName == "IconType" || propertyName == "IconSize")
            {
                legendLayout?.UpdateLegendItemsView();
            }
            else if (propertyName == "ItemTemplate" && legendLayout != null)
            {
                legendLayout.ItemTemplate = LegendSettings.ItemTemplate;
            }
            else if (propertyName == "ItemsLayout" && legendLayout != null)
            {
                legendLayout.ItemsLayout = LegendSettings.ItemsLayout;
            }
            else if (propertyName == "Placement" && legendLayout != null)
            {
                // A placement change moves space between the legend and the map, so the map is
                // laid out again.
                legendLayout.Placement = TreeMapViewHelper.GetCoreLegendPlacement(this.LegendSettings.Placement);
                UpdateTreeMapLayout();
                legendLayout?.InvalidateLayout();
                InvalidateLayout();
            }
            else if (propertyName == "ShowLegend")
            {
                UpdateTreeMapItemViews();
                legendLayout?.InvalidateLayout();
                UpdateTreeMapLayout();
                InvalidateLayout();
            }
        }

        private void OnDrillDownHeaderSettingsPropertyChanged(object? sender, PropertyChangedEventArgs e)
        {
            string? propertyName = e.PropertyName;
            if (propertyName == null)
                return;

            if (propertyName == "TextStyle")
            {
                DrillDownHeaderSettings.TextStyle.PropertyChanged += OnHeaderTextStylePropertyChanged;
            }

            if (propertyName == "Background")
            {
                if (this.headerLayout == null)
                    return;

                foreach (var item in this.headerLayout.Children)
                {
                    if (item is HorizontalStackLayout hSLayout)
                    {
                        hSLayout.BackgroundColor = DrillDownHeaderSettings.Background;
                    }
                }
            }

            if (propertyName == "Height")
            {
                if (this.headerLayout == null)
                    return;
                InvalidateLayout();
                UpdateTreeMapLayout();

            }
        }

        private void OnToolTipSettingsPropertyChanged(object? sender, PropertyChangedEventArgs e)
        {
            string? propertyName = e.PropertyName;
            if (propertyName == null)
                return;

            if (propertyName == "TextStyle")
            {
                this.ToolTipSettings.TextStyle.PropertyChanged += OnToolTipSettingsPropertyChanged;
            }

            treeMapLayout?.UpdateToolTipLayout();
        }

        private void OnLegendTextStylePropertyChanged(object? sender, PropertyChangedEventArgs e)
        {
            legendLayout?.InvalidateDrawable();
        }

        private void OnHeaderTextStylePropertyChanged(object? sender, PropertyChangedEventArgs e)
        {
            this.UpdateTreeMapTextStyle();
        }

        private void OnToolTipTextStylePropertyChanged(object? sender, PropertyChangedEventArgs e)
        {
            treeMapLayout?.UpdateToolTipLayout();
        }

        /// <summary>
        /// Property-change handlers on the data objects are removed before the list is dropped, so
        /// old data no longer triggers updates.
        /// </summary>
        private void ClearTreeMapItems()
        {
            if (items == null)
                return;

            foreach (var item in items)
            {
                var data = item.Data as INotifyPropertyChanged;
                if (data != null)
                {
                    treeMapEngine?.UnWireDataSourceEvents(data);
                }
            }

            items.Clear();
            items = null;
        }

        private void RemoveLegendLayoutHandler()
        {
            if (layout == null || legendLayout == null)
                return;

            layout.Remove(legendLayout);
            if (legendLayout.Handler != null && legendLayout.Handler.PlatformView != null)
            {
                legendLayout.Handler.DisconnectHandler();
            }
            // The legend is disposed and set to null so that ShowLegend being turned on again
            // creates a new one.
            legendLayout.Dispose();
            legendLayout = null;
        }

        #endregion
    }
}
