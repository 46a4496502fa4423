// Stand-in for Syncfusion.Maui.Core: a tooltip view. It shows its content at a target within a
// boundary, above the target where there is room and below it otherwise, and hides itself once
// its duration has passed.
namespace Syncfusion.Maui.Core.Internals
{
    /// <summary>
    /// Where a tooltip is placed relative to its target.
    /// </summary>
    public enum TooltipPosition
    {
        /// <summary>Above the target, or below it when there is no room above.</summary>
        Auto,

        /// <summary>Above the target.</summary>
        Top,

        /// <summary>Below the target.</summary>
        Bottom,
    }

    /// <summary>
    /// A view that shows its content next to a target for a while.
    /// </summary>
    public class SfTooltip : ContentView
    {
        private int showCount;

        /// <summary>
        /// Initializes a new instance of the <see cref="SfTooltip"/> class, hidden.
        /// </summary>
        public SfTooltip()
        {
            this.IsVisible = false;
        }

        /// <summary>
        /// Gets or sets how many seconds the tooltip stays shown; zero or less keeps it shown.
        /// </summary>
        public double Duration { get; set; } = 2;

        /// <summary>
        /// Gets or sets where the tooltip is placed relative to its target.
        /// </summary>
        public TooltipPosition Position { get; set; } = TooltipPosition.Auto;

        /// <summary>
        /// Shows the tooltip at a target, kept within a boundary. The tooltip's bounds are its
        /// layout bounds in the absolute layout that holds it.
        /// </summary>
        /// <param name="boundary">The area the tooltip stays in.</param>
        /// <param name="target">The target's bounds.</param>
        /// <param name="animated">Whether the tooltip is animated in; there is no animation here.</param>
        public void Show(Rect boundary, Rect target, bool animated)
        {
            var size = this.Content == null ? Size.Zero : new Size(Math.Max(0, this.Content.WidthRequest), Math.Max(0, this.Content.HeightRequest));
            var above = this.Position != TooltipPosition.Bottom && (this.Position == TooltipPosition.Top || target.Top - size.Height >= boundary.Top);
            var x = Math.Clamp(target.Center.X - (size.Width / 2), boundary.Left, Math.Max(boundary.Left, boundary.Right - size.Width));
            var y = above ? target.Top - size.Height : target.Bottom;
            AbsoluteLayout.SetLayoutBounds(this, new Rect(x, y, AbsoluteLayout.AutoSize, AbsoluteLayout.AutoSize));
            this.IsVisible = true;
            var showing = ++this.showCount;
            if (this.Duration > 0)
            {
                this.Dispatcher.DispatchDelayed(TimeSpan.FromSeconds(this.Duration), () =>
                {
                    if (showing == this.showCount)
                    {
                        this.Hide();
                    }
                });
            }
        }

        /// <summary>
        /// Hides the tooltip.
        /// </summary>
        public void Hide()
        {
            this.IsVisible = false;
        }
    }
}
