/*
 * Builds the scheduler page in code, giving each view its own appointment template inside a single
 * grid.
 */
using System.Collections.Generic;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using SampleBrowser.Maui.Base;
using SampleBrowser.Maui.Base.Converters;
using Syncfusion.Maui.Scheduler;

namespace SampleBrowser.Maui.Scheduler.SfScheduler
{
    public partial class AppearanceCustomization : SampleView
    {
        public AppearanceCustomization()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The date bindings resolve against the view model assigned as BindingContext further
        /// down.
        /// </summary>
        private void InitializeComponent()
        {
            Resources.Add("imageConverter", new SfImageSourceConverter());

            var margin = new OnPlatform<Thickness>();
            margin.Platforms.Add(new On { Platform = new List<string> { "MacCatalyst" }, Value = new Thickness(-4, 0, -4, 0) });
            margin.Platforms.Add(new On { Platform = new List<string> { "UWP" }, Value = new Thickness(-4, 0, -6, 0) });

            var grid = new Grid();
            grid.Margin = margin;

            var dayAppointmentTemplate = new DataTemplate(LoadDayAppointmentTemplate);
            grid.Resources.Add("dayAppointmentTemplate", dayAppointmentTemplate);
            var monthAppointmentTemplate = new DataTemplate(LoadMonthAppointmentTemplate);
            grid.Resources.Add("monthAppointmentTemplate", monthAppointmentTemplate);
            var timelineAppointmentTemplate = new DataTemplate(LoadTimelineAppointmentTemplate);
            grid.Resources.Add("timelineAppointmentTemplate", timelineAppointmentTemplate);
            var agendaAppointmentTemplate = new DataTemplate(LoadAgendaAppointmentTemplate);
            grid.Resources.Add("agendaAppointmentTemplate", agendaAppointmentTemplate);
            grid.Resources.Add("MonthToImageConverter", new MonthToImageConverter());
            var agendaHeaderTemplate = new DataTemplate(LoadAgendaHeaderTemplate);
            grid.Resources.Add("AgendaHeaderTemplate", agendaHeaderTemplate);

            Scheduler = new Syncfusion.Maui.Scheduler.SfScheduler();
            Scheduler.ShowBusyIndicator = true;
            Scheduler.AllowAppointmentDrag = false;
            Scheduler.SetBinding(Syncfusion.Maui.Scheduler.SfScheduler.DisplayDateProperty, new Binding("DisplayDate"));
            Scheduler.SetBinding(Syncfusion.Maui.Scheduler.SfScheduler.MinimumDateTimeProperty, new Binding("MinDateTime"));
            Scheduler.SetBinding(Syncfusion.Maui.Scheduler.SfScheduler.MaximumDateTimeProperty, new Binding("MaxDateTime"));
            Scheduler.AllowedViews = SchedulerViews.Week | SchedulerViews.WorkWeek | SchedulerViews.Month |
                SchedulerViews.TimelineDay | SchedulerViews.TimelineWeek | SchedulerViews.TimelineWorkWeek |
                SchedulerViews.TimelineMonth | SchedulerViews.Agenda;
            Scheduler.View = SchedulerView.Week;
            Scheduler.SelectedAppointmentBackground = Brush.Transparent;

            var cellSelectionView = new SchedulerCellSelectionView();
            cellSelectionView.SetDynamicResource(SchedulerCellSelectionView.BackgroundProperty, "SfSchedulerNormalWeekNumberBackground");
            cellSelectionView.Stroke = Brush.Transparent;
            Scheduler.CellSelectionView = cellSelectionView;

            Scheduler.AppointmentMapping = new SchedulerAppointmentMapping
            {
                Subject = "EventName",
                StartTime = "From",
                EndTime = "To",
                Background = "Background",
                IsAllDay = "IsAllDay",
                StartTimeZone = "StartTimeZone",
                EndTimeZone = "EndTimeZone",
                RecurrenceExceptionDates = "RecurrenceExceptions",
                RecurrenceRule = "RecurrenceRule",
                RecurrenceId = "RecurrenceId",
            };

            var monthView = new SchedulerMonthView();
            monthView.AppointmentTemplate = monthAppointmentTemplate;
            monthView.AppointmentDisplayMode = SchedulerMonthAppointmentDisplayMode.Appointment;
            var currentMonthTextStyle = new SchedulerTextStyle();
            currentMonthTextStyle.SetDynamicResource(SchedulerTextStyle.TextColorProperty, "SfSchedulerNormalCurrentMonthTextColor");
            currentMonthTextStyle.FontSize = 14;
            monthView.CellStyle = new SchedulerMonthCellStyle
            {
                TextStyle = currentMonthTextStyle,
                LeadingMonthTextStyle = new SchedulerTextStyle { TextColor = Colors.LightGray, FontSize = 14 },
                TrailingMonthTextStyle = new SchedulerTextStyle { TextColor = Colors.LightGray, FontSize = 14 },
            };
            Scheduler.MonthView = monthView;

            Scheduler.TimelineView = new SchedulerTimelineView
            {
                StartHour = 9,
                EndHour = 18,
                AppointmentTemplate = timelineAppointmentTemplate,
            };

            Scheduler.DaysView = new SchedulerDaysView
            {
                AppointmentTemplate = dayAppointmentTemplate,
            };

            Scheduler.AgendaView = new SchedulerAgendaView
            {
                MonthHeaderTemplate = agendaHeaderTemplate,
                AppointmentTemplate = agendaAppointmentTemplate,
            };

            Scheduler.Behaviors.Add(new AppearanceCustomizationBehavior());
            Scheduler.BindingContext = new SchedulerDataBindingViewModel();
            grid.Children.Add(Scheduler);
            Content = grid;
        }
    }
}
