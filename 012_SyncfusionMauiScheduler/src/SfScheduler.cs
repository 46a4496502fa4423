/*
 * Builds and attaches the scheduler's busy indicator, refreshes the appointments visible in the
 * current date range, and shows or hides the two header drop-downs. The busy indicator is either a
 * default activity indicator or built from BusyIndicatorTemplate, then added to the main layout.
 * Both refresh paths first generate appointments if none exist, then filter them to the visible
 * date range. The delayed path ends by stopping the busy indicator that AddBusyIndicatorLayout may
 * have started.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Devices;
using Microsoft.Maui.Layouts;
using Syncfusion.Maui.Core;

namespace Syncfusion.Maui.Scheduler
{
    /// <summary>
    /// Represents the appointment items and support to display appointments in schedule 
    /// views such as day, week, workweek, and month. SfScheduler provides 
    /// built-in support to display the appointments in schedule views.
    /// </summary>
    public partial class SfScheduler
    {
        #region Private Methods

        void AddBusyIndicatorLayout()
        {
            // Returning early stops the indicator from being added twice and also skips starting
            // it again.
            if (layout.Contains(schedulerBusyIndicator))
            {
                return;
            }

            if (BusyIndicatorTemplate == null)
            {
                // The default indicator takes the header height, so HeaderView must already exist
                // here.
                schedulerBusyIndicator = new SchedulerBusyIndicatorLayout(this.HeaderView!.Height);
                BusyIndicatorStackLayout busyIndicatorStackLayout = new BusyIndicatorStackLayout();
                ActivityIndicator indicator = new ActivityIndicator();
                indicator.Color = SchedulerViewHelper.BrushToColorConverter(this.TodayHighlightBrush);
                // Desktop and tablet get scale 2 and phone gets 1.5; any other idiom keeps the
                // default scale.
                if (DeviceInfo.Idiom == DeviceIdiom.Desktop || DeviceInfo.Idiom == DeviceIdiom.Tablet)
                {
                    indicator.Scale = 2;
                }
                else if (DeviceInfo.Idiom == DeviceIdiom.Phone)
                {
                    indicator.Scale = 1.5;
                }

                schedulerBusyIndicator.VerticalOptions = Microsoft.Maui.Controls.LayoutOptions.Center;
                schedulerBusyIndicator.HorizontalOptions = Microsoft.Maui.Controls.LayoutOptions.Center;
                indicator.VerticalOptions = Microsoft.Maui.Controls.LayoutOptions.Center;
                indicator.HorizontalOptions = Microsoft.Maui.Controls.LayoutOptions.Center;
                schedulerBusyIndicator.IsVisible = false;
                busyIndicatorStackLayout.Add(indicator!);
                ((SchedulerBusyIndicatorLayout)schedulerBusyIndicator!).Add(busyIndicatorStackLayout!);
            }
            else
            {
                // On this path schedulerBusyIndicator may still be null, which is why it is
                // checked before being added.
                this.CreateBusyIndicatorTemplateView();
            }

            if (schedulerBusyIndicator != null)
            {
                this.layout.Add(schedulerBusyIndicator);
            }

            // The indicator starts only when the scroll layout already has child views.
            if (customScrollLayout?.Children.Count > 0)
            {
                ((IAppointmentViewInfo)this).StartBusyIndicator();
            }
        }

        void UpdateVisibleAppointments()
        {
            // The work runs through the Dispatcher rather than inline in the caller.
            Dispatcher.Dispatch(() =>
            {
                if (appointments == null || appointments.Count == 0)
                {
                    GenerateSchedulerAppointments();
                }

                // The range runs from the first to the last visible date, so visibleDates must not
                // be empty; a seven-day week uses entries 0 and 6.
                VisibleAppointments = AppointmentHelper.GetVisibleAppointments(visibleDates![0], visibleDates[visibleDates.Count - 1], appointments!, this.TimeZone, this.FirstDayOfWeek);
            });
        }

        async void UpdateVisibleAppointmentAysnc()
        {
            // 300ms Time delay provided to stimulate and provide smoother transition when switching between visible view during busy state
            await Task.Delay(TimeSpan.FromMilliseconds(300));
            
            if (appointments == null || appointments.Count == 0)
            {
                GenerateSchedulerAppointments();
            }

            VisibleAppointments = AppointmentHelper.GetVisibleAppointments(visibleDates![0], visibleDates[visibleDates.Count - 1], appointments!, this.TimeZone, this.FirstDayOfWeek);
            // The indicator stops only after VisibleAppointments has been assigned.
            customScrollLayout?.StopBusyIndicator();
        }

        void SetAllowedViewVisibility(bool isVisible)
        {
            // Comparing first means an unchanged value is never reassigned.
            if (allowedViewDropDown != null && allowedViewDropDown.IsVisible != isVisible)
            {
                allowedViewDropDown.IsVisible = isVisible;
            }
        }

        void SetCalendarViewVisibility(bool isVisible)
        {
            if (calendarViewDropDown != null && calendarViewDropDown.IsVisible != isVisible)
            {
                calendarViewDropDown.IsVisible = isVisible;
            }
        }
        #endregion
    }
}
