namespace Syncfusion.Maui.Maps
{
    using Microsoft.Maui.Controls;
    using Microsoft.Maui.Graphics;

    /// <summary>
    /// Represents a class that holds the information about the bubble.
    /// </summary>
    internal sealed class MapBubble
    {
        #region Fields

        private Brush? oldBubbleFill;
        #endregion

        #region Constructor

        internal MapBubble()
        {
            // NaN marks the size and width as not yet computed. NaN never equals anything,
            // including itself, so checks must use double.IsNaN and float.IsNaN rather than ==.
            BubbleSize = double.NaN;
            BubbleWidth = float.NaN;
            // A bubble counts as inside the view until a bounds check sets this to false.
            IsInsideView = true;
        }
        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets index value.
        /// </summary>
        internal int Index { get; set; }

        /// <summary>
        /// Gets or sets the bubble center position.
        /// </summary>
        internal PointF MidPoint { get; set; }

        /// <summary>
        /// Gets or sets the bubble size.
        /// </summary>
        internal double BubbleSize { get; set; }

        /// <summary>
        /// Gets or sets the width of the bubble.
        /// </summary>
        internal float BubbleWidth { get; set; }

        /// <summary>
        /// Gets or sets the value for the color of the bubble.
        /// </summary>
        internal object? BubbleColorValue { get; set; }

        /// <summary>
        /// Gets or sets the fill color of the bubble.
        /// </summary>
        internal Brush? BubbleFill { get; set; }

        /// <summary>
        /// Gets or sets the old fill color of the bubble.
        /// </summary>
        internal Brush? OldBubbleFill { set => this.oldBubbleFill = value; }

        /// <summary>
        /// Gets or sets a value indicating whether the bubble is hovered.
        /// </summary>
        internal bool IsBubbleHovered { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the bubble is inside the view boundary.
        /// </summary>
        internal bool IsInsideView { get; set; }
        #endregion
    }
}
