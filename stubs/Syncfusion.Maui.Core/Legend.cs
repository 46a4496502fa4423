// Stand-in for Syncfusion.Maui.Core: what the legends of the controls share: where a legend sits,
// and one item of it; and the legend that the tree map and the maps show. A legend layout lists
// its source's legend items, one view an item (an icon and its text, or the item template),
// beside the control's plot area when it hosts one, at the placement given.
using System.Collections.Specialized;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Syncfusion.Maui.Core.Internals;

namespace Syncfusion.Maui.Core
{
    /// <summary>
    /// Where a legend is placed around its control.
    /// </summary>
    public enum LegendPlacement
    {
        /// <summary>Above the control.</summary>
        Top,

        /// <summary>Left of the control.</summary>
        Left,

        /// <summary>Right of the control.</summary>
        Right,

        /// <summary>Below the control.</summary>
        Bottom,
    }

    /// <summary>
    /// The shape of a legend item's icon.
    /// </summary>
    public enum ShapeType
    {
        /// <summary>A rectangle.</summary>
        Rectangle,

        /// <summary>A horizontal line.</summary>
        HorizontalLine,

        /// <summary>A circle.</summary>
        Circle,

        /// <summary>A diamond.</summary>
        Diamond,

        /// <summary>A pentagon.</summary>
        Pentagon,

        /// <summary>A triangle.</summary>
        Triangle,

        /// <summary>An inverted triangle.</summary>
        InvertedTriangle,

        /// <summary>A cross.</summary>
        Cross,

        /// <summary>A plus.</summary>
        Plus,

        /// <summary>A hexagon.</summary>
        Hexagon,

        /// <summary>A vertical line.</summary>
        VerticalLine,
    }

    /// <summary>
    /// One entry of a legend.
    /// </summary>
    public interface ILegendItem
    {
        /// <summary>Gets or sets the item's text.</summary>
        string Text { get; set; }

        /// <summary>Gets or sets the icon's brush.</summary>
        Brush IconBrush { get; set; }

        /// <summary>Gets or sets the icon's shape.</summary>
        ShapeType IconType { get; set; }

        /// <summary>Gets or sets the icon's width.</summary>
        double IconWidth { get; set; }

        /// <summary>Gets or sets the icon's height.</summary>
        double IconHeight { get; set; }

        /// <summary>Gets or sets the text colour.</summary>
        Color TextColor { get; set; }

        /// <summary>Gets or sets the font size.</summary>
        float FontSize { get; set; }

        /// <summary>Gets or sets the font family.</summary>
        string FontFamily { get; set; }

        /// <summary>Gets or sets the font attributes.</summary>
        FontAttributes FontAttributes { get; set; }

        /// <summary>Gets or sets the item's position in the legend.</summary>
        int Index { get; set; }

        /// <summary>Gets or sets the object the item stands for.</summary>
        object? Item { get; set; }
    }

    /// <summary>
    /// A legend entry whose changes reach the view that shows it.
    /// </summary>
    public class LegendItem : ILegendItem, INotifyPropertyChanged
    {
        private string text = string.Empty;
        private Brush iconBrush = Brush.Transparent;
        private ShapeType iconType;
        private double iconWidth = 12;
        private double iconHeight = 12;
        private Color textColor = Colors.Black;
        private float fontSize = 12;
        private string fontFamily = string.Empty;
        private FontAttributes fontAttributes;

        /// <inheritdoc/>
        public event PropertyChangedEventHandler? PropertyChanged;

        /// <inheritdoc/>
        public string Text { get => this.text; set => this.Set(ref this.text, value); }

        /// <inheritdoc/>
        public Brush IconBrush { get => this.iconBrush; set => this.Set(ref this.iconBrush, value); }

        /// <inheritdoc/>
        public ShapeType IconType { get => this.iconType; set => this.Set(ref this.iconType, value); }

        /// <inheritdoc/>
        public double IconWidth { get => this.iconWidth; set => this.Set(ref this.iconWidth, value); }

        /// <inheritdoc/>
        public double IconHeight { get => this.iconHeight; set => this.Set(ref this.iconHeight, value); }

        /// <inheritdoc/>
        public Color TextColor { get => this.textColor; set => this.Set(ref this.textColor, value); }

        /// <inheritdoc/>
        public float FontSize { get => this.fontSize; set => this.Set(ref this.fontSize, value); }

        /// <inheritdoc/>
        public string FontFamily { get => this.fontFamily; set => this.Set(ref this.fontFamily, value); }

        /// <inheritdoc/>
        public FontAttributes FontAttributes { get => this.fontAttributes; set => this.Set(ref this.fontAttributes, value); }

        /// <inheritdoc/>
        public int Index { get; set; }

        /// <inheritdoc/>
        public object? Item { get; set; }

        private void Set<T>(ref T field, T value, [CallerMemberName] string? name = null)
        {
            field = value;
            this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }
    }

    /// <summary>
    /// Gives the items that a legend lists.
    /// </summary>
    public interface ILegendItemsSource
    {
        /// <summary>
        /// Gets the legend's items; when the list raises collection changes, the legend follows them.
        /// </summary>
        IList<ILegendItem> LegendItems { get; }
    }

    /// <summary>
    /// A control's legend settings that a legend layout follows.
    /// </summary>
    public interface ILegend
    {
        /// <summary>Gets a value indicating whether the legend is shown.</summary>
        bool IsVisible { get; }

        /// <summary>Gets where the legend is placed.</summary>
        LegendPlacement Placement { get; }
    }

    /// <summary>
    /// Shows a legend: one view a legend item, in a row for a legend above or below, in a column
    /// for one at a side, beside the plot area that the layout hosts, if any.
    /// </summary>
    public class LegendLayout : SfView, IDisposable
    {
        private readonly ILegendItemsSource source;
        private readonly AreaBase? area;
        private readonly StackLayout defaultPanel = new StackLayout { Spacing = 8 };
        private ILegend? legend;
        private DataTemplate? itemTemplate;
        private Layout? itemsLayout;
        private LegendPlacement placement = LegendPlacement.Top;

        /// <summary>
        /// Initializes a new instance of the <see cref="LegendLayout"/> class that hosts a plot
        /// area and lists the area's legend items.
        /// </summary>
        /// <param name="area">The area.</param>
        public LegendLayout(AreaBase area)
            : this((ILegendItemsSource)area.PlotArea)
        {
            this.area = area;
            this.Add(area);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="LegendLayout"/> class that lists the items
        /// of a source.
        /// </summary>
        /// <param name="source">The source of the items.</param>
        public LegendLayout(ILegendItemsSource source)
        {
            this.source = source;
            if (source.LegendItems is INotifyCollectionChanged items)
            {
                items.CollectionChanged += this.OnLegendItemsChanged;
            }

            this.Add(this.defaultPanel);
            this.UpdateLegendItemsView();
        }

        /// <summary>
        /// Gets or sets the legend settings that the layout follows: its visibility and placement.
        /// </summary>
        public ILegend? Legend
        {
            get => this.legend;
            set
            {
                this.legend = value;
                this.Placement = value?.Placement ?? LegendPlacement.Top;
                this.UpdateLegendItemsView();
            }
        }

        /// <summary>
        /// Gets or sets the template of an item's view; the view's binding context is the item.
        /// </summary>
        public DataTemplate? ItemTemplate
        {
            get => this.itemTemplate;
            set
            {
                this.itemTemplate = value;
                this.UpdateLegendItemsView();
            }
        }

        /// <summary>
        /// Gets or sets the layout that holds the items' views instead of the default row or column.
        /// </summary>
        public Layout? ItemsLayout
        {
            get => this.itemsLayout;
            set
            {
                this.Remove(this.Panel);
                this.itemsLayout = value;
                this.Add(this.Panel);
                this.UpdateLegendItemsView();
            }
        }

        /// <summary>
        /// Gets or sets where the legend is placed.
        /// </summary>
        public LegendPlacement Placement
        {
            get => this.placement;
            set
            {
                this.placement = value;
                this.defaultPanel.Orientation = value == LegendPlacement.Left || value == LegendPlacement.Right ? StackOrientation.Vertical : StackOrientation.Horizontal;
                this.InvalidateLayout();
            }
        }

        private Layout Panel => this.itemsLayout ?? this.defaultPanel;

        private bool IsLegendShown => this.legend == null || this.legend.IsVisible;

        /// <summary>
        /// Builds the items' views again from the source's items.
        /// </summary>
        public void UpdateLegendItemsView()
        {
            var panel = this.Panel;
            panel.Clear();
            if (this.IsLegendShown)
            {
                foreach (var item in this.source.LegendItems)
                {
                    panel.Add(this.CreateItemView(item));
                }
            }

            panel.IsVisible = this.IsLegendShown;
            this.InvalidateLayout();
        }

        /// <summary>
        /// Asks for the layout to be measured and arranged again.
        /// </summary>
        public void InvalidateLayout()
        {
            this.InvalidateMeasure();
        }

        /// <summary>
        /// Stops following the source's items and removes the items' views.
        /// </summary>
        public void Dispose()
        {
            if (this.source.LegendItems is INotifyCollectionChanged items)
            {
                items.CollectionChanged -= this.OnLegendItemsChanged;
            }

            this.Panel.Clear();
        }

        /// <inheritdoc/>
        protected override Size MeasureContent(double widthConstraint, double heightConstraint)
        {
            var panelSize = this.Panel.Measure(widthConstraint, heightConstraint);
            this.area?.Measure(widthConstraint, heightConstraint);
            return new Size(
                double.IsFinite(widthConstraint) && this.area != null ? widthConstraint : panelSize.Width,
                double.IsFinite(heightConstraint) && this.area != null ? heightConstraint : panelSize.Height);
        }

        /// <inheritdoc/>
        protected override Size ArrangeContent(Rect bounds)
        {
            var panelSize = this.IsLegendShown ? this.Panel.DesiredSize : Size.Zero;
            var panelRect = new Rect(0, 0, bounds.Width, bounds.Height);
            var areaRect = panelRect;
            switch (this.area == null ? LegendPlacement.Top : this.placement)
            {
                case LegendPlacement.Top:
                    panelRect.Height = this.area == null ? bounds.Height : panelSize.Height;
                    areaRect = new Rect(0, panelRect.Height, bounds.Width, bounds.Height - panelRect.Height);
                    break;
                case LegendPlacement.Bottom:
                    panelRect = new Rect(0, bounds.Height - panelSize.Height, bounds.Width, panelSize.Height);
                    areaRect.Height = panelRect.Y;
                    break;
                case LegendPlacement.Left:
                    panelRect.Width = panelSize.Width;
                    areaRect = new Rect(panelRect.Width, 0, bounds.Width - panelRect.Width, bounds.Height);
                    break;
                case LegendPlacement.Right:
                    panelRect = new Rect(bounds.Width - panelSize.Width, 0, panelSize.Width, bounds.Height);
                    areaRect.Width = panelRect.X;
                    break;
            }

            this.Panel.Arrange(panelRect);
            this.area?.Arrange(areaRect);
            return bounds.Size;
        }

        private View CreateItemView(ILegendItem item)
        {
            if (this.itemTemplate?.CreateContent() is View templated)
            {
                templated.BindingContext = item;
                return templated;
            }

            var icon = new BoxView { WidthRequest = item.IconWidth, HeightRequest = item.IconHeight, CornerRadius = item.IconType == ShapeType.Circle ? item.IconWidth / 2 : 0 };
            icon.SetBinding(BoxView.BackgroundProperty, nameof(ILegendItem.IconBrush));
            var label = new Label();
            label.SetBinding(Label.TextProperty, nameof(ILegendItem.Text));
            label.SetBinding(Label.TextColorProperty, nameof(ILegendItem.TextColor));
            label.SetBinding(Label.FontSizeProperty, nameof(ILegendItem.FontSize));
            label.SetBinding(Label.FontFamilyProperty, nameof(ILegendItem.FontFamily));
            label.SetBinding(Label.FontAttributesProperty, nameof(ILegendItem.FontAttributes));
            return new HorizontalStackLayout { Spacing = 4, BindingContext = item, Children = { icon, label } };
        }

        private void OnLegendItemsChanged(object? sender, NotifyCollectionChangedEventArgs e)
        {
            this.UpdateLegendItemsView();
        }
    }
}
