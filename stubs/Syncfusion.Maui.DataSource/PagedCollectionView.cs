// Stand-in for Syncfusion.Maui.DataSource: a view that shows one page of its items at a time.
using System.Collections;

namespace Syncfusion.Maui.Data
{
    /// <summary>
    /// A view that shows one page of its filtered and sorted items.
    /// </summary>
    public class PagedCollectionView : CollectionViewAdv
    {
        private int pageSize;

        private int pageIndex;

        /// <summary>
        /// Initializes a new instance of the <see cref="PagedCollectionView"/> class.
        /// </summary>
        /// <param name="source">The items.</param>
        /// <param name="pageSize">How many items a page holds.</param>
        public PagedCollectionView(IEnumerable source, int pageSize)
            : base(source)
        {
            this.pageSize = pageSize;
            this.Refresh();
        }

        /// <summary>
        /// Gets a value indicating whether pages are loaded on demand; this view holds all its items.
        /// </summary>
        public bool UseOnDemandPaging => false;

        /// <summary>
        /// Gets the index of the page shown.
        /// </summary>
        public int PageIndex => this.pageIndex;

        /// <summary>
        /// Gets the number of pages.
        /// </summary>
        public int PageCount => this.pageSize > 0 ? Math.Max(1, (this.ViewItems.Count + this.pageSize - 1) / this.pageSize) : 1;

        /// <summary>
        /// Gets every filtered and sorted item, of all pages.
        /// </summary>
        /// <returns>The items.</returns>
        public IList GetInternalList() => this.ViewItems.ToList();

        /// <summary>
        /// Shows a page; an index past the last page shows the last.
        /// </summary>
        /// <param name="index">The page's index, from 0.</param>
        public void MoveToPage(int index)
        {
            this.pageIndex = Math.Clamp(index, 0, this.PageCount - 1);
            this.Refresh();
        }

        /// <inheritdoc/>
        protected override IEnumerable<object> GetShownItems(List<object> items)
        {
            return this.pageSize > 0 ? items.Skip(Math.Min(this.pageIndex, this.PageCount - 1) * this.pageSize).Take(this.pageSize) : items;
        }
    }
}
