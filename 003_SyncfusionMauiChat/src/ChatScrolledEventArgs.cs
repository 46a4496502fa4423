using Microsoft.Maui.Controls;

namespace Syncfusion.Maui.Chat
{
    /// <summary>
    /// A class that represents chat scrolled event args.
    /// </summary>
    public sealed class ChatScrolledEventArgs : Microsoft.Maui.Controls.ScrolledEventArgs
    {
        #region Private Members

        /// <summary>
        /// Backing field for the public IsTopReached property; IsBottomReached is an
        /// auto-property by contrast.
        /// </summary>
        private bool isTopReached;
        #endregion

        #region Ctor

        /// <summary>
        /// Initializes a new instance of <see cref="ChatScrolledEventArgs"/>.
        /// </summary>
        /// <param name="scrollX">Scroll X position.</param>
        /// <param name="scrollY">Scroll Y position.</param>
        public ChatScrolledEventArgs(double scrollX, double scrollY) : base(scrollX, scrollY)
        {
        }
        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets a value indicating whether the scrolling reached top.
        /// </summary>
        public bool IsTopReached { get => isTopReached; set => isTopReached = value; }

        /// <summary>
        /// Gets or sets a value indicating whether the scrolling reached bottom.
        /// </summary>
        ///<value>
        ///<c>true</c> if scrolling reached bottom; otherwise, <c>false</c>.
        ///</value>
        public bool IsBottomReached { get; set; }

        #endregion
    }
}
