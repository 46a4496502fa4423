using Syncfusion.Maui.Core;
using Syncfusion.Maui.Core.Internals;
using PointerEventArgs = Syncfusion.Maui.Core.Internals.PointerEventArgs;

namespace Syncfusion.Maui.RadialMenu
{
    /// <summary>
    /// The center button of the <see cref="SfRadialMenu"/>: a tap opens the menu, goes back from
    /// a sub-level, or closes the menu; a drag moves the menu where dragging is enabled. It shows
    /// the center text, or the back text on a sub-level, unless a view is set for them.
    /// </summary>
    internal sealed class RoundButtonView : SfView, ITapGestureListener, ITouchListener
    {
        /// <summary>
        /// The menu that the button belongs to.
        /// </summary>
        private readonly SfRadialMenu radialMenu;

        /// <summary>
        /// Draws the center text.
        /// </summary>
        private readonly TextDrawingHelper textDrawingHelper = new TextDrawingHelper();

        /// <summary>
        /// The rim, which holds the items.
        /// </summary>
        internal RearView rearView;

        /// <summary>
        /// Where the pointer went down on the button, while it is down.
        /// </summary>
        private Point? pressedPoint;

        /// <summary>
        /// Whether the pointer that is down drags the menu.
        /// </summary>
        private bool isDragging;

        /// <summary>
        /// Initializes a new instance of the <see cref="RoundButtonView"/> class.
        /// </summary>
        /// <param name="radialMenu">The menu that the button belongs to.</param>
        internal RoundButtonView(SfRadialMenu radialMenu)
        {
            this.radialMenu = radialMenu;
            this.DrawingOrder = DrawingOrder.BelowContent;
            this.AddGestureListener(this);
            this.AddTouchListener(this);
            this.InitializeCircularRearView();
        }

        /// <summary>
        /// Creates the rim, if there is none yet, under the button: the menu's open and close
        /// animations find it as its first child.
        /// </summary>
        internal void InitializeCircularRearView()
        {
            if (this.rearView != null)
            {
                return;
            }

            this.rearView = new RearView(this.radialMenu, this);
            this.radialMenu.circularRearView = this.rearView;
            this.radialMenu.Children.Insert(0, this.rearView);
        }

        /// <summary>
        /// Replaces a view shown in the button.
        /// </summary>
        /// <param name="oldView">The view to take out, if any.</param>
        /// <param name="newView">The view to put in, if any.</param>
        internal void UpdateCenterView(View oldView, View newView)
        {
            if (oldView != null)
            {
                this.Remove(oldView);
            }

            if (newView != null)
            {
                this.Add(newView);
            }
        }

        /// <summary>
        /// Shows the center view on the top level and the back view on a sub-level, and redraws
        /// the button.
        /// </summary>
        internal void Invalidate()
        {
            var isSubLevel = this.rearView?.IsSubLevel == true;
            if (this.radialMenu.CenterButtonView != null)
            {
                this.radialMenu.CenterButtonView.IsVisible = !isSubLevel || this.radialMenu.CenterButtonBackView == null;
            }

            if (this.radialMenu.CenterButtonBackView != null)
            {
                this.radialMenu.CenterButtonBackView.IsVisible = isSubLevel;
            }

            this.InvalidateDrawable();
        }

        /// <inheritdoc/>
        void ITapGestureListener.OnTap(TapEventArgs e)
        {
            if (!this.radialMenu.IsEnabled)
            {
                return;
            }

            // The menu's own flag tells whether it has finished opening; a tap while it opens
            // changes nothing.
            if (!this.radialMenu.isOpen)
            {
                this.radialMenu.IsOpen = true;
            }
            else if (this.rearView.IsSubLevel)
            {
                this.radialMenu.ReverseScaleView();
            }
            else
            {
                this.radialMenu.IsOpen = false;
            }
        }

        /// <inheritdoc/>
        void ITouchListener.OnTouch(PointerEventArgs e)
        {
            if (e.Action == PointerActions.Pressed)
            {
                this.pressedPoint = e.TouchPoint;
                this.isDragging = false;
            }
            else if (e.Action == PointerActions.Moved && this.pressedPoint is Point pressed && this.radialMenu.IsDragEnabled && this.radialMenu.IsEnabled)
            {
                if (!this.isDragging)
                {
                    this.isDragging = true;
                    this.radialMenu.OnDragBegin();
                }

                // The button follows the pointer, so the pointer's offset from where it went down
                // on the button is the move since the last step.
                this.radialMenu.UpdateDragPosition(new Point(e.TouchPoint.X - pressed.X, e.TouchPoint.Y - pressed.Y));
            }
            else if (e.Action == PointerActions.Released || e.Action == PointerActions.Cancelled)
            {
                if (this.isDragging)
                {
                    this.radialMenu.OnDragEnd();
                }

                this.pressedPoint = null;
                this.isDragging = false;
            }
        }

        /// <inheritdoc/>
        protected override void OnDraw(ICanvas canvas, RectF dirtyRect)
        {
            var radius = (float)this.radialMenu.CenterButtonRadius;
            canvas.SaveState();
            canvas.FillColor = this.radialMenu.CenterButtonBackgroundColor;
            canvas.FillCircle(dirtyRect.Center, radius);
            if (this.radialMenu.CenterButtonStroke is SolidColorBrush stroke && this.radialMenu.CenterButtonStrokeThickness > 0)
            {
                canvas.StrokeColor = stroke.Color;
                canvas.StrokeSize = (float)this.radialMenu.CenterButtonStrokeThickness;
                canvas.DrawCircle(dirtyRect.Center, radius);
            }

            canvas.RestoreState();

            var isSubLevel = this.rearView?.IsSubLevel == true;
            if ((isSubLevel ? this.radialMenu.CenterButtonBackView ?? this.radialMenu.CenterButtonView : this.radialMenu.CenterButtonView) != null)
            {
                return;
            }

            var properties = isSubLevel
                ? this.textDrawingHelper.ApplyTextAttributes(this.radialMenu.CenterButtonBackText, this.radialMenu.CenterButtonBackFontSize, this.radialMenu.CenterButtonBackTextColor, this.radialMenu.CenterButtonBackFontFamily, this.radialMenu.CenterButtonBackFontAttributes, this.radialMenu.CenterButtonFontAutoScalingEnabled)
                : this.textDrawingHelper.ApplyTextAttributes(this.radialMenu.CenterButtonText, this.radialMenu.CenterButtonFontSize, this.radialMenu.CenterButtonTextColor, this.radialMenu.CenterButtonFontFamily, this.radialMenu.CenterButtonFontAttributes, this.radialMenu.CenterButtonFontAutoScalingEnabled);
            var text = this.textDrawingHelper.TrimToWidth(properties.Text ?? string.Empty, radius * 2, properties);
            var region = new RectF(dirtyRect.Center.X - radius, dirtyRect.Center.Y - radius, radius * 2, radius * 2);
            this.textDrawingHelper.DrawText(canvas, text, region, HorizontalAlignment.Center, VerticalAlignment.Center, properties);
        }
    }
}
