namespace Syncfusion.Maui.Scheduler
{
    /// <summary>
    /// Tells whether an interaction falls in a region closed to it.
    /// </summary>
    internal static class TimeRegionHelper
    {
        /// <summary>
        /// Tells whether a span overlaps a region, of the resource or of all, that takes no
        /// pointer interaction.
        /// </summary>
        internal static bool IsInteractionWithinTimeRegion(List<SchedulerTimeRegion>? regions, DateTime startTime, DateTime endTime, SchedulerResource? resource)
        {
            return regions != null && regions.Any(region => !region.EnablePointerInteraction
                && region.StartTime < endTime && region.EndTime > startTime
                && (region.ResourceIds == null || resource == null || region.ResourceIds.Contains(resource.Id)));
        }
    }
}
