// Stand-in for Syncfusion.Maui.Sliders: the settings a slider's orientation, labels, drag,
// tooltip and date intervals take.
namespace Syncfusion.Maui.Sliders
{
    /// <summary>
    /// The direction of a slider's track.
    /// </summary>
    public enum SliderOrientation
    {
        /// <summary>From left to right.</summary>
        Horizontal,

        /// <summary>From bottom to top.</summary>
        Vertical,
    }

    /// <summary>
    /// Where a slider's labels stand.
    /// </summary>
    public enum SliderLabelsPlacement
    {
        /// <summary>On each tick: a label at every interval, the last one too.</summary>
        OnTicks,

        /// <summary>Between the ticks: a label for each interval, none after the last tick.</summary>
        BetweenTicks,
    }

    /// <summary>
    /// Where the first and last labels stand.
    /// </summary>
    public enum SliderEdgeLabelsPlacement
    {
        /// <summary>Centred on their ticks.</summary>
        Default,

        /// <summary>Shifted inside the track's ends.</summary>
        Inside,
    }

    /// <summary>
    /// What a drag on a range slider moves.
    /// </summary>
    public enum SliderDragBehavior
    {
        /// <summary>The thumb nearest the touch.</summary>
        OnThumb,

        /// <summary>Both thumbs together, by a drag between them.</summary>
        BetweenThumbs,

        /// <summary>A thumb by a drag on it, both by a drag between them.</summary>
        Both,
    }

    /// <summary>
    /// The side of a vertical slider that its tooltip shows on.
    /// </summary>
    public enum SliderTooltipPosition
    {
        /// <summary>Left of the thumb.</summary>
        Left,

        /// <summary>Right of the thumb.</summary>
        Right,
    }

    /// <summary>
    /// The unit of a date slider's interval.
    /// </summary>
    public enum SliderDateIntervalType
    {
        /// <summary>Years.</summary>
        Years,

        /// <summary>Months.</summary>
        Months,

        /// <summary>Days.</summary>
        Days,

        /// <summary>Hours.</summary>
        Hours,

        /// <summary>Minutes.</summary>
        Minutes,

        /// <summary>Seconds.</summary>
        Seconds,
    }
}
