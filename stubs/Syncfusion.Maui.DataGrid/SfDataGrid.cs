// Stand-in for Syncfusion.Maui.DataGrid: the data grid. It keeps what callers set, makes a view of
// its items source that applies its sort and group descriptions and summary rows, and builds a
// row view for each row it shows (headers, captions, records, summaries, unbound rows, details).
// Taps that the host or a test delivers to a header, caption or record cell sort, expand or select.
using System.Collections;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Windows.Input;
using Syncfusion.Maui.Core;
using Syncfusion.Maui.Data;
using Syncfusion.Maui.DataGrid.Helper;
using Syncfusion.Maui.GridCommon.ScrollAxis;

namespace Syncfusion.Maui.DataGrid
{
    /// <summary>
    /// A grid of rows and columns over a list of items.
    /// </summary>
    public partial class SfDataGrid : SfView
    {
        /// <summary>Identifies the <see cref="ItemsSource"/> bindable property.</summary>
        public static readonly BindableProperty ItemsSourceProperty =
            BindableProperty.Create(nameof(ItemsSource), typeof(object), typeof(SfDataGrid), null, propertyChanged: (bindable, _, newValue) => ((SfDataGrid)bindable).CreateCollectionView(newValue));

        /// <summary>Identifies the <see cref="AutoGenerateColumnsMode"/> bindable property.</summary>
        public static readonly BindableProperty AutoGenerateColumnsModeProperty =
            BindableProperty.Create(nameof(AutoGenerateColumnsMode), typeof(AutoGenerateColumnsMode), typeof(SfDataGrid), AutoGenerateColumnsMode.None);

        /// <summary>Identifies the <see cref="AutoGenerateRelations"/> bindable property.</summary>
        public static readonly BindableProperty AutoGenerateRelationsProperty =
            BindableProperty.Create(nameof(AutoGenerateRelations), typeof(bool), typeof(SfDataGrid), false);

        /// <summary>Identifies the <see cref="RowHeight"/> bindable property.</summary>
        public static readonly BindableProperty RowHeightProperty =
            BindableProperty.Create(nameof(RowHeight), typeof(double), typeof(SfDataGrid), 48d);

        /// <summary>Identifies the <see cref="HeaderRowHeight"/> bindable property.</summary>
        public static readonly BindableProperty HeaderRowHeightProperty =
            BindableProperty.Create(nameof(HeaderRowHeight), typeof(double), typeof(SfDataGrid), 48d);

        /// <summary>Identifies the <see cref="DefaultColumnWidth"/> bindable property.</summary>
        public static readonly BindableProperty DefaultColumnWidthProperty =
            BindableProperty.Create(nameof(DefaultColumnWidth), typeof(double), typeof(SfDataGrid), 100d);

        /// <summary>Identifies the <see cref="IndentColumnWidth"/> bindable property.</summary>
        public static readonly BindableProperty IndentColumnWidthProperty =
            BindableProperty.Create(nameof(IndentColumnWidth), typeof(double), typeof(SfDataGrid), 35d);

        /// <summary>Identifies the <see cref="ColumnWidthMode"/> bindable property.</summary>
        public static readonly BindableProperty ColumnWidthModeProperty =
            BindableProperty.Create(nameof(ColumnWidthMode), typeof(ColumnWidthMode), typeof(SfDataGrid), ColumnWidthMode.None);

        /// <summary>Identifies the <see cref="HorizontalScrollBarVisibility"/> bindable property.</summary>
        public static readonly BindableProperty HorizontalScrollBarVisibilityProperty =
            BindableProperty.Create(nameof(HorizontalScrollBarVisibility), typeof(ScrollBarVisibility), typeof(SfDataGrid), ScrollBarVisibility.Default);

        /// <summary>Identifies the <see cref="VerticalScrollBarVisibility"/> bindable property.</summary>
        public static readonly BindableProperty VerticalScrollBarVisibilityProperty =
            BindableProperty.Create(nameof(VerticalScrollBarVisibility), typeof(ScrollBarVisibility), typeof(SfDataGrid), ScrollBarVisibility.Default);

        /// <summary>Identifies the <see cref="GridLinesVisibility"/> bindable property.</summary>
        public static readonly BindableProperty GridLinesVisibilityProperty =
            BindableProperty.Create(nameof(GridLinesVisibility), typeof(GridLinesVisibility), typeof(SfDataGrid), GridLinesVisibility.Horizontal);

        /// <summary>Identifies the <see cref="HeaderGridLinesVisibility"/> bindable property.</summary>
        public static readonly BindableProperty HeaderGridLinesVisibilityProperty =
            BindableProperty.Create(nameof(HeaderGridLinesVisibility), typeof(GridLinesVisibility), typeof(SfDataGrid), GridLinesVisibility.Horizontal);

        /// <summary>Identifies the <see cref="DefaultStyle"/> bindable property.</summary>
        public static readonly BindableProperty DefaultStyleProperty =
            BindableProperty.Create(nameof(DefaultStyle), typeof(DataGridStyle), typeof(SfDataGrid), null, defaultValueCreator: _ => new DataGridStyle());

        /// <summary>Identifies the <see cref="SortingMode"/> bindable property.</summary>
        public static readonly BindableProperty SortingModeProperty =
            BindableProperty.Create(nameof(SortingMode), typeof(DataGridSortingMode), typeof(SfDataGrid), DataGridSortingMode.None);

        /// <summary>Identifies the <see cref="AllowTriStateSorting"/> bindable property.</summary>
        public static readonly BindableProperty AllowTriStateSortingProperty =
            BindableProperty.Create(nameof(AllowTriStateSorting), typeof(bool), typeof(SfDataGrid), false);

        /// <summary>Identifies the <see cref="ShowSortNumbers"/> bindable property.</summary>
        public static readonly BindableProperty ShowSortNumbersProperty =
            BindableProperty.Create(nameof(ShowSortNumbers), typeof(bool), typeof(SfDataGrid), false);

        /// <summary>Identifies the <see cref="GroupingMode"/> bindable property.</summary>
        public static readonly BindableProperty GroupingModeProperty =
            BindableProperty.Create(nameof(GroupingMode), typeof(DataGridGroupingMode), typeof(SfDataGrid), DataGridGroupingMode.Single);

        /// <summary>Identifies the <see cref="GroupCaptionTextFormat"/> bindable property.</summary>
        public static readonly BindableProperty GroupCaptionTextFormatProperty =
            BindableProperty.Create(nameof(GroupCaptionTextFormat), typeof(string), typeof(SfDataGrid), "{ColumnName} : {Key} - {ItemsCount} Items", propertyChanged: (bindable, _, _) => ((SfDataGrid)bindable).RefreshRows());

        /// <summary>Identifies the <see cref="AllowGroupExpandCollapse"/> bindable property.</summary>
        public static readonly BindableProperty AllowGroupExpandCollapseProperty =
            BindableProperty.Create(nameof(AllowGroupExpandCollapse), typeof(bool), typeof(SfDataGrid), false);

        /// <summary>Identifies the <see cref="CaptionSummaryRow"/> bindable property.</summary>
        public static readonly BindableProperty CaptionSummaryRowProperty =
            BindableProperty.Create(nameof(CaptionSummaryRow), typeof(DataGridSummaryRow), typeof(SfDataGrid), null, propertyChanged: (bindable, _, _) => ((SfDataGrid)bindable).ApplyDescriptions());

        /// <summary>Identifies the <see cref="SelectionMode"/> bindable property.</summary>
        public static readonly BindableProperty SelectionModeProperty =
            BindableProperty.Create(nameof(SelectionMode), typeof(DataGridSelectionMode), typeof(SfDataGrid), DataGridSelectionMode.None, propertyChanged: OnSelectionModeChanged);

        /// <summary>Identifies the <see cref="SelectionUnit"/> bindable property.</summary>
        public static readonly BindableProperty SelectionUnitProperty =
            BindableProperty.Create(nameof(SelectionUnit), typeof(DataGridSelectionUnit), typeof(SfDataGrid), DataGridSelectionUnit.Row);

        /// <summary>Identifies the <see cref="NavigationMode"/> bindable property.</summary>
        public static readonly BindableProperty NavigationModeProperty =
            BindableProperty.Create(nameof(NavigationMode), typeof(DataGridNavigationMode), typeof(SfDataGrid), DataGridNavigationMode.Cell);

        /// <summary>Identifies the <see cref="SelectedRows"/> bindable property.</summary>
        public static readonly BindableProperty SelectedRowsProperty =
            BindableProperty.Create(nameof(SelectedRows), typeof(ObservableCollection<object>), typeof(SfDataGrid), null, BindingMode.TwoWay, defaultValueCreator: _ => new ObservableCollection<object>());

        /// <summary>Identifies the <see cref="SelectedRow"/> bindable property.</summary>
        public static readonly BindableProperty SelectedRowProperty =
            BindableProperty.Create(nameof(SelectedRow), typeof(object), typeof(SfDataGrid), null, BindingMode.TwoWay);

        /// <summary>Identifies the <see cref="SelectedIndex"/> bindable property.</summary>
        public static readonly BindableProperty SelectedIndexProperty =
            BindableProperty.Create(nameof(SelectedIndex), typeof(int), typeof(SfDataGrid), -1, BindingMode.TwoWay, propertyChanged: (bindable, _, _) => ((SfDataGrid)bindable).ApplySelectedIndex());

        /// <summary>Identifies the <see cref="DetailsViewPadding"/> bindable property.</summary>
        public static readonly BindableProperty DetailsViewPaddingProperty =
            BindableProperty.Create(nameof(DetailsViewPadding), typeof(Thickness), typeof(SfDataGrid), default(Thickness));

        /// <summary>Identifies the <see cref="AllowLoadMore"/> bindable property.</summary>
        public static readonly BindableProperty AllowLoadMoreProperty =
            BindableProperty.Create(nameof(AllowLoadMore), typeof(bool), typeof(SfDataGrid), false, propertyChanged: (bindable, _, _) => ((SfDataGrid)bindable).RefreshRows());

        /// <summary>Identifies the <see cref="LoadMoreCommand"/> bindable property.</summary>
        public static readonly BindableProperty LoadMoreCommandProperty =
            BindableProperty.Create(nameof(LoadMoreCommand), typeof(ICommand), typeof(SfDataGrid), null);

        private readonly Button loadMoreView = new() { Text = "Load More Items" };

        private ICollectionViewAdv? view;

        private bool isLoaded;

        private bool isSelecting;

        /// <summary>
        /// Initializes a new instance of the <see cref="SfDataGrid"/> class.
        /// </summary>
        public SfDataGrid()
        {
            this.loadMoreView.SetBinding(Button.CommandProperty, new Binding(nameof(this.LoadMoreCommand), source: this));
            NotifyCollectionChangedEventHandler refreshRows = (_, _) => this.RefreshRows();
            NotifyCollectionChangedEventHandler applyDescriptions = (_, _) => this.ApplyDescriptions();
            this.Columns.CollectionChanged += refreshRows;
            this.StackedHeaderRows.CollectionChanged += refreshRows;
            this.UnboundRows.CollectionChanged += refreshRows;
            this.DetailsViewDefinition.CollectionChanged += refreshRows;
            this.SortColumnDescriptions.CollectionChanged += applyDescriptions;
            this.GroupColumnDescriptions.CollectionChanged += applyDescriptions;
            this.GroupSummaryRows.CollectionChanged += applyDescriptions;
            this.TableSummaryRows.CollectionChanged += applyDescriptions;
        }

        /// <summary>
        /// Occurs once, when the grid is first shown in a window.
        /// </summary>
        public event EventHandler? DataGridLoaded;

        /// <summary>
        /// Occurs when the grid needs the value of an unbound row's cell.
        /// </summary>
        public event EventHandler<DataGridUnboundRowEventArgs>? QueryUnboundRow;

        /// <summary>Gets or sets the items the grid shows: a list, or a view such as a pager's.</summary>
        public object ItemsSource
        {
            get => this.GetValue(ItemsSourceProperty);
            set => this.SetValue(ItemsSourceProperty, value);
        }

        /// <summary>Gets or sets whether the grid makes columns of its own.</summary>
        public AutoGenerateColumnsMode AutoGenerateColumnsMode
        {
            get => (AutoGenerateColumnsMode)this.GetValue(AutoGenerateColumnsModeProperty);
            set => this.SetValue(AutoGenerateColumnsModeProperty, value);
        }

        /// <summary>Gets or sets a value indicating whether details views are made from the items' list properties.</summary>
        public bool AutoGenerateRelations
        {
            get => (bool)this.GetValue(AutoGenerateRelationsProperty);
            set => this.SetValue(AutoGenerateRelationsProperty, value);
        }

        /// <summary>Gets or sets the height of the rows.</summary>
        public double RowHeight
        {
            get => (double)this.GetValue(RowHeightProperty);
            set => this.SetValue(RowHeightProperty, value);
        }

        /// <summary>Gets or sets the height of the header row.</summary>
        public double HeaderRowHeight
        {
            get => (double)this.GetValue(HeaderRowHeightProperty);
            set => this.SetValue(HeaderRowHeightProperty, value);
        }

        /// <summary>Gets or sets the width of a column whose width is not found otherwise.</summary>
        public double DefaultColumnWidth
        {
            get => (double)this.GetValue(DefaultColumnWidthProperty);
            set => this.SetValue(DefaultColumnWidthProperty, value);
        }

        /// <summary>Gets or sets the width of a group level's indent column.</summary>
        public double IndentColumnWidth
        {
            get => (double)this.GetValue(IndentColumnWidthProperty);
            set => this.SetValue(IndentColumnWidthProperty, value);
        }

        /// <summary>Gets or sets how column widths are found.</summary>
        public ColumnWidthMode ColumnWidthMode
        {
            get => (ColumnWidthMode)this.GetValue(ColumnWidthModeProperty);
            set => this.SetValue(ColumnWidthModeProperty, value);
        }

        /// <summary>Gets or sets when the horizontal scroll bar shows.</summary>
        public ScrollBarVisibility HorizontalScrollBarVisibility
        {
            get => (ScrollBarVisibility)this.GetValue(HorizontalScrollBarVisibilityProperty);
            set => this.SetValue(HorizontalScrollBarVisibilityProperty, value);
        }

        /// <summary>Gets or sets when the vertical scroll bar shows.</summary>
        public ScrollBarVisibility VerticalScrollBarVisibility
        {
            get => (ScrollBarVisibility)this.GetValue(VerticalScrollBarVisibilityProperty);
            set => this.SetValue(VerticalScrollBarVisibilityProperty, value);
        }

        /// <summary>Gets or sets the lines between the cells of the rows.</summary>
        public GridLinesVisibility GridLinesVisibility
        {
            get => (GridLinesVisibility)this.GetValue(GridLinesVisibilityProperty);
            set => this.SetValue(GridLinesVisibilityProperty, value);
        }

        /// <summary>Gets or sets the lines between the header cells.</summary>
        public GridLinesVisibility HeaderGridLinesVisibility
        {
            get => (GridLinesVisibility)this.GetValue(HeaderGridLinesVisibilityProperty);
            set => this.SetValue(HeaderGridLinesVisibilityProperty, value);
        }

        /// <summary>Gets or sets the rows' colours.</summary>
        public DataGridStyle DefaultStyle
        {
            get => (DataGridStyle)this.GetValue(DefaultStyleProperty);
            set => this.SetValue(DefaultStyleProperty, value);
        }

        /// <summary>Gets or sets how tapping headers sorts.</summary>
        public DataGridSortingMode SortingMode
        {
            get => (DataGridSortingMode)this.GetValue(SortingModeProperty);
            set => this.SetValue(SortingModeProperty, value);
        }

        /// <summary>Gets or sets a value indicating whether a third tap on a sorted header removes its sort.</summary>
        public bool AllowTriStateSorting
        {
            get => (bool)this.GetValue(AllowTriStateSortingProperty);
            set => this.SetValue(AllowTriStateSortingProperty, value);
        }

        /// <summary>Gets or sets a value indicating whether sorted headers show their sort order.</summary>
        public bool ShowSortNumbers
        {
            get => (bool)this.GetValue(ShowSortNumbersProperty);
            set => this.SetValue(ShowSortNumbersProperty, value);
        }

        /// <summary>Gets or sets how many columns the grid groups by.</summary>
        public DataGridGroupingMode GroupingMode
        {
            get => (DataGridGroupingMode)this.GetValue(GroupingModeProperty);
            set => this.SetValue(GroupingModeProperty, value);
        }

        /// <summary>Gets or sets the caption of groups: {ColumnName}, {Key} and {ItemsCount} stand for the group's.</summary>
        public string GroupCaptionTextFormat
        {
            get => (string)this.GetValue(GroupCaptionTextFormatProperty);
            set => this.SetValue(GroupCaptionTextFormatProperty, value);
        }

        /// <summary>Gets or sets a value indicating whether tapping a caption expands or collapses its group.</summary>
        public bool AllowGroupExpandCollapse
        {
            get => (bool)this.GetValue(AllowGroupExpandCollapseProperty);
            set => this.SetValue(AllowGroupExpandCollapseProperty, value);
        }

        /// <summary>Gets or sets the summary row shown in group captions instead of the caption format.</summary>
        public DataGridSummaryRow CaptionSummaryRow
        {
            get => (DataGridSummaryRow)this.GetValue(CaptionSummaryRowProperty);
            set => this.SetValue(CaptionSummaryRowProperty, value);
        }

        /// <summary>Gets or sets how tapping rows selects.</summary>
        public DataGridSelectionMode SelectionMode
        {
            get => (DataGridSelectionMode)this.GetValue(SelectionModeProperty);
            set => this.SetValue(SelectionModeProperty, value);
        }

        /// <summary>Gets or sets what a tap selects.</summary>
        public DataGridSelectionUnit SelectionUnit
        {
            get => (DataGridSelectionUnit)this.GetValue(SelectionUnitProperty);
            set => this.SetValue(SelectionUnitProperty, value);
        }

        /// <summary>Gets or sets what the current item moves by.</summary>
        public DataGridNavigationMode NavigationMode
        {
            get => (DataGridNavigationMode)this.GetValue(NavigationModeProperty);
            set => this.SetValue(NavigationModeProperty, value);
        }

        /// <summary>Gets or sets the selected items.</summary>
        public ObservableCollection<object> SelectedRows
        {
            get => (ObservableCollection<object>)this.GetValue(SelectedRowsProperty);
            set => this.SetValue(SelectedRowsProperty, value);
        }

        /// <summary>Gets or sets the item selected last.</summary>
        public object SelectedRow
        {
            get => this.GetValue(SelectedRowProperty);
            set => this.SetValue(SelectedRowProperty, value);
        }

        /// <summary>Gets or sets the index of the item selected last among the records; -1 for none.</summary>
        public int SelectedIndex
        {
            get => (int)this.GetValue(SelectedIndexProperty);
            set => this.SetValue(SelectedIndexProperty, value);
        }

        /// <summary>Gets or sets the space around details views.</summary>
        public Thickness DetailsViewPadding
        {
            get => (Thickness)this.GetValue(DetailsViewPaddingProperty);
            set => this.SetValue(DetailsViewPaddingProperty, value);
        }

        /// <summary>Gets or sets a value indicating whether a load-more view ends the rows.</summary>
        public bool AllowLoadMore
        {
            get => (bool)this.GetValue(AllowLoadMoreProperty);
            set => this.SetValue(AllowLoadMoreProperty, value);
        }

        /// <summary>Gets or sets the command that the load-more view runs.</summary>
        public ICommand LoadMoreCommand
        {
            get => (ICommand)this.GetValue(LoadMoreCommandProperty);
            set => this.SetValue(LoadMoreCommandProperty, value);
        }

        /// <summary>Gets or sets how many record rows make one alternation of row backgrounds.</summary>
        public int AlternationRowCount { get; set; } = 2;

        /// <summary>Gets or sets a value indicating whether groups start expanded.</summary>
        public bool AutoExpandGroups { get; set; } = true;

        /// <summary>Gets the columns.</summary>
        public ColumnCollection Columns { get; } = new();

        /// <summary>Gets the columns the records are sorted by, first key first.</summary>
        public ObservableCollection<SortColumnDescription> SortColumnDescriptions { get; } = new();

        /// <summary>Gets the columns the records are grouped by, outermost first.</summary>
        public ObservableCollection<GroupColumnDescription> GroupColumnDescriptions { get; } = new();

        /// <summary>Gets the summary rows shown below each group's records.</summary>
        public ObservableCollection<DataGridSummaryRow> GroupSummaryRows { get; } = new();

        /// <summary>Gets the summary rows over all records.</summary>
        public ObservableCollection<DataGridTableSummaryRow> TableSummaryRows { get; } = new();

        /// <summary>Gets the header rows above the column headers.</summary>
        public ObservableCollection<DataGridStackedHeaderRow> StackedHeaderRows { get; } = new();

        /// <summary>Gets the rows that hold no item.</summary>
        public ObservableCollection<DataGridUnboundRow> UnboundRows { get; } = new();

        /// <summary>Gets what a record's details view shows.</summary>
        public ObservableCollection<ViewDefinition> DetailsViewDefinition { get; } = new();

        /// <summary>
        /// Gets the view of the items: the records in display order.
        /// </summary>
        public ICollectionViewAdv? View
        {
            get => this.view;
            internal set
            {
                if (this.view != null)
                {
                    this.view.CollectionChanged -= this.OnViewChanged;
                }

                this.view = value;
                if (this.view != null)
                {
                    this.view.CollectionChanged += this.OnViewChanged;
                }
            }
        }

        /// <summary>
        /// Shows the details view of every record.
        /// </summary>
        public void ExpandAllDetailsView()
        {
            foreach (var record in this.View?.Records ?? new RecordsList())
            {
                record.IsExpanded = true;
            }

            this.RefreshRows();
        }

        /// <summary>
        /// Makes the view of the items, or takes the source when it is a view itself.
        /// </summary>
        /// <param name="source">The items.</param>
        internal void CreateCollectionView(object? source)
        {
            if (this.View is CollectionViewAdv own && own != source)
            {
                own.Dispose();
            }

            this.View = source switch
            {
                null => null,
                ICollectionViewAdv view => view,
                IListSource list => new CollectionViewAdv(list.GetList()),
                _ => new CollectionViewAdv((IEnumerable)source),
            };
            this.ApplyDescriptions();
            this.ApplySelectedIndex();
        }

        /// <summary>
        /// Asks the QueryUnboundRow handlers for the value of an unbound row's cell.
        /// </summary>
        /// <returns>The question, with the value the handlers gave.</returns>
        internal DataGridUnboundRowEventArgs RaiseQueryUnboundRow(DataGridUnboundRow unboundRow, DataGridUnboundActions action, object? value, DataGridColumn column, string cellType, RowColumnIndex rowColumnIndex)
        {
            var args = new DataGridUnboundRowEventArgs(unboundRow, action, value, column, cellType, rowColumnIndex);
            this.QueryUnboundRow?.Invoke(this, args);
            return args;
        }

        /// <summary>
        /// Gets a group's caption by <see cref="GroupCaptionTextFormat"/>.
        /// </summary>
        internal string GetGroupCaptionText(Group group)
        {
            var name = this.GroupColumnDescriptions[group.Level - 1].ColumnName;
            return (this.GroupCaptionTextFormat ?? string.Empty)
                .Replace("{ColumnName}", this.Columns[name]?.HeaderText ?? name)
                .Replace("{Key}", group.Key?.ToString())
                .Replace("{ItemsCount}", group.ItemsCount.ToString());
        }

        /// <inheritdoc/>
        protected override void OnPropertyChanged(string? propertyName = null)
        {
            base.OnPropertyChanged(propertyName);
            if (propertyName == nameof(this.Window) && this.Window != null && !this.isLoaded)
            {
                this.isLoaded = true;
                this.DataGridLoaded?.Invoke(this, EventArgs.Empty);
            }
        }

        private static void OnSelectionModeChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var grid = (SfDataGrid)bindable;
            if ((DataGridSelectionMode)newValue == DataGridSelectionMode.None)
            {
                grid.SetSelection(null);
            }
        }

        private void OnViewChanged(object? sender, NotifyCollectionChangedEventArgs e) => this.RefreshRows();

        private void ApplyDescriptions()
        {
            if (this.View is not CollectionViewAdv view)
            {
                this.RefreshRows();
                return;
            }

            view.SortDescriptions.Clear();
            view.SortDescriptions.AddRange(this.SortColumnDescriptions.Select(description => new SortDescription(description.ColumnName, description.SortDirection)));
            view.GroupDescriptions.Clear();
            view.GroupDescriptions.AddRange(this.GroupColumnDescriptions.Select(description => new ColumnGroupDescription(description.ColumnName)));
            view.CaptionSummaryRow = this.CaptionSummaryRow;
            view.SummaryRows.Clear();
            view.SummaryRows.AddRange(this.GroupSummaryRows);
            view.TableSummaryRows.Clear();
            view.TableSummaryRows.AddRange(this.TableSummaryRows);
            view.Refresh();
        }

        private void Sort(DataGridColumn column)
        {
            if (this.SortingMode == DataGridSortingMode.None || !column.AllowSorting)
            {
                return;
            }

            var index = this.SortColumnDescriptions.ToList().FindIndex(description => description.ColumnName == column.MappingName);
            if (index < 0)
            {
                if (this.SortingMode == DataGridSortingMode.Single)
                {
                    this.SortColumnDescriptions.Clear();
                }

                this.SortColumnDescriptions.Add(new SortColumnDescription { ColumnName = column.MappingName });
            }
            else if (this.SortColumnDescriptions[index].SortDirection == ListSortDirection.Ascending)
            {
                this.SortColumnDescriptions[index] = new SortColumnDescription { ColumnName = column.MappingName, SortDirection = ListSortDirection.Descending };
            }
            else if (this.AllowTriStateSorting)
            {
                this.SortColumnDescriptions.RemoveAt(index);
            }
            else
            {
                this.SortColumnDescriptions[index] = new SortColumnDescription { ColumnName = column.MappingName };
            }
        }

        private void Select(RecordEntry record)
        {
            if (this.SelectionMode == DataGridSelectionMode.None)
            {
                return;
            }

            var selected = this.SelectedRows.Contains(record.Data);
            if (this.SelectionMode == DataGridSelectionMode.Multiple)
            {
                if (selected)
                {
                    this.SelectedRows.Remove(record.Data);
                }
                else
                {
                    this.SelectedRows.Add(record.Data);
                }

                this.SetSelection(this.SelectedRows.LastOrDefault(), keepRows: true);
            }
            else
            {
                this.SetSelection(selected && this.SelectionMode == DataGridSelectionMode.SingleDeselect ? null : record.Data);
            }
        }

        private void SetSelection(object? item, bool keepRows = false)
        {
            this.isSelecting = true;
            if (!keepRows)
            {
                this.SelectedRows.Clear();
                if (item != null)
                {
                    this.SelectedRows.Add(item);
                }
            }

            this.SelectedRow = item;
            this.SelectedIndex = item == null || this.View == null ? -1 : this.View.Records.FindIndex(record => record.Data == item);
            this.isSelecting = false;
        }

        private void ApplySelectedIndex()
        {
            if (!this.isSelecting && this.View != null && this.SelectedIndex >= 0 && this.SelectedIndex < this.View.Records.Count)
            {
                this.SetSelection(this.View.Records[this.SelectedIndex].Data);
            }
        }
    }
}
