using Syncfusion.Maui.Core;
using Syncfusion.Maui.Core.Internals;
using PointerEventArgs = Syncfusion.Maui.Core.Internals.PointerEventArgs;

namespace Syncfusion.Maui.RadialMenu
{
    /// <summary>
    /// The rim of the <see cref="SfRadialMenu"/>. It holds the top-level items, shows the items of
    /// the level open now on the rim, one a segment, and draws the rim, its separators and the
    /// selected item. A tap on a segment raises its item's tapped event and, for an item with
    /// sub-items, navigates into them; a drag along the rim turns it where rotation is enabled.
    /// Angles are in degrees, clockwise from the right.
    /// </summary>
    internal sealed class RearView : SfView, ITapGestureListener, ITouchListener
    {
        /// <summary>
        /// The menu that the rim belongs to.
        /// </summary>
        private readonly SfRadialMenu radialMenu;

        /// <summary>
        /// The center button, which shows whether a sub-level is open.
        /// </summary>
        private readonly RoundButtonView centerButton;

        /// <summary>
        /// The top-level items: the menu's items, or those made from its items source.
        /// </summary>
        private readonly List<SfRadialMenuItem> radialMenuItems = new List<SfRadialMenuItem>();

        /// <summary>
        /// The items whose sub-levels are open, the innermost on top.
        /// </summary>
        private readonly Stack<SfRadialMenuItem> openedItems = new Stack<SfRadialMenuItem>();

        /// <summary>
        /// The tapped item whose sub-items are shown once the navigation goes ahead.
        /// </summary>
        private SfRadialMenuItem navigatingItem;

        /// <summary>
        /// The item tapped last on this level.
        /// </summary>
        private SfRadialMenuItem selectedItem;

        /// <summary>
        /// The angle at which a pointer went down on the rim, while it is down.
        /// </summary>
        private double? pressedAngle;

        /// <summary>
        /// Initializes a new instance of the <see cref="RearView"/> class.
        /// </summary>
        /// <param name="radialMenu">The menu that the rim belongs to.</param>
        /// <param name="centerButton">The menu's center button.</param>
        internal RearView(SfRadialMenu radialMenu, RoundButtonView centerButton)
        {
            this.radialMenu = radialMenu;
            this.centerButton = centerButton;
            this.DrawingOrder = DrawingOrder.BelowContent;
        }

        /// <summary>
        /// Gets a value indicating whether the rim shows a sub-level.
        /// </summary>
        internal bool IsSubLevel => this.openedItems.Count > 0;

        /// <summary>
        /// Gets the items of the level open now.
        /// </summary>
        private IList<SfRadialMenuItem> CurrentItems => this.IsSubLevel ? this.openedItems.Peek().Items : this.radialMenuItems;

        /// <summary>
        /// Gets the number of segments of the rim.
        /// </summary>
        private int SegmentCount => this.radialMenu.LayoutType == LayoutType.Custom ? this.radialMenu.VisibleSegmentsCount : this.CurrentItems.Count;

        /// <summary>
        /// Gets the items shown, one for each segment from the first.
        /// </summary>
        private List<SfRadialMenuItem> VisibleItems => this.CurrentItems.Take(Math.Max(this.SegmentCount, 0)).ToList();

        /// <summary>
        /// Adds a top-level item at an index.
        /// </summary>
        /// <param name="item">The item.</param>
        /// <param name="index">Its index among the top-level items.</param>
        internal void InitializeRadialMenuItems(SfRadialMenuItem item, int index)
        {
            this.radialMenuItems.Insert(index, item);
            this.UpdateItemViews();
        }

        /// <summary>
        /// Removes a top-level item.
        /// </summary>
        /// <param name="item">The item.</param>
        /// <param name="index">Its index among the menu's items.</param>
        internal void RemovePresentItems(SfRadialMenuItem item, int index)
        {
            this.radialMenuItems.Remove(item);
            this.UpdateItemViews();
        }

        /// <summary>
        /// Forgets the top-level items.
        /// </summary>
        internal void ClearRadialMenuItems()
        {
            this.radialMenuItems.Clear();
        }

        /// <summary>
        /// Takes every item off the rim, and forgets the top-level items.
        /// </summary>
        internal void ClearRadialItemsView()
        {
            this.radialMenuItems.Clear();
            this.selectedItem = null;
            this.Children.Clear();
        }

        /// <summary>
        /// Leaves every sub-level, so the rim shows the top level again.
        /// </summary>
        internal void ClearTotalItems()
        {
            this.openedItems.Clear();
            this.navigatingItem = null;
            this.UpdateItemViews();
            this.centerButton.Invalidate();
        }

        /// <summary>
        /// Makes the top-level items: the menu's own items, which take priority, or else one for
        /// each object of the menu's items source.
        /// </summary>
        internal void InitializeRadialMenuItemsSource()
        {
            if (this.radialMenu.RadialMenuItems?.Count > 0)
            {
                this.radialMenuItems.Clear();
                this.radialMenuItems.AddRange(this.radialMenu.RadialMenuItems);
            }
            else if (this.radialMenu.ItemsSource != null)
            {
                foreach (var data in this.radialMenu.ItemsSource)
                {
                    this.radialMenuItems.Add(this.CreateItem(data));
                }
            }

            this.UpdateItemViews();
        }

        /// <summary>
        /// Adds an item for an object added to the items source.
        /// </summary>
        /// <param name="data">The object.</param>
        internal void AddCollectionItems(object data)
        {
            this.radialMenuItems.Add(this.CreateItem(data));
            this.UpdateItemViews();
        }

        /// <summary>
        /// Removes the item of an object removed from the items source.
        /// </summary>
        /// <param name="data">The object.</param>
        internal void RemoveCollectionItems(object data)
        {
            this.radialMenuItems.RemoveAll(item => Equals(item.BindingContext, data));
            this.UpdateItemViews();
        }

        /// <summary>
        /// Shows the sub-items of the item tapped last, as the menu navigates into them.
        /// </summary>
        internal void InitializeSubView()
        {
            if (this.navigatingItem == null)
            {
                return;
            }

            this.openedItems.Push(this.navigatingItem);
            this.navigatingItem = null;
            this.UpdateItemViews();
            this.centerButton.Invalidate();
        }

        /// <summary>
        /// Goes back one level, as the menu navigates back.
        /// </summary>
        internal void ClearAndInitialize()
        {
            if (this.IsSubLevel)
            {
                this.openedItems.Pop();
            }

            this.UpdateItemViews();
            this.centerButton.Invalidate();
        }

        /// <summary>
        /// Shows no item as selected.
        /// </summary>
        internal void ClearSelectionState()
        {
            this.selectedItem = null;
            this.InvalidateDrawable();
        }

        /// <summary>
        /// Lets the items stand upright again: the rim opens unturned, so they drop the turn that
        /// kept them upright while it was turned.
        /// </summary>
        internal void UpdateChildRotation()
        {
            foreach (var item in this.Children.OfType<SfRadialMenuItem>())
            {
                item.Rotation = 0;
            }
        }

        /// <summary>
        /// Starts taking taps and drags, once the menu is open.
        /// </summary>
        internal void AddTouchListener()
        {
            this.AddGestureListener(this);
            this.AddTouchListener(this);
        }

        /// <summary>
        /// Stops taking taps and drags, once the menu is closed.
        /// </summary>
        internal void RemoveTouchListener()
        {
            this.RemoveGestureListener(this);
            this.RemoveTouchListener(this);
            this.pressedAngle = null;
        }

        /// <summary>
        /// Shows the items again after the layout or the number of segments changed.
        /// </summary>
        internal void UpdateLayoutAndVisibleSegments()
        {
            this.UpdateItemViews();
        }

        /// <summary>
        /// Lays the items out again.
        /// </summary>
        internal void InvalidateLayout()
        {
            this.InvalidateMeasure();
        }

        /// <summary>
        /// Draws the rim again.
        /// </summary>
        internal void InvalidateDraw()
        {
            this.InvalidateDrawable();
        }

        /// <summary>
        /// Draws the rim and lays its items out again.
        /// </summary>
        internal void Invalidate()
        {
            this.InvalidateDrawable();
            this.InvalidateMeasure();
        }

        /// <summary>
        /// Measures and draws the items again, as their size or state changed.
        /// </summary>
        internal void InvalidateChildView()
        {
            foreach (var item in this.Children.OfType<SfRadialMenuItem>())
            {
                item.InvalidateDrawable();
            }

            this.InvalidateMeasure();
        }

        /// <inheritdoc/>
        void ITapGestureListener.OnTap(TapEventArgs e)
        {
            if (!this.radialMenu.IsEnabled || this.Width <= 0 || this.Height <= 0)
            {
                return;
            }

            var x = e.TapPoint.X - (this.Width / 2);
            var y = e.TapPoint.Y - (this.Height / 2);
            var distance = Math.Sqrt((x * x) + (y * y));
            var count = this.SegmentCount;
            if (count <= 0 || distance < this.radialMenu.CenterButtonRadius || distance > this.GetOuterRadius(this.Width, this.Height))
            {
                return;
            }

            // A segment spans half a step on each side of its item's angle.
            var step = this.radialMenu.EndAngle / count;
            var angle = (((GetAngle(x, y) - this.radialMenu.StartAngle + (step / 2)) % 360) + 360) % 360;
            var items = this.VisibleItems;
            var index = (int)(angle / step);
            if (index < items.Count)
            {
                this.TapItem(items[index]);
            }
        }

        /// <inheritdoc/>
        void ITouchListener.OnTouch(PointerEventArgs e)
        {
            var x = e.TouchPoint.X - (this.Width / 2);
            var y = e.TouchPoint.Y - (this.Height / 2);
            if (e.Action == PointerActions.Pressed)
            {
                this.pressedAngle = GetAngle(x, y);
            }
            else if (e.Action == PointerActions.Moved && this.pressedAngle is double pressed && this.radialMenu.EnableRotation && this.radialMenu.IsEnabled)
            {
                // The rim follows the pointer, so the pointer's angle from where it went down on
                // the rim is the turn since the last step; the items turn back to stay upright.
                this.Rotation += GetAngle(x, y) - pressed;
                foreach (var item in this.Children.OfType<SfRadialMenuItem>())
                {
                    item.Rotation = -this.Rotation;
                }
            }
            else if (e.Action == PointerActions.Released || e.Action == PointerActions.Cancelled)
            {
                this.pressedAngle = null;
            }
        }

        /// <inheritdoc/>
        protected override Size MeasureContent(double widthConstraint, double heightConstraint)
        {
            foreach (var child in this.Children)
            {
                child.Measure(this.radialMenu.ItemWidth, this.radialMenu.ItemHeight);
            }

            return new Size(widthConstraint, heightConstraint);
        }

        /// <inheritdoc/>
        protected override Size ArrangeContent(Rect bounds)
        {
            var items = this.VisibleItems;
            for (int i = 0; i < items.Count; i++)
            {
                items[i].Arrange(this.GetItemBounds(i, bounds.Width, bounds.Height));
            }

            return bounds.Size;
        }

        /// <inheritdoc/>
        protected override void OnDraw(ICanvas canvas, RectF dirtyRect)
        {
            var center = dirtyRect.Center;
            var outerRadius = (float)this.GetOuterRadius(dirtyRect.Width, dirtyRect.Height);
            var innerRadius = (float)this.radialMenu.CenterButtonRadius;
            canvas.SaveState();
            canvas.FillColor = this.radialMenu.RimColor;
            canvas.FillCircle(center, outerRadius);
            var count = this.SegmentCount;
            if (count > 0)
            {
                var index = this.selectedItem == null ? -1 : this.VisibleItems.IndexOf(this.selectedItem);
                if (index >= 0)
                {
                    canvas.FillColor = this.radialMenu.SelectionColor;
                    canvas.FillCircle(this.GetItemBounds(index, dirtyRect.Width, dirtyRect.Height).Center, Math.Max(this.radialMenu.ItemWidth, this.radialMenu.ItemHeight) / 2);
                }

                canvas.StrokeColor = this.radialMenu.SeparatorColor;
                canvas.StrokeSize = (float)this.radialMenu.SeparatorThickness;
                var step = this.radialMenu.EndAngle / count;
                for (int i = 0; i < count; i++)
                {
                    var angle = (this.radialMenu.StartAngle + (i * step) + (step / 2)) * Math.PI / 180;
                    canvas.DrawLine(
                        center.X + (innerRadius * (float)Math.Cos(angle)),
                        center.Y + (innerRadius * (float)Math.Sin(angle)),
                        center.X + (outerRadius * (float)Math.Cos(angle)),
                        center.Y + (outerRadius * (float)Math.Sin(angle)));
                }
            }

            canvas.RestoreState();
        }

        /// <summary>
        /// Gets the angle of a point from the center, in degrees clockwise from the right.
        /// </summary>
        private static double GetAngle(double x, double y)
        {
            return Math.Atan2(y, x) * 180 / Math.PI;
        }

        /// <summary>
        /// Gets the rim's outer radius: the rim radius, but no more than fits in the view.
        /// </summary>
        private double GetOuterRadius(double width, double height)
        {
            return Math.Min(this.radialMenu.RimRadius, Math.Min(width, height) / 2);
        }

        /// <summary>
        /// Gets the bounds of the item on a segment: the item is centered halfway across the rim,
        /// at the segment's angle, the start angle plus one step a segment.
        /// </summary>
        private Rect GetItemBounds(int index, double width, double height)
        {
            var radius = (this.radialMenu.CenterButtonRadius + this.GetOuterRadius(width, height)) / 2;
            var angle = (this.radialMenu.StartAngle + (index * this.radialMenu.EndAngle / this.SegmentCount)) * Math.PI / 180;
            var x = (width / 2) + (radius * Math.Cos(angle));
            var y = (height / 2) + (radius * Math.Sin(angle));
            return new Rect(x - (this.radialMenu.ItemWidth / 2), y - (this.radialMenu.ItemHeight / 2), this.radialMenu.ItemWidth, this.radialMenu.ItemHeight);
        }

        /// <summary>
        /// Shows the items of the level open now on the rim.
        /// </summary>
        private void UpdateItemViews()
        {
            this.Children.Clear();
            foreach (var item in this.VisibleItems)
            {
                this.Children.Add(item);
            }

            this.Invalidate();
        }

        /// <summary>
        /// Selects a tapped item and raises its tapped event; an item with sub-items starts the
        /// navigation into them, which the menu may cancel.
        /// </summary>
        private void TapItem(SfRadialMenuItem item)
        {
            this.selectedItem = item;
            this.InvalidateDrawable();
            item.OnItemTapped();
            if (item.Items.Count > 0)
            {
                this.navigatingItem = item;
                this.radialMenu.AnimateScaleView();
            }
        }

        /// <summary>
        /// Makes an item for an object of the items source: its view comes from the item template,
        /// or else its text from the display member path, or the object's text.
        /// </summary>
        private SfRadialMenuItem CreateItem(object data)
        {
            var item = new SfRadialMenuItem() { BindingContext = data };
            if (this.radialMenu.ItemTemplate?.CreateContent() is View view)
            {
                item.Add(view);
            }
            else if (!string.IsNullOrEmpty(this.radialMenu.DisplayMemberPath))
            {
                item.SetBinding(SfRadialMenuItem.TextProperty, this.radialMenu.DisplayMemberPath);
            }
            else
            {
                item.Text = data?.ToString() ?? string.Empty;
            }

            return item;
        }
    }
}
