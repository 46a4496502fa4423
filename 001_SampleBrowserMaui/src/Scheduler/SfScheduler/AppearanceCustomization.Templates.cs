using SampleBrowser.Maui.Base;

namespace SampleBrowser.Maui.Scheduler.SfScheduler
{
    /// <summary>
    /// The appointment and agenda header templates that the code-built view of the appearance
    /// customization sample loads.
    /// </summary>
    public partial class AppearanceCustomization : SampleView
    {
        private Syncfusion.Maui.Scheduler.SfScheduler Scheduler;

        private object LoadDayAppointmentTemplate() => this.LoadDataTemplate();

        private object LoadMonthAppointmentTemplate() => this.LoadDataTemplate();

        private object LoadAgendaAppointmentTemplate() => this.LoadDataTemplate();

        private object LoadTimelineAppointmentTemplate() => this.CreateAppointmentTemplate().CreateContent();

        /// <summary>
        /// The header of an agenda month: the month's picture with its name and year over it.
        /// </summary>
        private object LoadAgendaHeaderTemplate()
        {
            var image = new Image { Aspect = Aspect.Fill };
            image.SetBinding(Image.SourceProperty, new Binding(".", converter: new MonthToImageConverter()));
            var label = new Label { TextColor = Colors.Black, FontSize = 16, Padding = new Thickness(55, 20, 0, 0) };
            label.SetBinding(Label.TextProperty, new Binding(".", stringFormat: "{0:MMMM yyyy}"));
            return new Grid { image, label };
        }
    }
}
