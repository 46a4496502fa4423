/*
 * Adds a custom measure and arrange path to the MAUI layout system. A TreeMapBaseLayout creates a
 * TreeMapLayoutManager for itself, and the manager sends every Measure and ArrangeChildren call
 * back to that layout's abstract LayoutMeasure and LayoutArrangeChildren. Invalidating the
 * layout's measure also invalidates each direct child, so the children are measured again on the
 * next pass. TreeMapItem only holds data for one node: its source data, values, bounds, label, and
 * links to a parent and child items that form a group tree.
 */
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using Microsoft.Maui.Layouts;
using System.Collections.Generic;

namespace Syncfusion.Maui.TreeMap
{
    #region TreeMapBaseLayout

    /// <summary>
    /// Subclasses supply all sizing logic through the two abstract members; this base class only
    /// connects them to the layout manager.
    /// </summary>
    internal abstract class TreeMapBaseLayout : Layout
    {
        /// <summary>
        /// Receives the constraints from the manager's Measure unchanged, and the size it returns
        /// becomes the layout's desired size.
        /// </summary>
        internal abstract Size LayoutMeasure(double widthConstraint, double heightConstraint);

        /// <summary>
        /// Receives the bounds passed to the manager's ArrangeChildren, and subclasses place their
        /// children within them.
        /// </summary>
        internal abstract Size LayoutArrangeChildren(Rect bounds);

        protected override void InvalidateMeasure()
        {
            base.InvalidateMeasure();
            // With a null or empty children collection, only the layout's own measure is
            // invalidated.
            if (this.Children != null && this.Children.Count > 0)
            {
                foreach (var child in this.Children)
                {
                    // Clears each child's measure as well, so a change to this layout reaches
                    // every direct child on the next measure pass.
                    child.InvalidateMeasure();
                }
            }
        }

        protected override ILayoutManager CreateLayoutManager()
        {
            // Passes this instance so the manager can call back into the abstract measure and
            // arrange methods.
            return new TreeMapLayoutManager(this);
        }
    }

    #endregion

    #region TreeMapLayoutManager

    internal class TreeMapLayoutManager : LayoutManager
    {
        #region Fields

        /// <summary>
        /// Holds the same layout that is given to the base constructor and is set only in the
        /// constructor, which is why the overrides below use the null-forgiving operator.
        /// </summary>
        TreeMapBaseLayout? layout;

        #endregion

        #region Constructor

        internal TreeMapLayoutManager(TreeMapBaseLayout controller) : base(controller)
        {
            this.layout = controller;
        }

        #endregion

        #region Override methods

        public override Size Measure(double widthConstraint, double heightConstraint)
        {
            // Delegates entirely to the layout, with no clamping or adjustment of the constraints
            // here.
            return this.layout!.LayoutMeasure(widthConstraint, heightConstraint);
        }

        public override Size ArrangeChildren(Rect bounds)
        {
            return this.layout!.LayoutArrangeChildren(bounds);
        }

        #endregion

    }

    #endregion

    #region TreeMapItem

    /// <summary>
    /// Represents a class that holds the appearance and properties of a tree map item.
    /// </summary>
    internal class TreeMapItem
    {
        #region Internal Properties

        /// <summary>
        /// Gets or sets the actual background of the item.        
        /// </summary>
        internal Brush Background { get; set; } = Brush.Transparent;

        /// <summary>
        /// Gets or sets the range color value of the tree map item.
        /// </summary>
        internal double RangeColorValue { get; set; }

        /// <summary>
        /// Gets or sets a value that indicates the original source data of the <see cref="TreeMapItem"/>.
        /// </summary>
        internal object? Data { get; set; }

        ///<summary>
        /// Gets or sets a value that represents the actual primary value of the item.
        /// </summary>
        internal double PrimaryValue { get; set; }

        /// <summary>
        /// Gets or sets the bounds of the group item.
        /// </summary>
        internal RectF ViewPortBounds { get; set; }

        /// <summary>
        /// Gets a value that indicates the group path of the item.
        /// </summary>
        internal string GroupPath { get; set; } = string.Empty;

        /// <summary>
        /// Gets or sets the group level index of the item.
        /// </summary>
        internal int GroupLevelIndex { get; set; }

        /// <summary>
        /// Gets or sets the weighted primary value of the item.
        /// </summary>
        internal double WeightedPrimaryValue { get; set; }

        /// <summary>
        /// Gets or sets the parent item of the group item.
        /// </summary>
        internal TreeMapItem? ParentItem { get; set; }

        /// <summary>
        /// Gets or sets the child items of the group item.
        /// </summary>
        internal List<TreeMapItem>? ChildItems { get; set; }

        /// <summary>
        /// Gets or sets the data label value of the item.
        /// </summary>
        internal string DataLabel { get; set; } = string.Empty;

        #endregion
    }

    #endregion
}
