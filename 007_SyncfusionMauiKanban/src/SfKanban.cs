using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Collections.Specialized;
using System.Diagnostics.CodeAnalysis;
using Syncfusion.Maui.Core;
using Syncfusion.Maui.Themes;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Internals;
using Syncfusion.Maui.Core.Localization;
using Syncfusion.Maui.Kanban.Internal;
using Microsoft.Maui;
using Microsoft.Maui.Controls.Shapes;
using Microsoft.Maui.Devices;
using Microsoft.Maui.Graphics;
using Microsoft.Maui.Layouts;
#if ANDROID
using Android.Content;
using AndroidX;
using Microsoft.Maui.Platform;
#endif
#if IOS
using UIKit;
using Microsoft.Maui.Platform;
#endif
#if MACCATALYST
using Microsoft.Maui.Platform;
#endif
namespace Syncfusion.Maui.Kanban
{
    /// <summary>
    /// Represents the Kanban control.
    /// </summary>
    [ContentProperty("Columns")]
    public class SfKanban : View, ICrossPlatformLayout, Microsoft.Maui.IContentView, IKanbanInfo, ICardViewInfo, IDragAndDropInfo, Syncfusion.Maui.Themes.IParentThemeElement
    {
        Grid? grid;
        AbsoluteLayout? dragCardLayout;
        /// <summary>
        /// Occurs when the Kanban drag operation is started.
        /// </summary>
        public event EventHandler<KanbanDragStartEventArgs>? DragStart;

        /// <summary>
        /// Occurs when the dragging operation is ended.
        /// </summary>
        public event EventHandler<KanbanDragEndEventArgs>? DragEnd;

        /// <summary>
        /// Occurs when dragged element enters the collection of columns.
        /// </summary>
        public event EventHandler<KanbanDragEnterEventArgs>? DragEnter;

        /// <summary>
        /// Occurs when dragged element is leaving the column.
        /// </summary>
        public event EventHandler<KanbanDragLeaveEventArgs>? DragLeave;

        /// <summary>
        /// Occurs when dragged element is hover over other column.
        /// </summary>
        public event EventHandler<KanbanDragOverEventArgs>? DragOver;

        /// <summary>
        /// Occurs when the Kanban Card is tapped.
        /// </summary>
        public event EventHandler<KanbanCardTappedEventArgs>? CardTapped;

        #region Bindable Properties

        /// <summary>
        /// Identifies <see cref="ColumnMappingPath"/> bindable property.
        /// </summary>
        public static readonly BindableProperty ColumnMappingPathProperty =
            BindableProperty.Create(nameof(ColumnMappingPath), typeof(string), typeof(SfKanban), null,
                BindingMode.TwoWay, null, OnColumnMappingPathPropertyChanged, null, null,
                bindable => "Category");

        /// <summary>
        /// Identifies <see cref="AutoGenerateColumns"/> bindable property.
        /// </summary>
        public static readonly BindableProperty AutoGenerateColumnsProperty =
            BindableProperty.Create(nameof(AutoGenerateColumns), typeof(bool), typeof(SfKanban), null,
                BindingMode.TwoWay, null, OnAutoGenerateColumnsChanged, null, null,
                bindable => true);

        public static readonly BindableProperty MinimumHeaderHeightProperty = BindableProperty.Create(nameof(MinimumHeaderHeight),
                                                                                                      typeof(double),
                                                                                                      typeof(SfKanban),
                                                                                                      null,
                                                                                                      BindingMode.TwoWay,
                                                                                                      null,
                                                                                                      OnMinimumHeaderHeightChanged,
                                                                                                      null,
                                                                                                      null,
                                                                                                      bindable =>40d);

        public static readonly BindableProperty MaximumHeaderHeightProperty = BindableProperty.Create(nameof(MaximumHeaderHeight),
                                                                                                      typeof(double),
                                                                                                      typeof(SfKanban),
                                                                                                      null,
                                                                                                      BindingMode.TwoWay,
                                                                                                      null,
                                                                                                      OnMaximumHeaderHeightChanged,
                                                                                                      null,
                                                                                                      null,
                                                                                                      bindable =>250d);

        public static readonly BindableProperty MinimumColumnWidthProperty = BindableProperty.Create(nameof(MinimumColumnWidth),
                                                                                                     typeof(double),
                                                                                                     typeof(SfKanban),
                                                                                                     null,
                                                                                                     BindingMode.TwoWay,
                                                                                                     null,
                                                                                                     OnMinimumColumnWidthChanged,
                                                                                                     null,
                                                                                                     null,
                                                                                                     bindable => 250d);
        public static readonly BindableProperty MaximumColumnWidthProperty = BindableProperty.Create(nameof(MaximumColumnWidth),
                                                                                                     typeof(double),
                                                                                                     typeof(SfKanban),
                                                                                                     null,
                                                                                                     BindingMode.TwoWay,
                                                                                                     null,
                                                                                                     OnMaximumColumnWidthChanged,
                                                                                                     null,
                                                                                                     null,
                                                                                                     bindable => 450d);

        /// <summary>
        /// Identifies <see cref="ItemsSource"/> bindable property.
        /// </summary>
        public static readonly BindableProperty ItemsSourceProperty =
            BindableProperty.Create(nameof(ItemsSource), typeof(IEnumerable), typeof(SfKanban), null,
                BindingMode.TwoWay, null, OnItemsSourceChanged, null, null,
                bindable => null);

        /// <summary>
        /// Identifies <see cref="Columns"/> bindable property.
        /// </summary>
        public static readonly BindableProperty ColumnsProperty =
            BindableProperty.Create(nameof(Columns), typeof(KanbanColumnCollection), typeof(SfKanban),
                null, BindingMode.TwoWay, null, OnColumnsPropertyChanged, null, null,
                bindable => new KanbanColumnCollection());

        public static readonly BindableProperty WorkflowsProperty =
            BindableProperty.Create(nameof(Workflows), typeof(List<KanbanWorkflow>), typeof(SfKanban),
                null, BindingMode.TwoWay, null, null, null, null,
                bindable => new List<KanbanWorkflow>());

        public static readonly BindableProperty ColumnWidthProperty =
        BindableProperty.Create(nameof(ColumnWidth), typeof(double), typeof(SfKanban), null,
            BindingMode.TwoWay, null, OnColumnWidthChanged, null, null,
            bindable => double.NaN);

        /// <summary>
        /// Identifies <see cref="CardTemplate"/> bindable property.
        /// </summary>
        public static readonly BindableProperty CardTemplateProperty =
                BindableProperty.Create(nameof(CardTemplate), typeof(DataTemplate), typeof(SfKanban), null,
                BindingMode.TwoWay, null, OnCardTemplatePropertyChanged, null, null,
                bindable => null);

        public static readonly BindableProperty HeaderTemplateProperty = BindableProperty.Create(nameof(HeaderTemplate),
                                                                                                 typeof(DataTemplate),
                                                                                                 typeof(SfKanban),
                                                                                                 null,
                                                                                                 BindingMode.TwoWay,
                                                                                                 null,
                                                                                                 OnHeaderTemplatePropertyChanged,
                                                                                                 null,
                                                                                                 null,
                                                                                                 bindable => null);
        internal static readonly BindableProperty ColorModelProperty =
                BindableProperty.Create(nameof(ColorModel), typeof(List<KanbanColorMapping>), typeof(SfKanban), null,
                BindingMode.TwoWay, null, OnColorModelChanged, null, null,
                bindable => null);

        internal static readonly BindableProperty HeaderStyleProperty =
            BindableProperty.Create(nameof(HeaderStyle), typeof(KanbanHeaderStyle), typeof(SfKanban),
                null, BindingMode.TwoWay, null, OnHeaderStyleChanged, null, null,
                bindable => new KanbanHeaderStyle());

        #endregion
        /// <summary>
        /// Stores EventHandler that will be invoked when the kanban columns are generated.
        /// </summary>
        EventHandler? ColumnsGenerated;

        #region Bindable Properties Callback Methods

        static void OnColumnMappingPathPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var kanban = (SfKanban)bindable;

            if (kanban == null || kanban.dataManager == null || kanban.InternalActualColumns == null || !(newValue is string newMapping))
            {
                return;
            }

            kanban.InternalActualColumns.Clear();
            kanban.KanbanColumnLayout?.ClearKanbanColumnViews();
            kanban.dataManager.ColumnKey = newMapping;
            kanban.dataManager.CreateRecords();
            if (kanban.AutoGenerateColumns)
            {
                kanban.GenerateAutoColumns();
            }
            else
                kanban.GenerateCustomColumn();
        }
        static void OnAutoGenerateColumnsChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var kanban = (SfKanban)bindable;

            if (!(kanban != null && kanban.dataManager != null) || kanban.InternalActualColumns == null)
            {
                return;
            }

            kanban.InternalActualColumns.Clear();
            kanban.KanbanColumnLayout?.ClearKanbanColumnViews();
            kanban.dataManager.CreateRecords();
            if ((bool)newValue)
            {
                kanban.GenerateAutoColumns();
            }
            else
                kanban.GenerateCustomColumn();
        }

        static void OnColumnWidthChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var kanban = (SfKanban)bindable;
            if (kanban == null)
            {
                return;
            }
            kanban.SetWidthToKanban(kanban.actualWidth);
        }

        static void OnMinimumColumnWidthChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var kanban = (SfKanban)bindable;
            if (kanban == null)
            {
                return;
            }

            kanban.SetWidthToKanban(kanban.actualWidth);
        }

        static void OnMaximumColumnWidthChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var kanban = (SfKanban)bindable;
            if (kanban == null)
            {
                return;
            }
            kanban.SetWidthToKanban(kanban.actualWidth);
        }
        static void OnMinimumHeaderHeightChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var kanban = (SfKanban)bindable;
            if (kanban == null || kanban.KanbanColumnLayout == null)
            {
                return;
            }

            kanban.KanbanColumnLayout.UpdateColumnHeaderHeight();
            kanban.KanbanColumnLayout.UpdateColumnHeaderLayout();
        }

        static void OnMaximumHeaderHeightChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var kanban = (SfKanban)bindable;
            if (kanban == null || kanban.KanbanColumnLayout == null)
            {
                return;
            }

            kanban.KanbanColumnLayout.UpdateColumnHeaderHeight();
            kanban.KanbanColumnLayout.UpdateColumnHeaderLayout();
        }

        static void OnColumnsPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var kanban = (SfKanban)bindable;
            if (kanban == null)
            {
                return;
            }
            
            if (oldValue is ObservableCollection<KanbanColumn> oldCollection)
            {

                oldCollection.CollectionChanged -= kanban.OnColumnsCollectionChanged;

                foreach (var oldItem in oldCollection)
                {
                    oldItem.BindingContext = null;
                }
            }

            if (newValue is ObservableCollection<KanbanColumn> newCollection)
            {
                newCollection.CollectionChanged += kanban.OnColumnsCollectionChanged;

                kanban.InternalActualColumns?.Clear();
                kanban.KanbanColumnLayout?.ClearKanbanColumnViews();
                kanban.GenerateCustomColumn();
            }
        }

        static void OnColorModelChanged(BindableObject bindable, object oldValue, object newValue)
        {
        }

        static void OnHeaderStyleChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var kanban = (SfKanban)bindable;

            if (kanban == null)
            {
                return;
            }

            KanbanHelper.SetParent((Element)oldValue, (Element)newValue, kanban);

            if (oldValue is KanbanHeaderStyle oldStyle)
            {
                oldStyle.PropertyChanged -= kanban.OnHeaderStylePropertyChanged;
            }

            if (newValue is KanbanHeaderStyle newStyle)
            {
                newStyle.PropertyChanged += kanban.OnHeaderStylePropertyChanged;
            }

            kanban.KanbanColumnLayout?.InvalidateColumnHeaderViews();
        }

        void OnHeaderStylePropertyChanged(object? sender, PropertyChangedEventArgs e)
        {
            if (KanbanColumnLayout == null || !IsLoaded)
            {
                return;
            }

            KanbanColumnLayout.InvalidateColumnHeaderViews();
        }

        static void OnHeaderTemplatePropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var kanban = (SfKanban)bindable;

            if (kanban == null || kanban.KanbanColumnLayout == null)
            {
                return;
            }

            kanban.KanbanColumnLayout.RemoveColumnHeaderTemplateView();
            kanban.KanbanColumnLayout.UpdateColumnHeaderLayout();
        }

        static void OnCardTemplatePropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var kanban = (SfKanban)bindable;

            if (kanban == null)
            {
                return;
            }

            kanban.KanbanColumnLayout?.UpdateCardItemViews();
        }

        static void OnItemsSourceChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var kanban = (SfKanban)bindable;

            if (kanban == null)
            {
                return;
            }

            if (oldValue is INotifyCollectionChanged oldCollection)
            {
                IEnumerable oldItems = (IEnumerable)oldValue;
                foreach (var item in oldItems)
                {
                    kanban.UnWireKanbanItemPropertyChanged(item);
                }
                //If same items source is used on multiple kanban, need to clear records and reassign to existing kanban.
                kanban.ResetCard();
                oldCollection.CollectionChanged -= kanban.OnItemsSourceCollectionChanged;
            }

            if (newValue is INotifyCollectionChanged newCollection)
            {
                IEnumerable newItems = (IEnumerable)newValue;
                foreach (var item in newItems)
                {
                    kanban.WireKanbanItemPropertyChanged(item);
                }
                newCollection.CollectionChanged += kanban.OnItemsSourceCollectionChanged;
            }

            if (kanban.dataManager != null && newValue is IEnumerable newCollectionValue)
            {
                kanban.dataManager.ItemsSource = newCollectionValue;
                kanban.dataManager.CreateRecords();
            }

            if (newValue is IEnumerable && kanban.AutoGenerateColumns)
            {
                kanban.GenerateAutoColumns();
            }
            else
                kanban.GenerateCustomColumn();
        }

        void OnKanbanColumnPropertyChanged(object? sender, PropertyChangedEventArgs e)
        {
            var propertyName = e.PropertyName;

            if (sender is not KanbanColumn column || propertyName == null)
            {
                return;
            }

            if (propertyName == nameof(KanbanColumn.Categories))
            {
                MapColumnRecords(column);
            }

            if (propertyName == nameof(KanbanColumn.MaximumLimit) || propertyName == nameof(KanbanColumn.MinimumLimit) || propertyName == nameof(KanbanColumn.Title))
            {
                KanbanColumnLayout?.UpdateColumnHeaderLayout();
            }
#pragma warning disable CS0618 // Type or member is obsolete
            else if (propertyName == nameof(KanbanColumn.IsExpanded))
            {
                KanbanColumnLayout?.UpdateColumnViewState(column);
            }
#pragma warning restore CS0618 // Type or member is obsolete
            else if (propertyName == nameof(KanbanColumn.ErrorBarSettings))
            {
                if (column.ErrorBarSettings != null)
                {
                    column.ErrorBarSettings.PropertyChanged += OnErrorBarSettingsPropertyChanged;
                }

                KanbanColumnLayout?.UpdateColumnHeaderLayout();
            }
            else if (propertyName == nameof(KanbanColumn.Background))
            {
                column.ApplyBackground();
            }
            else if (propertyName == nameof(KanbanColumn.NoCardTemplate))
            {
                column?.ColumnView?.ExpandedView?.UpdateNoCardTemplateView();
            }
        }

        void OnErrorBarSettingsPropertyChanged(object? sender, PropertyChangedEventArgs e)
        {
            string? propertyName = e.PropertyName;
            if (sender is not KanbanErrorBarSettings kanbanErrorBarSettings || propertyName == null)
            {
                return;
            }

            KanbanColumnLayout?.UpdateColumnHeaderLayout();
        }

        void OnKanbanModelPropertyChanged(object? sender, PropertyChangedEventArgs e)
        {
            var propertyName = e.PropertyName;

            if (propertyName == null || sender is not KanbanModel kanbanModel)
            {
                return;
            }

            if (e.PropertyName != nameof(KanbanModel.Category))
            {
                return;
            }

            RemoveDataFromColumn(kanbanModel, true);

            AddDataToColumn(kanbanModel, -1);

            if (dragAndDropController == null || !dragAndDropController.IsCategoryChanged)
            {
                return;
            }

            dragAndDropController.IsCategoryChanged = false;
        }

        void OnCustomModelPropertyChanged(object? sender, PropertyChangedEventArgs e)
        {
            var propertyName = e.PropertyName;
            if (sender == null || string.IsNullOrEmpty(propertyName))
            {
                return;
            }
            string[] properties = { ColumnMappingPath!, nameof(KanbanModel.Category) };
            if (!properties.Contains(propertyName))
            {
                return;
            }

            RemoveDataFromColumn(sender, true);

            AddDataToColumn(sender, -1);

            if (dragAndDropController == null || !dragAndDropController.IsCategoryChanged)
            {
                return;
            }

            dragAndDropController.IsCategoryChanged = false;
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="SfKanban"/> class.
        /// </summary>
        public SfKanban()
        {
            LicenseHelper.ValidateLicense(this, false);
            ThemeElement.InitializeThemeResources(this, "SfKanbanTheme");
            LocalizationResourceAccessor.InitializeDefaultResource("Syncfusion.Maui.Kanban.Resources.SfKanban", typeof(SfKanban));
            SetParentSettings();
            MinimumWidthRequest = 300;
            MinimumHeightRequest = 300;
            InitializeKanbanItems();
        }
        #endregion

        #region Internal Properties

        /// <summary>
        /// Gets or sets the kanban columns width. 
        /// Kanban columns with width as specified in this property .
        /// </summary>
        [Browsable(false)]
        public double InternalColumnWidth
        {
            get { return internalColumnWidth; }
            set { internalColumnWidth = value; OnPropertyChanged(nameof(InternalColumnWidth));
                KanbanColumnLayout?.UpdateLayout();
            }
        }

        /// <summary>
        /// Gets the actual height of the kanban.
        /// </summary>
        internal double ActualColumnHeight { get; set; }

        string swimlaneKey = string.Empty;

        internal string SwimlaneKey
        {
            get { return swimlaneKey; }
        }

        /// <summary>
        /// Gets or sets the internal columns, it is used to mutate the columns internally.
        /// </summary>
        internal KanbanColumnCollection? InternalActualColumns
        {
            get { return internalActualColumns; }
            set { internalActualColumns = value; OnPropertyChanged(nameof(InternalActualColumns)); }
        }

        internal List<KanbanColorMapping>? ColorModel
        {
            get { return (List<KanbanColorMapping>?)GetValue(ColorModelProperty); }
            set { SetValue(ColorModelProperty, value); }
        }

        internal KanbanHeaderStyle HeaderStyle
        {
            get { return (KanbanHeaderStyle)GetValue(HeaderStyleProperty); }
            set { SetValue(HeaderStyleProperty, value); }
        }

        /// <summary>
        /// Gets or sets a value indicating the kanban's <see cref="KanbanColumnLayout"/>.
        /// </summary>
        WeakReference<KanbanColumnLayout>? kanbanColumnLayout;
        internal KanbanColumnLayout? KanbanColumnLayout
        {
            get
            {
                KanbanColumnLayout? layout;
                if (this.kanbanColumnLayout is not null && this.kanbanColumnLayout.TryGetTarget(out layout))
                    return layout;
                return null;
            }
            set => this.kanbanColumnLayout = value == null
                ? null
                : new WeakReference<KanbanColumnLayout>(value);
        }

        double IKanbanInfo.InternalColumnWidth => InternalColumnWidth;

        double IKanbanInfo.ActualColumnHeight => ActualColumnHeight;

        bool ICardViewInfo.IsRTL => KanbanHelper.GetEffectiveFlowDirection(this) == FlowDirection.RightToLeft;

        DragAndDropController? IDragAndDropInfo.DragAndDropController => dragAndDropController;

        object? IDragAndDropInfo.PlatformView => grid?.Handler?.PlatformView;

        #endregion

        #region Fields

        ScrollView? scrollView;

        /// <summary>
        /// Stores the drag and drop controller for Kanban.
        /// </summary>
        DragAndDropController? dragAndDropController;

        /// <summary>
        /// Stores the actual width.
        /// </summary>
        double actualWidth;

        /// <summary>
        /// Stores the maximum size of the kanban layout.
        /// </summary>
        const double maxSize = 8.3886075E+06;

        /// <summary>
        /// Holds the actual columns size.
        /// </summary>
        double internalColumnWidth;

        /// <summary>
        /// Stores the actual columns. 
        /// </summary>
        ReadOnlyObservableCollection<KanbanColumn>? actualColumns;

        /// <summary>
        /// Stores the internal columns, it is used to mutate the columns internally.
        /// </summary>
        KanbanColumnCollection? internalActualColumns;

        /// <summary>
        /// Stores the data manager.
        /// </summary>
        KanbanDataManager? dataManager;

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets or sets a value that indicates an interval to map for columns.
        /// </summary>
        /// <value>
        /// The default value for this property is "Category".
        /// </value>
        /// <example>
        /// <format type="text/markdown">
        /// <![CDATA[
        /// You can bind the ColumnMappingPath property with Category of the data source as follows.
        /// ## [XAML](#tab/tabid-3)
        /// ```XML
        /// <Kanban:SfKanban x:Name="kanban"               
        ///                  ColumnMappingPath="Category">
        ///            <Kanban.Columns>
        ///                <Kanban:KanbanColumn Categories="Backlog" Title="Backlog"/>
        ///                <Kanban:KanbanColumn Categories="ReadyForDev" Title="ReadyForDev"/>
        ///                <Kanban:KanbanColumn Categories="InDevelopment" Title="InDevelopment"/>
        ///                <Kanban:KanbanColumn Categories="Done" Title="Done"/>
        ///            </Kanban.Columns>
        /// </Kanban:SfKanban>
        /// ```
        /// ## [C#](#tab/tabid-4)
        /// ```C#
        /// SfKanban kanban = new SfKanban();
        /// kanban.ColumnMappingPath = "Category"; 
        /// ObservableCollection<KanbanColumn> columns = new ObservableCollection<KanbanColumn>() {
        /// new KanbanColumn() { Title = "Backlog", Categories = "Backlog"},
        /// new KanbanColumn() { Title = "ReadyForDev", Categories = "ReadyForDev" },
        /// new KanbanColumn() { Title = "InDevelopment", Categories = "InDevelopment" },
        /// new KanbanColumn() { Title = "Done", Categories = "Done" },
        /// }; kanban.Columns = columns; 
        /// ```
        /// ***
        /// You can see the output as follows.
        /// ![Mapping path](images/mappingPath.png "Default")
        /// ]]>
        /// </format>
        /// </example>
        public string? ColumnMappingPath
        {
            get => (string?)GetValue(ColumnMappingPathProperty);
            set => SetValue(ColumnMappingPathProperty, value);
        }

        /// <summary>
        /// Gets or sets a value indicating whether the kanban columns are generated automatically. 
        /// </summary>
        /// <value>
        /// The default value for this property is true.
        /// </value>
        /// <example>
        /// <format type="text/markdown">
        /// <![CDATA[
        /// You can set the AutoGenerateColumns property as follows.
        /// ## [XAML](#tab/tabid-5)
        /// ```XML
        /// <Kanban:SfKanban x:Name="kanban"               
        ///                  AutoGenerateColumns="false"/>
        /// ```
        /// ## [C#](#tab/tabid-6)
        /// ```C#
        /// SfKanban kanban = new SfKanban();
        /// kanban.AutoGenerateColumns = false;
        /// ```
        /// ***
        /// ]]>
        /// </format>
        /// </example>
        public bool AutoGenerateColumns
        {
            get => (bool)GetValue(AutoGenerateColumnsProperty);
            set => SetValue(AutoGenerateColumnsProperty, value);
        }

        public double MinimumHeaderHeight
        {
            get { return (double)GetValue(MinimumHeaderHeightProperty); }
            set { SetValue(MinimumHeaderHeightProperty, value); }
        }

        public double MaximumHeaderHeight
        {
            get => (double)GetValue(MaximumHeaderHeightProperty);
            set => SetValue(MaximumHeaderHeightProperty, value);
        }

        public double MinimumColumnWidth
        {
            get => (double)GetValue(MinimumColumnWidthProperty);
            set => SetValue(MinimumColumnWidthProperty, value);
        }

        public double ColumnWidth
        {
            get => (double)GetValue(ColumnWidthProperty);
            set => SetValue(ColumnWidthProperty, value);
        }

        public double MaximumColumnWidth
        {
            get => (double)GetValue(MaximumColumnWidthProperty);
            set => SetValue(MaximumColumnWidthProperty, value);
        }

        /// <summary>
        /// Gets or sets a value indicating the source collection.
        /// </summary>
        /// <example>
        /// <format type="text/markdown">
        /// <![CDATA[
        ///
        /// ## [XAML](#tab/tabid-13)
        /// ```XML
        /// <Kanban:SfKanban x:Name="kanban"                                                        
        ///                   ItemsSource="{Binding KanbanModel}">
        /// </Kanban:SfKanban>
        /// ```
        /// ## [C#](#tab/tabid-14)
        /// ```C#
        /// SfKanban kanban = new SfKanban();
        /// kanban.ItemsSource = new ObservableCollection<KanbanModel>();
        /// ```
        /// ***
        /// ]]>
        /// </format>
        /// </example>
        public IEnumerable? ItemsSource
        {
            get => (IEnumerable?)GetValue(ItemsSourceProperty);
            set => SetValue(ItemsSourceProperty, value);
        }

        /// <summary>
        /// Gets or sets a value that specifies the columns.
        /// </summary>

        public KanbanColumnCollection? Columns
        {
            get => (KanbanColumnCollection?)GetValue(ColumnsProperty);
            set => SetValue(ColumnsProperty, value);
        }

        public List<KanbanWorkflow>? Workflows
        {
            get => (List<KanbanWorkflow>?)GetValue(WorkflowsProperty);
            set => SetValue(WorkflowsProperty, value);
        }

        /// <summary>
        /// Gets or sets a value indicating the design of kanban card item.
        /// </summary>
        /// <example>
        /// <format type="text/markdown">
        /// <![CDATA[
        /// You can set the template on the CardTemplate property as follows.
        /// ## [XAML](#tab/tabid-17)
        /// ```XML
        /// <Kanban:SfKanban.CardTemplate>
        ///                <DataTemplate>
        ///                    <ContentView>
        ///                        <Grid HeightRequest="150">
        ///                            <Grid.RowDefinitions>
        ///                                <RowDefinition Height="35"/>
        ///                                <RowDefinition Height="*"/>
        ///                                <RowDefinition Height="35"/>
        ///                            </Grid.RowDefinitions>
        ///                            <Label Margin="10,5,0,0" TextColor="#BF000000" Grid.Row="0" Text="{Binding Title}" BackgroundColor="Transparent" FontSize="16"/>
        ///                            <Label Margin="10,10,0,0" Grid.Row="1" TextColor="#8C000000" Text="{Binding Summary}"  BackgroundColor="Transparent" FontSize="14"/>
        ///                            <Grid  Margin="10,0,0,10" Grid.Row="2">
        ///                                <Grid.ColumnDefinitions>
        ///                                    <ColumnDefinition Width="25"/>
        ///                                    <ColumnDefinition Width="25"/>
        ///                                    <ColumnDefinition Width="170"/>
        ///                                </Grid.ColumnDefinitions>
        ///                                <Ellipse BackgroundColor="{Binding ColorID}" WidthRequest="18" HeightRequest="18" Grid.Column="0"/>
        ///                                <Path Grid.Column="1" Margin="2,0,0,0" WidthRequest="16" HeightRequest="16" Aspect="Fill" Data="M399.56 201.13c-
        ///63.116 0-114.28 51.163-114.28 114.29s51.163 114.27 114.28 114.27S514 378.543 514 315.42 462.84 201.13 399.56 201.13zm0 190.82a76.543 76.543 0 1 1 76.528-76.544 76.618 76.618 0 0 1-76.527 76.504zm77.707-312.34c-175.262 0-320.31 128.55-346.76 295.77a32.21 32.21 0 0 0 27 36.465 28.98 28.98 0 0 0 36.452-27C418.383 132.78 556.6 87.772 582.583 142.94c28.094 59.794-55.7 182.59-182.89 276.55A282.639 282.639 0 0 1 323.212 520.4c-10.472 1.687-18.95-9.386-13.006-18.142a31.236 31.236 0 0 0 4.877-11.556q-.614-.535-1.196-1.131q-6.411-6.507-23.127-44.318C133.2 572.718 40.15 627.23 76.194 703.844a276.7 276.7 0 0 0 99.358 127.6q27.12 19.135 56 32.443c64.522 37.412 137.9 57.558 212.13 58.432a282.679 282.679 0 0 0 67.205-7.937c.8-.12 1.375-.279 2.19-.415c1.505-.119 3.058-.518 4.564-.637a281.04 281.04 0 0 0 51.42-14.223c149.37-51.033 257.48-192.33 250.74-349.51C923.655 267.48 784.243 138.79 577.27 142.78z"/>
        ///                                <Label Grid.Column="2" Margin="0,7.5,0,0" TextColor="#000000" Text="{Binding ColorText}" FontSize="10"/>
        ///                            </Grid>
        ///                        </Grid>
        ///                    </ContentView>
        ///                </DataTemplate>
        ///            </Kanban:SfKanban.CardTemplate>
        /// ```
        /// ## [C#](#tab/tabid-18)
        /// ```C#
        /// SfKanban kanban = new SfKanban();
        /// DateTemplateSelector selector = new DateTemplateSelector();
        /// DataTemplate normalTemplate = new DataTemplate(() =>
        ///            {
        ///                ContentView contentView = new ContentView();
        ///                Grid grid = new Grid(); grid.HeightRequest = 150;
        ///                grid.RowDefinitions.Add(new RowDefinition() { Height = 35 });
        ///                grid.RowDefinitions.Add(new RowDefinition() { Height = 35 });
        ///                grid.RowDefinitions.Add(new RowDefinition() { Height = 35 });
        ///                Label titleLabel = new Label(); titleLabel.Margin = new Thickness(10, 5, 0, 0);
        ///                titleLabel.TextColor = Color.FromArgb("#BF000000"); Grid.SetRow(titleLabel, 0);
        ///                titleLabel.SetBinding(Label.TextProperty, new Binding("Title")); titleLabel.BackgroundColor = Colors.Transparent;
        ///                titleLabel.FontSize = 16; grid.Add(titleLabel);
        ///                Label tagLabel = new Label(); tagLabel.Margin = new Thickness(10, 0, 0, 0);
        ///                tagLabel.TextColor = Color.FromArgb("#8C000000"); tagLabel.SetBinding(Label.TextProperty, new Binding("Summary"));
        ///                tagLabel.BackgroundColor = Colors.Transparent; tagLabel.FontSize = 14;
        ///                Grid.SetRow(tagLabel, 1); grid.Add(tagLabel);
        ///                Grid imageLabelGrid = new Grid(); imageLabelGrid.ColumnDefinitions.Add(new ColumnDefinition() { Width = 25 });
        ///                imageLabelGrid.ColumnDefinitions.Add(new ColumnDefinition() { Width = 25 });
        ///                imageLabelGrid.ColumnDefinitions.Add(new ColumnDefinition());
        ///                Margin = new Thickness(10, 0, 0, 10);
        ///                Ellipse colorRequest = new Ellipse(); colorRequest.WidthRequest = 18; colorRequest.HeightRequest = 18;
        ///                colorRequest.HorizontalOptions = LayoutOptions.Start;
        ///                colorRequest.VerticalOptions = LayoutOptions.Start;
        ///                colorRequest.SetBinding(Ellipse.FillProperty, new Binding("ColorID"));
        ///                imageLabelGrid.Add(colorRequest);
        ///                string str = "M399.56 201.13c-63.116 0-114.28 51.163-114.28 114.29s51.163 114.27 114.28 114.27S514 378.543 514 315.42 462.84 201.13 " +
        ///                "399.56 201.13zm0 190.82a76.543 76.543 0 1 1 76.528-76.544 76.618 76.618 0 0 1-76.527 76.504zm77.707-312.34c-175.262 0-320.31 128.55-346.76" +
        ///                " 295.77a32.21 32.21 0 0 0 27 36.465 28.98 28.98 0 0 0 36.452-27C418.383 132.78 556.6 87.772 582.583 142.94c28.094 59.794-55.7 182.59-" +
        ///                "182.89 276.55A282.639 282.639 0 0 1 323.212 520.4c-10.472 1.687-18.95-9.386-13.006-18.142a31.236 31.236 0 0 0 4.877-11.556q-.614-.535-1" +
        ///                ".196-1.131q-6.411-6.507-23.127-44.318C133.2 572.718 40.15 627.23 76.194 703.844a276.7 276.7 0 0 0 99.358 127.6q27.12 19.135 56 32.443c" +
        ///                "64.522 37.412 137.9 57.558 212.13 58.432a282.679 282.679 0 0 0 67.205-7.937c.8-.12 1.375-.279 2.19-.415c1.505-.119 3.058-.518 4.564-.637" +
        ///                "a281.04 281.04 0 0 0 51.42-14.223c149.37-51.033 257.48-192.33 250.74-349.51C923.655 267.48 784.243 138.79 577.27 142.78z";
        ///                Path tagImage = new Path(); tagImage.WidthRequest = 16; tagImage.VerticalOptions = LayoutOptions.Start; tagImage.HorizontalOptions = LayoutOptions.Start;
        ///                tagImage.Margin = new Thickness(2, 0, 0, 0); tagImage.Data = Geometry.Parse(str);
        ///                tagImage.Aspect = Stretch.Fill; tagImage.HeightRequest = 16;
        ///                tagImage.Scale = 0.75;
        ///                Grid.SetColumn(tagImage, 1);
        ///                imageLabelGrid.Add(tagImage);
        ///                Label countlabel = new Label(); countlabel.TextColor = Colors.Black;
        ///                countlabel.FontSize = 10; countlabel.Margin = new Thickness(0, 7.5, 0, 0);
        ///                countlabel.VerticalOptions = LayoutOptions.Start; countlabel.HorizontalOptions = LayoutOptions.Start;
        ///                Grid.SetColumn(countlabel, 2);countlabel.SetBinding(Label.TextProperty, new Binding("ColorText"));
        ///                grid.Add(imageLabelGrid);
        ///                Grid.SetRow(imageLabelGrid, 2); contentView.Content = grid; return contentView;
        ///            });
        /// selector.PriorityNormal = normalTemplate;
        /// kanban.CardTemplate = normalTemplate;
        /// ```
        /// ***
        /// ]]>
        /// </format>
        /// </example>
        public DataTemplate? CardTemplate
        {
            get => (DataTemplate?)GetValue(CardTemplateProperty);
            set => SetValue(CardTemplateProperty, value);
        }

        public DataTemplate? HeaderTemplate
        {
            get => (DataTemplate?)GetValue(HeaderTemplateProperty);
            set => SetValue(HeaderTemplateProperty, value);
        }

        /// <summary>
        /// Gets the actual kanban columns.
        /// </summary>
        public ReadOnlyObservableCollection<KanbanColumn>? ActualColumns
        {
            get => actualColumns;
            internal set { actualColumns = value; OnPropertyChanged(nameof(ActualColumns)); }
        }

        #endregion

        #region Internal Methods
        /// <summary>
        /// To map each card with columns
        /// </summary>
        internal void MapColumnRecords(KanbanColumn column)
        {
            if (this.dataManager == null || this.dataManager.Records == null)
            {
                return;
            }

            var record = this.dataManager.Records.FirstOrDefault();
            if (record?.ColumnRecords == null)
            {
                return;
            }

            var updatedRecord = new ObservableCollection<object>();

            foreach (var item in record.ColumnRecords)
            {
                if (column.Categories == null)
                {
                    continue;
                }

                foreach (var value in column.Categories)
                {
                    if (item.Key != null && value != null && item.Key.ToString() == value.ToString() && item.CardCollection != null)
                    {
                        foreach (var cardItem in item.CardCollection)
                        {
                            updatedRecord.Add(cardItem);
                        }
                    }
                }
            }

            column.UpdateColumnView(this, updatedRecord);
            column.ColumnView?.ExpandedView?.UpdateColumnItemsCount();
        }

        #endregion

        #region Overrides

        /// <summary>
        /// Arranges the view's children.
        /// </summary>
        protected override Microsoft.Maui.Graphics.Size ArrangeOverride(Rect bounds)
        {
            if (!actualWidth.Equals(bounds.Width) && bounds.Width != maxSize && bounds.Height != maxSize)
            {
                actualWidth = bounds.Width;
            }
            return base.ArrangeOverride(bounds);
        }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();
            if (this.HeaderStyle!=null)
            {
                this.HeaderStyle.BindingContext = this.BindingContext;
            }
            if (ActualColumns != null)
            {
                foreach (var column in ActualColumns)
                {
                    column.BindingContext = this.BindingContext;
                    if (column.ErrorBarSettings != null)
                    {
                        column.ErrorBarSettings.BindingContext = this.BindingContext;
                    }
                }
            }
            if (this.Columns != null)
            {
                foreach (var column in this.Columns)
                {
                    column.BindingContext = this.BindingContext;
                    if (column.ErrorBarSettings != null)
                    {
                        column.ErrorBarSettings.BindingContext = this.BindingContext;
                    }
                }
            }
        }

        object Microsoft.Maui.IContentView.Content => grid;

        IView Microsoft.Maui.IContentView.PresentedContent => grid;

        Thickness Microsoft.Maui.IPadding.Padding => Thickness.Zero;

        Microsoft.Maui.Graphics.Size Microsoft.Maui.IContentView.CrossPlatformMeasure(double widthConstraint, double heightConstraint)
        {
            var actualWidth = double.IsFinite(widthConstraint) ? widthConstraint : MinimumWidthRequest;
            var actualHeight = double.IsFinite(heightConstraint) ? heightConstraint : MinimumHeightRequest;
            this.ActualColumnHeight = actualHeight;

            SetWidthToKanban(actualWidth);
            return this.MeasureContent(actualWidth, actualHeight);
        }

        Microsoft.Maui.Graphics.Size Microsoft.Maui.IContentView.CrossPlatformArrange(Rect bounds)
        {
            this.ArrangeContent(bounds);
            return bounds.Size;
        }

        /// <summary>
        /// Invokes when the handler is connected and disconnected.
        /// </summary>
        protected override void OnHandlerChanged()
        {
            if (Handler == null)
            {
                Dispose();
            }
        }

        #endregion
        #region Implicit Methods
        void InitializeKanbanItems()
        {
            this.dataManager = new KanbanDataManager();
            this.dataManager.ColumnKey = this.ColumnMappingPath;
            this.dataManager.SwimlaneKey = this.SwimlaneKey;
            InternalActualColumns = new KanbanColumnCollection();

            grid = new Grid();
            this.scrollView = new ScrollView()
            {
                Orientation = ScrollOrientation.Horizontal,
                HorizontalScrollBarVisibility = ScrollBarVisibility.Default,
                HorizontalOptions = LayoutOptions.Start
            };
            this.AddLogicalChild(grid);
            this.KanbanColumnLayout = new KanbanColumnLayout(this);
            dragAndDropController = new DragAndDropController(this);
            this.KanbanColumnLayout.HorizontalOptions = LayoutOptions.Start;
            grid.Children.Add(this.scrollView);
            this.scrollView.Content = this.KanbanColumnLayout;
            grid.IgnoreSafeArea = true;
            this.KanbanColumnLayout.IgnoreSafeArea = true;
            this.WireEvents();
        }

        void SetParentSettings()
        {
            if (this.HeaderStyle != null)
            {
                HeaderStyle.Parent = this;
            }
        }

        /// <summary>
        /// To wire the events
        /// </summary>
        void WireEvents()
        {
            if (this.InternalActualColumns != null)
            {
                this.InternalActualColumns.CollectionChanged += OnInternalActualColumnsCollectionChanged;
            }

            if (this.Columns != null)
            {
                this.Columns.CollectionChanged += this.OnColumnsCollectionChanged;
            }

            if (this.HeaderStyle != null)
            {
                this.HeaderStyle.PropertyChanged += OnHeaderStylePropertyChanged;
            }

            var gestureRecognizer = new DropGestureRecognizer();
            gestureRecognizer.DragOver += OnCardDragOver;
            this.GestureRecognizers.Add(gestureRecognizer);
        }

        /// <summary>
        /// To unwire the events from the Gestures.
        /// </summary>
        void UnWireEvents()
        {
            if (ItemsSource != null)
            {
                foreach (var item in ItemsSource)
                {
                    UnWireKanbanItemPropertyChanged(item);
                }
            }
            if (this.InternalActualColumns != null)
            {
                this.InternalActualColumns.CollectionChanged -= this.OnInternalActualColumnsCollectionChanged;
            }

            if (this.Columns != null)
            {
                this.Columns.CollectionChanged -= this.OnColumnsCollectionChanged;
            }

            if (this.HeaderStyle != null)
            {
                this.HeaderStyle.PropertyChanged -= OnHeaderStylePropertyChanged;
            }

            foreach (var gesture in this.GestureRecognizers.OfType<DropGestureRecognizer>())
            {
                gesture.DragOver -= OnCardDragOver;
            }
        }

        void WireKanbanItemPropertyChanged(object item)
        {
            if (item is KanbanModel kanbanModel)
            {
                kanbanModel.PropertyChanged += OnKanbanModelPropertyChanged;
            }
            else if (item is INotifyPropertyChanged customItem)
            {
                customItem.PropertyChanged += OnCustomModelPropertyChanged;
            }
        }

        void UnWireKanbanItemPropertyChanged(object item)
        {
            if (item is KanbanModel kanbanModel)
            {
                kanbanModel.PropertyChanged -= OnKanbanModelPropertyChanged;
            }
            else if (item is INotifyPropertyChanged customItem)
            {
                customItem.PropertyChanged -= OnCustomModelPropertyChanged;
            }
        }

        ResourceDictionary IParentThemeElement.GetThemeDictionary()
        {
            return new Syncfusion.Maui.Kanban.SfKanbanStyles();
        }

        void IThemeElement.OnControlThemeChanged(string oldTheme, string newTheme)
        {

        }

        void IThemeElement.OnCommonThemeChanged(string oldTheme, string newTheme)
        {

        }

        /// <summary>
        /// To add the draggable cardview to the layout.
        /// </summary>
        void IDragAndDropInfo.AddDraggableCardView(DragCardView cardView)
        {
            if (this.grid == null || cardView == null)
            {
                return;
            }
            if (this.grid.Contains(this.dragCardLayout))
            {
                return;
            }
            dragCardLayout = new AbsoluteLayout()
            {
                IgnoreSafeArea = true,
                InputTransparent = true
            };
            dragCardLayout.Add(cardView);
            this.grid.Add(dragCardLayout);
        }

        /// <summary>
        /// To remove the dragged cardview from layout.
        /// </summary>
        void IDragAndDropInfo.RemoveDraggableCardView(DragCardView cardView)
        {
            if (this.grid == null || this.dragCardLayout == null || cardView == null)
            {
                return;
            }
            if (!this.dragCardLayout.Children.Contains(cardView))
            {
                return;
            }
            this.dragCardLayout.Children.Remove(cardView);

            if (cardView.Handler != null && cardView.Handler.PlatformView != null)
            {
                cardView.Handler.DisconnectHandler();
            }
            this.grid.Children.Remove(this.dragCardLayout);
            if (this.dragCardLayout.Handler != null && this.dragCardLayout.Handler.PlatformView != null)
            {
                this.dragCardLayout.Handler.DisconnectHandler();
            }
        }

        /// <summary>
        /// To update the scrolling position during dragging
        /// </summary>
        void IDragAndDropInfo.UpdateScrollOnDrag(Rect bounds, Point position)
        {
            if (this.scrollView == null || position == Point.Zero)
            {
                return;
            }

            double x = this.scrollView.ScrollX;
            double y = this.scrollView.ScrollY;
            double actualwidth = this.scrollView.Frame.Width;
            double visibilityWidth = bounds.Width / 5;
            if (this.scrollView.Width > 0)
            {
                double totalScrollWidth = this.scrollView.ContentSize.Width - this.scrollView.Width;

                if (x + 10 > totalScrollWidth)
                {
                    x = totalScrollWidth > 0 ? totalScrollWidth : 0;
                }
                else if (x - 10 < 0)
                {
                    x = 0;
                }
            }

            if (position.X <= visibilityWidth)
            {
                x = Math.Max((x - 10), 0);
                this.scrollView.ScrollToAsync(x, y, false);
            }
            else if ((position.X + visibilityWidth) >= actualwidth)
            {
                this.scrollView.ScrollToAsync(x + 10, y, false);
            }
            position.X += x;
            position.Y += y;
            this.KanbanColumnLayout?.UpdateScrollOnDrag(bounds, position);
        }

        /// <summary>
        /// To get the actual position of the drag point relative to the kanban's grid
        /// </summary>
        Point IDragAndDropInfo.GetActualPosition(DragEventArgs args)
        {
            return args.GetPosition(this.grid) ?? default(Point);
        }

        /// <summary>
        /// To get the actual child position of the desired view relative to the KanbanColumnLayout
        /// </summary>
        Point IDragAndDropInfo.GetActualChildPosition(DragEventArgs args)
        {
            if (this.KanbanColumnLayout == null || this.grid == null || this.scrollView == null)
            {
                return default(Point);
            }
            Point position = args.GetPosition(this.grid) ?? default(Point);
            position.X += this.scrollView.ScrollX;
            return this.KanbanColumnLayout.GetActualChildPosition(args, position) ?? default(Point);
        }

        /// <summary>
        /// To get the actual child position of the desired view relative to the KanbanColumnLayout
        /// </summary>
        Point IDragAndDropInfo.GetActualChildPosition(DragStartingEventArgs args)
        {
            if (this.KanbanColumnLayout == null || this.grid == null || this.scrollView == null)
            {
                return default(Point);
            }
            Point position = args.GetPosition(this.grid) ?? default(Point);
            position.X += this.scrollView.ScrollX;
            return this.KanbanColumnLayout.GetActualChildPosition(args, position) ?? default(Point);
        }

        /// <summary>
        /// To remove the specified cardViewItem
        /// </summary>
        void IDragAndDropInfo.RemoveCardItemView(CardItemView cardItem, KanbanColumn column, Point position, bool isAnimated)
        {
            if (this.KanbanColumnLayout == null || cardItem == null || column == null || column.ColumnView == null)
            {
                return;
            }

            this.KanbanColumnLayout.RemoveCardView(cardItem, column.ColumnView, position, isAnimated);
        }

        /// <summary>
        /// To remove the placeholder view
        /// </summary>
        void IDragAndDropInfo.RemovePlaceholderView()
        {
            this.KanbanColumnLayout?.RemovePlaceholderView();
        }

        /// <summary>
        /// To add the cardvViewItem in the specified column at specified position
        /// </summary>
        void IDragAndDropInfo.AddCardItemView(CardItemView cardItem, KanbanColumn column, Point position, bool isAnimated)
        {
            if (this.KanbanColumnLayout == null || cardItem == null || column == null || column.ColumnView == null)
            {
                return;
            }

            this.KanbanColumnLayout.AddCardView(cardItem, column.ColumnView, position, isAnimated);
        }

        /// <summary>
        /// To update the multicategory placeholder view.
        /// </summary>
        void IDragAndDropInfo.UpdateMultiCategoryPlaceholderView(KanbanColumn column, bool canShow)
        {
            if (this.KanbanColumnLayout == null || column == null)
            {
                return;
            }

            this.KanbanColumnLayout.UpdateMultiCategoryPlaceholderView(column, canShow);
        }

        /// <summary>
        /// To reset the cardview item when canceling drag drop operation.
        /// </summary>
        void IDragAndDropInfo.ResetCardItemView(CardItemView cardItem, KanbanColumn column, int cardIndex)
        {
            if (this.KanbanColumnLayout == null || cardItem == null || column == null || column.ColumnView == null)
            {
                return;
            }

            this.KanbanColumnLayout.ResetCardItemView(cardItem, column.ColumnView, cardIndex);
        }

        /// <summary>
        /// Reset the drag screening view in the layout.
        /// </summary>
        void IDragAndDropInfo.ResetCardItemView()
        {
            this.KanbanColumnLayout?.ResetCardItemView();
        }

        /// <summary>
        /// To handle the DragEnter event.
        /// </summary>
        bool IDragAndDropInfo.RaiseDragEnterEvent(KanbanDragEnterEventArgs args)
        {
            this.DragEnter?.Invoke(this, args);
            return args.Cancel;
        }

        /// <summary>
        /// To handle the DragStart event
        /// </summary>
        bool IDragAndDropInfo.RaiseDragStartEvent(KanbanDragStartEventArgs args)
        {
            this.DragStart?.Invoke(this, args);
            return args.Cancel;
        }

        /// <summary>
        /// To handle the DragOver event
        /// </summary>
        bool IDragAndDropInfo.RaiseDragOverEvent(KanbanDragOverEventArgs args)
        {
            this.DragOver?.Invoke(this, args);
            return args.Cancel;
        }

        /// <summary>
        /// To handle the DragLeave event
        /// </summary>
        void IDragAndDropInfo.RaiseDragLeaveEvent(KanbanDragLeaveEventArgs args)
        {
            this.DragLeave?.Invoke(this, args);
        }

        /// <summary>
        /// To handle the DragEnd event
        /// </summary>
        bool IDragAndDropInfo.RaiseDragEndEvent(KanbanDragEndEventArgs args)
        {
            this.DragEnd?.Invoke(this, args);
            return args.Cancel;
        }

        /// <summary>
        /// To handle the KanbanCardTapped event
        /// </summary>
        void ICardViewInfo.RaiseCardTappedEvent(KanbanCardTappedEventArgs args)
        {
            this.CardTapped?.Invoke(this, args);
        }

        /// <summary>
        /// To get the column and card index from the desired locations
        /// </summary>
        void IDragAndDropInfo.GetColumnAndCardIndex(Point position, Point childPosition, out KanbanColumn? column, out int cardIndex)
        {
            if (this.KanbanColumnLayout == null || this.scrollView == null)
            {
                column = null;
                cardIndex = -1;
            }
            else
            {
                position.X += this.scrollView.ScrollX;
                KanbanColumnView? columnView = this.KanbanColumnLayout.GetKanbanColumnView(position);
                if (columnView == null)
                {
                    column = null;
                    cardIndex = -1;
                }
                else
                {
                    int index = this.KanbanColumnLayout.GetCurrentCardIndex(columnView, childPosition);
                    column = columnView.KanbanColumn;
                    cardIndex = index;
                }
            }
        }

        /// <summary>
        /// To get the column view and index from the card view object.
        /// </summary>
        void ICardViewInfo.GetTappedCardDetails(object item, out KanbanColumn? column, out int cardIndex)
        {
            if (this.KanbanColumnLayout == null)
            {
                column = null;
                cardIndex = -1;
            }
            else
            {
                this.KanbanColumnLayout.GetTappedCardDetails(item, out column, out cardIndex);
            }
        }
        #endregion
        #region Event Handler

        void OnCardDragOver(object? sender, DragEventArgs e)
        {
            dragAndDropController?.ProcessOnDragOver(this, e);
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// To insert the Data into the specified column.
        /// </summary>
        void AddDataToColumn(object data, int index)
        {
            if (this.dataManager == null || this.dataManager.Records == null || this.InternalActualColumns == null)
            {
                return;
            }
            WireKanbanItemPropertyChanged(data);
            KanbanModel actualData = KanbanHelper.GetActualKanbanModel(data);
            object actualValue = actualData.Data ?? actualData;
            object? currentCardKey = this.dataManager.GetValueFromItem(actualValue, this.ColumnMappingPath);
            foreach (var column in this.InternalActualColumns)
            {
                SwimlaneRecord record = this.dataManager.Records.FirstOrDefault() ?? new SwimlaneRecord()
                {
                    ColumnRecords = new ObservableCollection<ColumnRecord>()
                };
                if (currentCardKey == null || column.Categories == null || !column.Categories.Contains(currentCardKey))
                {
                    continue;
                }
                var columnRecord = record.ColumnRecords.FirstOrDefault(record => record.Key?.Equals(currentCardKey) ?? false) ?? new ColumnRecord()
                {
                    Key = currentCardKey,
                    CardCollection = new ObservableCollection<object>()
                };
                if (!record.ColumnRecords.Contains(columnRecord))
                {
                    record.ColumnRecords.Add(columnRecord);
                }
                if (!this.dataManager.Records.Contains(record))
                {
                    this.dataManager.Records.Add(record);
                }

                if (columnRecord.CardCollection == null)
                {
                    continue;
                }
                bool contains = actualData.Data != null ? columnRecord.CardCollection.OfType<KanbanModel>().Any(x => x.Data == actualValue) : columnRecord.CardCollection.Contains(actualData);
                if (contains)
                {
                    continue;
                }
                if (index !=-1 && index < columnRecord.CardCollection.Count)
                {
                    columnRecord.CardCollection.Insert(index, actualData);
                }
                else
                {
                    columnRecord.CardCollection.Add(actualData);
                    index = -1;
                }
                if (this.dragAndDropController != null && this.dragAndDropController.IsCategoryChanged)
                {
                    return;
                }

                column.ColumnView?.UpdateCardItemView(actualData, true, index);
            }
        }

        void CreateNewColumn(object data, int index)
        {
            if (this.dataManager == null || this.InternalActualColumns == null)
            {
                return;
            }

            WireKanbanItemPropertyChanged(data);
            KanbanModel actualData = KanbanHelper.GetActualKanbanModel(data);
            SwimlaneRecord record = this.dataManager.Records.FirstOrDefault() ?? new SwimlaneRecord()
            {
                ColumnRecords = new ObservableCollection<ColumnRecord>()
            };

            var columnRecord = new ColumnRecord()
            {
                Key = this.dataManager.GetValueFromItem(actualData.Data ?? actualData, this.ColumnMappingPath),
                CardCollection = new ObservableCollection<object>()
                {
                    actualData
                }
            };
            if (!record.ColumnRecords.Contains(columnRecord))
            {
                record.ColumnRecords.Add(columnRecord);
            }
            if (!this.dataManager.Records.Contains(record))
            {
                this.dataManager.Records.Add(record);
            }

            var column = new KanbanColumn();
            column.UpdateColumnView(this, columnRecord.CardCollection);
            column.Kanban = this;
            column.PropertyChanged += this.OnKanbanColumnPropertyChanged;
            if (column.ErrorBarSettings != null)
            {
                column.ErrorBarSettings.PropertyChanged += this.OnErrorBarSettingsPropertyChanged;
            }
            if (columnRecord.CardCollection != null)
            {
                object categories = this.dataManager.GetValueFromItem(data, this.ColumnMappingPath);
                if (categories != null)
                {
                    column.Categories = new List<object>() { categories };
                    column.Title = categories.ToString() ?? string.Empty;
                    column.ColumnView?.ExpandedView?.UpdateColumnItemsCount();
                }
            }

            if (index < this.InternalActualColumns.Count)
            {
                KanbanColumnLayout?.Children.Insert(index, column.ColumnView);
                this.InternalActualColumns.Insert(index, column);
            }
            else
            {
                KanbanColumnLayout?.Children.Add(column.ColumnView);
                this.InternalActualColumns.Add(column);
            }
        }

        void InsertCard(object data, int index)
        {
            if (this.AutoGenerateColumns && !IsExistingColumn(data))
            {
                CreateNewColumn(data, index);
            }
            else
            {
                this.AddDataToColumn(data, index);
            }
        }

        bool IsExistingColumn(object data)
        {
            if (this.dataManager == null || this.InternalActualColumns == null)
            {
                return false;
            }
            object? currentKey = dataManager?.GetValueFromItem(data, this.ColumnMappingPath);
            foreach (var column in this.InternalActualColumns)
            {
                if (column.Categories != null)
                {
                    foreach (var category in column.Categories)
                    {
                        if (currentKey != null && currentKey.Equals(category))
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// To remove the row/card from the specified column.
        /// </summary>
        void RemoveDataFromColumn(object data, bool categoryChanged = false)
        {
            if (this.dataManager == null || this.dataManager.Records == null)
            {
                return;
            }
            UnWireKanbanItemPropertyChanged(data);
            object? currentCardKeyValue = this.dataManager.GetValueFromItem(data, this.ColumnMappingPath);

            var record = this.dataManager.Records.First();
            if (record.ColumnRecords == null)
            {
                return;
            }

            if (categoryChanged)
            {
                RemoveCardsOnCategoryChange(record, currentCardKeyValue);
            }
            else
            {
                var columnsWithData = record.ColumnRecords.Where(item=>item.Key != null &&item.Key.Equals(currentCardKeyValue)).ToList();

                foreach (var columnRecord in columnsWithData)
                {
                    if (columnRecord.CardCollection != null && this.InternalActualColumns != null)
                    {
                        KanbanModel actualModel =KanbanHelper.GetActualKanbanModel(data);
                        object? item = actualModel.Data != null ? columnRecord.CardCollection.OfType<KanbanModel>().FirstOrDefault(x => Equals(x.Data, data)) : data;
                        if (item == null)
                        {
                            return;
                        }
                        columnRecord.CardCollection.Remove(item);

                        foreach (var column in this.InternalActualColumns)
                        {
                            if (currentCardKeyValue != null && column.Categories != null && column.Categories.Contains(currentCardKeyValue))
                            {
                                column.ColumnView?.UpdateCardItemView(item, false, -1);
                            }
                        }
                    }
                }
            }
        }

        void RemoveCardsOnCategoryChange(SwimlaneRecord item, object key)
        {
            if (this.InternalActualColumns == null || item?.ColumnRecords == null || key == null)
            {
                return;
            }
            foreach (var columnRecord in item.ColumnRecords)
            {
                if (columnRecord == null || columnRecord.Key == null || columnRecord.CardCollection == null || object.Equals(columnRecord.Key, key))
                {
                    continue;
                }
                for (int i = 0; i <= columnRecord.CardCollection.Count - 1; i++)
                {
                    if (columnRecord.CardCollection[i] is not KanbanModel kanbanModel)
                    {
                        continue;
                    }
                    object value = kanbanModel.Data != null ? this.dataManager?.GetValueFromItem(kanbanModel.Data, this.ColumnMappingPath) : kanbanModel.Category;
                    var isSameColumn = object.Equals(value, key);
                    if (!isSameColumn)
                    {
                        continue;
                    }

                    if (this.dragAndDropController != null && this.dragAndDropController.IsCategoryChanged)
                    {
                        return;
                    }

                    foreach (var existingColumn in this.InternalActualColumns)
                    {
                        if (existingColumn.Categories != null && existingColumn.Categories.Contains(columnRecord.Key))
                        {
                            existingColumn.ColumnView?.UpdateCardItemView(kanbanModel, false, -1);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// To handle the collection changed event of the columns.
        /// </summary>
        void OnColumnsCollectionChanged(object? sender, NotifyCollectionChangedEventArgs e)
        {
            if (this.AutoGenerateColumns)
            {
                return;
            }
            e.Apply((obj, index, isTrue) => UpdateCustomColumn(obj!, index),// OnAdd
            (obj, index) => RemoveCustomColumn(obj!),   // OnRemove
            ResetColumn);
            KanbanColumnLayout?.UpdateLayout();
        }

        /// <summary>
        /// To clear and reset the kanban columns
        /// </summary>
        void ResetColumn()
        {
            if (KanbanColumnLayout == null || InternalActualColumns == null)
            {
                return;
            }
            KanbanColumnLayout.Children.Clear();
            foreach (var column in InternalActualColumns)
            {
                column.PropertyChanged -= this.OnKanbanColumnPropertyChanged;
                if (column.ErrorBarSettings != null)
                {
                    column.ErrorBarSettings.PropertyChanged -= OnErrorBarSettingsPropertyChanged;
                }
            }

            this.InternalActualColumns.Clear();
        }

        /// <summary>
        /// To update the kanban columns
        /// </summary>
        void UpdateCustomColumn(object data, int index)
        {
            var column = (KanbanColumn)data;
            column.UpdateColumnView(this, null);
            column.PropertyChanged += this.OnKanbanColumnPropertyChanged;
            if (column.ErrorBarSettings != null)
            {
                column.ErrorBarSettings.PropertyChanged += this.OnErrorBarSettingsPropertyChanged;
            }
            column.Kanban = this;
            column.BindingContext = data;
            KanbanColumnLayout?.Children.Insert(index, column.ColumnView);
            InternalActualColumns?.Insert(index, column);
        }

        void RemoveCustomColumn(object data)
        {
            var column = (KanbanColumn)data;
            column.PropertyChanged -= this.OnKanbanColumnPropertyChanged;
            if (column.ErrorBarSettings != null)
            {
                column.ErrorBarSettings.PropertyChanged -= this.OnErrorBarSettingsPropertyChanged;
            }
            KanbanColumnLayout?.Children.Remove(column.ColumnView);
            InternalActualColumns?.Remove(data as KanbanColumn);
        }

        void ResetCard()
        {
            if (this.InternalActualColumns == null)
            {
                return;
            }

            foreach (var column in this.InternalActualColumns)
            {
                if (column != null && this.dataManager != null && this.dataManager.Records != null)
                {
                    SwimlaneRecord? record = this.dataManager.Records.FirstOrDefault();
                    if (record != null && record.ColumnRecords != null && column.Categories!=null)
                    {
                        ColumnRecord? r = record.ColumnRecords.FirstOrDefault(r => r != null && r.Key != null && column.Categories.Contains(r.Key));
                        if (r != null && r.CardCollection != null)
                        {
                            foreach (var item in r.CardCollection)
                            {
                                this.UnWireKanbanItemPropertyChanged(item);
                            }
                            r.CardCollection.Clear();
                            column.UpdateColumnView(this, r.CardCollection);
                        }
                        column.ColumnView?.ClearKanbanColumnViews();
                    }
                }
            }
        }

        /// <summary>
        /// To handle the collection changed event of the itemssource.
        /// </summary>
        void OnItemsSourceCollectionChanged(object? sender, NotifyCollectionChangedEventArgs e)
        {
            e.Apply((obj, index, isTrue) =>
            {
                InsertCard(obj!, index);
            },
            (obj, index) =>
            {
                 RemoveDataFromColumn(obj!);
            }, ResetCard);
        }

        /// <summary>
        /// To handle the collection changed event of the columns.
        /// </summary>
        void OnInternalActualColumnsCollectionChanged(object? sender, NotifyCollectionChangedEventArgs e)
        {
            SetWidthToKanban(this.Bounds.Width);
            if (this.InternalActualColumns != null)
            {
                ActualColumns = new ReadOnlyObservableCollection<KanbanColumn>(this.InternalActualColumns);
            }
        }

        /// <summary>
        /// To generate the columns when the  collection is set to columns property
        /// </summary>
        void GenerateCustomColumn()
        {
            if (this.InternalActualColumns == null)
            {
                return;
            }

            if (this.Columns != null && this.Columns.Count != this.InternalActualColumns.Count)
            {
                foreach (KanbanColumn customColumn in this.Columns)
                {
                    UpdateCustomColumn(customColumn, this.Columns.IndexOf(customColumn));
                }
            }

            foreach (var column in this.InternalActualColumns)
            {
                MapColumnRecords(column);
            }
        }

        /// <summary>
        /// To generate the columns when the ItemsSource is set to columns.
        /// </summary>
        void GenerateAutoColumns()
        {
            if (this.dataManager == null || this.dataManager.Records == null || this.InternalActualColumns == null || this.dataManager.Records.Count == 0)
            {
                return;
            }

            var record = this.dataManager.Records.First();
            if (record == null || record.ColumnRecords == null)
            {
                return;
            }
            foreach (var item in record.ColumnRecords)
            {
                if (ShouldSkipColumn(item))
                {
                    foreach (var column in this.InternalActualColumns)
                    {
                        if (item.Key != null && column.Categories != null && column.Categories.Contains(item.Key))
                        {
                            column.UpdateColumnView(this, item.CardCollection);
                        }
                        if (item.CardCollection != null)
                        {
                            column.ColumnView?.ExpandedView?.UpdateColumnItemsCount();
                        }
                    }
                    continue;
                }

                var kanbanColumn = CreateKanbanColumn(item);
                kanbanColumn.PropertyChanged += this.OnKanbanColumnPropertyChanged;
                if (kanbanColumn.ErrorBarSettings != null)
                {
                    kanbanColumn.ErrorBarSettings.PropertyChanged += OnErrorBarSettingsPropertyChanged;
                }
                KanbanColumnLayout?.Children.Add(kanbanColumn.ColumnView);
                this.InternalActualColumns.Add(kanbanColumn);
            }
        }

        bool ShouldSkipColumn(ColumnRecord item)
        {
            if (this.InternalActualColumns == null || item == null)
            {
                return true;
            }

            if (item.Key == null)
            {
                return true;
            }
            return this.InternalActualColumns.Any(existingColumn => existingColumn.Categories?.Contains(item.Key) ?? false);
        }

        KanbanColumn CreateKanbanColumn(ColumnRecord item)
        {
            var column = new KanbanColumn()
            {
                Kanban = this,
            };
            column.UpdateColumnView(this, item.CardCollection);

            if (item.Key != null)
            {
                column.Categories = new List<object>() { item.Key };
                column.Title = item.Key.ToString() ?? string.Empty;
            }

            if (item.CardCollection != null)
            {
                column.ColumnView?.ExpandedView?.UpdateColumnItemsCount();
            }
            return column;
        }

        void SetWidthToKanban(double actualWidth)
        {
            if (this.InternalActualColumns?.Count > 0 && !double.IsNaN(actualWidth) && actualWidth >= 0)
            {
                if (double.IsNaN(ColumnWidth))
                {
                    SmartColumnWidth(actualWidth);
                }
                else
                {
                    // If column width is manually set, apply it directly within min and max constraints
                    InternalColumnWidth = Math.Max(MinimumColumnWidth, Math.Min(MaximumColumnWidth, ColumnWidth));
                }
            }
        }

        void SmartColumnWidth(double actualWidth)
        {
            double max = Math.Max(MaximumColumnWidth, MinimumColumnWidth);
            double min = Math.Min(MaximumColumnWidth, MinimumColumnWidth);
            double diff = Math.Abs(max - min);
            double width = 0;
            double estimatedIdeal = 0;
            if (DeviceInfo.Idiom == DeviceIdiom.Tablet || DeviceInfo.Idiom == DeviceIdiom.Desktop)
            {
                estimatedIdeal = min + (diff / 2);
            }
            else if (DeviceInfo.Idiom == DeviceIdiom.Phone)
            {
                estimatedIdeal = min + (diff / 4);
            }

            double offset = estimatedIdeal * 0.15;

            double availableWidth = actualWidth - offset;
            var estimatedColumns = Math.Round(availableWidth / estimatedIdeal);
            if (estimatedColumns >= this.InternalActualColumns?.Count)
            {
                width = actualWidth / estimatedColumns;
            }
            else
            {
                width = availableWidth / estimatedColumns;
            }

            // Clamp the calculated width between min and max bounds
            width = Math.Max(min, Math.Min(max, width));

            InternalColumnWidth = width;
        }

        /// <summary>
        /// To dispose the Kanban data member of Kanban.
        /// </summary>
        void Dispose()
        {
            UnWireEvents();
            if (this.scrollView != null)
            {
                this.scrollView.Handler?.DisconnectHandler();
                this.scrollView = null;
            }
            if (this.grid != null)
            {
                foreach (var child in this.grid.Children)
                {
                    child.Handler?.DisconnectHandler();
                }
                this.grid.Children.Clear();
                this.grid = null;
            }

            if (this.dragAndDropController != null)
            {
                this.dragAndDropController.Dispose();
                this.dragAndDropController = null;
            }

            if (this.KanbanColumnLayout != null)
            {
                this.KanbanColumnLayout.Dispose();
                this.KanbanColumnLayout.Handler?.DisconnectHandler();
                this.KanbanColumnLayout = null;
            }

            if (this.ActualColumns != null)
            {
                foreach (var column in ActualColumns)
                {
                    column.Dispose();
                }
                this.ActualColumns = null;
            }

            if (this.InternalActualColumns != null)
            {
                foreach (var column in this.InternalActualColumns)
                {
                    column.Dispose();
                }
                this.InternalActualColumns.Clear();
                this.InternalActualColumns = null;
            }

            if (this.Columns != null)
            {
                foreach (var column in Columns)
                {
                    column.Dispose();
                }
                this.Columns.Clear();
            }

            if (this.ItemsSource != null)
            {
                this.ItemsSource = null;
            }

            if (this.GestureRecognizers != null && this.GestureRecognizers.Count > 0)
            {
                this.GestureRecognizers.Clear();
            }

            if (this.Workflows != null)
            {
                this.Workflows.Clear(); 
            }

            if (this.HeaderStyle != null)
            {
                HeaderStyle.Parent = null;
                HeaderStyle = null;
            }

            if (this.ColorModel != null)
            {
                this.ColorModel.Clear();
                this.ColorModel = null;
            }

            if (this.dataManager != null)
            {
                this.dataManager.Dispose();
                this.dataManager = null;
            }
            if (this.dragCardLayout != null)
            {
                this.dragCardLayout.Handler?.DisconnectHandler();
                this.dragCardLayout = null;
            }
        }
        #endregion
    }
}
