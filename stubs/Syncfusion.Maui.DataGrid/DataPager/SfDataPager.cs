// Stand-in for Syncfusion.Maui.DataGrid: the data pager. It makes a paged view of its source that a
// grid binds to, and a button for each page number it shows; a click that the host or a test
// delivers moves to that page.
using System.Collections;
using Syncfusion.Maui.Core;
using Syncfusion.Maui.Data;

namespace Syncfusion.Maui.DataGrid.DataPager
{
    /// <summary>
    /// The shape of a pager's buttons.
    /// </summary>
    public enum DataPagerButtonShape
    {
        /// <summary>Round buttons.</summary>
        Circle,

        /// <summary>Square buttons.</summary>
        Rectangle,
    }

    /// <summary>
    /// Splits a list of items into pages and moves between them.
    /// </summary>
    public class SfDataPager : SfView
    {
        /// <summary>Identifies the <see cref="Source"/> bindable property.</summary>
        public static readonly BindableProperty SourceProperty =
            BindableProperty.Create(nameof(Source), typeof(IEnumerable), typeof(SfDataPager), null, propertyChanged: (bindable, _, _) => ((SfDataPager)bindable).CreatePagedSource());

        /// <summary>Identifies the <see cref="PageSize"/> bindable property.</summary>
        public static readonly BindableProperty PageSizeProperty =
            BindableProperty.Create(nameof(PageSize), typeof(int), typeof(SfDataPager), 10, propertyChanged: (bindable, _, _) => ((SfDataPager)bindable).CreatePagedSource());

        /// <summary>Identifies the <see cref="NumericButtonCount"/> bindable property.</summary>
        public static readonly BindableProperty NumericButtonCountProperty =
            BindableProperty.Create(nameof(NumericButtonCount), typeof(int), typeof(SfDataPager), 5, propertyChanged: (bindable, _, _) => ((SfDataPager)bindable).CreateButtons());

        /// <summary>Identifies the <see cref="ButtonShape"/> bindable property.</summary>
        public static readonly BindableProperty ButtonShapeProperty =
            BindableProperty.Create(nameof(ButtonShape), typeof(DataPagerButtonShape), typeof(SfDataPager), DataPagerButtonShape.Circle);

        private static readonly BindablePropertyKey PagedSourcePropertyKey =
            BindableProperty.CreateReadOnly(nameof(PagedSource), typeof(PagedCollectionView), typeof(SfDataPager), null);

        /// <summary>Identifies the <see cref="PagedSource"/> bindable property.</summary>
        public static readonly BindableProperty PagedSourceProperty = PagedSourcePropertyKey.BindableProperty;

        /// <summary>Gets or sets the items.</summary>
        public IEnumerable Source
        {
            get => (IEnumerable)this.GetValue(SourceProperty);
            set => this.SetValue(SourceProperty, value);
        }

        /// <summary>Gets or sets how many items a page holds.</summary>
        public int PageSize
        {
            get => (int)this.GetValue(PageSizeProperty);
            set => this.SetValue(PageSizeProperty, value);
        }

        /// <summary>Gets or sets how many page-number buttons show at once.</summary>
        public int NumericButtonCount
        {
            get => (int)this.GetValue(NumericButtonCountProperty);
            set => this.SetValue(NumericButtonCountProperty, value);
        }

        /// <summary>Gets or sets the shape of the buttons.</summary>
        public DataPagerButtonShape ButtonShape
        {
            get => (DataPagerButtonShape)this.GetValue(ButtonShapeProperty);
            set => this.SetValue(ButtonShapeProperty, value);
        }

        /// <summary>Gets or sets the size of a button.</summary>
        public double ButtonSize { get; set; }

        /// <summary>Gets or sets the space between buttons.</summary>
        public double ButtonSpacing { get; set; }

        /// <summary>Gets or sets the font size of a button's text.</summary>
        public double ButtonFontSize { get; set; }

        /// <summary>Gets the view that shows the current page, for a grid to bind to.</summary>
        public PagedCollectionView PagedSource => (PagedCollectionView)this.GetValue(PagedSourceProperty);

        /// <summary>
        /// Shows a page.
        /// </summary>
        /// <param name="pageIndex">The page's index, from 0; past the last page, the last page.</param>
        public void MoveToPage(int pageIndex)
        {
            this.PagedSource?.MoveToPage(pageIndex);
            this.CreateButtons();
        }

        private void CreatePagedSource()
        {
            this.SetValue(PagedSourcePropertyKey, this.Source == null ? null : new PagedCollectionView(this.Source, this.PageSize));
            this.CreateButtons();
        }

        private void CreateButtons()
        {
            this.Clear();
            if (this.PagedSource == null)
            {
                return;
            }

            var count = Math.Min(this.NumericButtonCount, this.PagedSource.PageCount);
            var first = Math.Clamp(this.PagedSource.PageIndex - (count / 2), 0, this.PagedSource.PageCount - count);
            for (var index = first; index < first + count; index++)
            {
                var page = index;
                this.Add(new Button { Text = (page + 1).ToString(), Command = new Command(() => this.MoveToPage(page)) });
            }
        }
    }
}
