using System;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using Microsoft.Maui.Graphics.Platform;

namespace Syncfusion.Maui.TreeMap
{
    /// <summary>
    /// TreeMapSelectionChanged's event args.
    /// </summary>
    public class TreeMapSelectionChangedEventArgs:EventArgs
    {
        /// <summary>
        /// These fields are write-only from inside the assembly, and no getter in this class reads
        /// them back.
        /// </summary>
        private object oldItems;

        private object newItems;

        private string category;

        private bool isSelected;

        /// <summary>
        /// Carries the grouping depth of the item whose selection changed.
        /// </summary>
        private int groupLevel;

        /// <summary>
        /// Sets the old items.
        /// </summary>
        internal object OldItems
        {
            set { this.oldItems = value; }
        }

        /// <summary>
        /// Sets the new items.
        /// </summary>
        internal object NewItems
        {
            set { this.newItems = value; }
        }

        /// <summary>
        /// Sets the category.
        /// </summary>
        internal string Category
        {
            set { this.category = value; }
        }

        /// <summary>
        /// Sets a value indicating whether the item is selected.
        /// </summary>
        internal bool IsSelected
        {
            set { this.isSelected = value; }
        }

        /// <summary>
        /// Sets the group level.
        /// </summary>
        internal int GroupLevel
        {
            set { this.groupLevel = value; }
        }

    }
}
