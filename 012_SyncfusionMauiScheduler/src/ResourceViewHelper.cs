namespace Syncfusion.Maui.Scheduler
{
    /// <summary>
    /// Where resources lie in the views that group by them.
    /// </summary>
    internal static class ResourceViewHelper
    {
        /// <summary>
        /// Tells whether a timeline view shows resource rows.
        /// </summary>
        internal static bool CanShowResourceView(ISchedulerViewInfo info)
        {
            return SchedulerViewHelper.IsTimelineView(info.View) && info.SchedulerResources?.Count > 0;
        }

        /// <summary>
        /// Gives the resource of the column under x in a days view whose resources lie side by
        /// side, over a width shared by every date and resource column.
        /// </summary>
        internal static SchedulerResource? GetSelectedHorizontalResourceView(ISchedulerViewInfo info, double x, double width)
        {
            var resources = info.SchedulerResources;
            int dateCount = info.VisibleDates.Count;
            if (resources == null || resources.Count == 0 || width <= 0 || dateCount == 0)
            {
                return null;
            }

            int columns = dateCount * resources.Count;
            int column = Math.Clamp((int)(x / (width / columns)), 0, columns - 1);
            column = info.IsRTLLayout ? columns - 1 - column : column;
            return resources[SchedulerViewHelper.IsResourceType(info) ? column / dateCount : column % resources.Count];
        }

        /// <summary>
        /// Tells whether an appointment belongs to a resource; with no resource, every appointment does.
        /// </summary>
        internal static bool BelongsTo(SchedulerAppointment appointment, SchedulerResource? resource)
        {
            return resource == null || appointment.ResourceIds?.Any(id => id.Equals(resource.Id)) == true;
        }
    }
}
