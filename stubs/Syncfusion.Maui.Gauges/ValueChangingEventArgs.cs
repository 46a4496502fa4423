// Stand-in for Syncfusion.Maui.Gauges: a pointer's move that a drag is about to make, which a handler
// may cancel.
namespace Syncfusion.Maui.Gauges
{
    /// <summary>
    /// A pointer's value about to change by a drag.
    /// </summary>
    public class ValueChangingEventArgs : EventArgs
    {
        /// <summary>Gets the pointer's value before the move.</summary>
        public double OldValue { get; init; }

        /// <summary>Gets the value the drag gives.</summary>
        public double NewValue { get; init; }

        /// <summary>Gets or sets a value indicating whether the move is cancelled.</summary>
        public bool Cancel { get; set; }
    }
}
