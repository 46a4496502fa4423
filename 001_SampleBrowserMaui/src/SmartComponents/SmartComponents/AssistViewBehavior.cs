using System.Text.Json;
using SampleBrowser.Maui.SmartComponents.SmartComponents.Model;
using Syncfusion.Maui.AIAssistView;
using Syncfusion.Maui.Scheduler;

namespace SampleBrowser.Maui.SmartComponents.SmartComponents
{
    /// <summary>
    /// Answers the smart scheduler's AI assistant: a request to meet someone books their first free
    /// half hour of today. The AI service reads whom the request names; without its credentials
    /// the request is read offline for a name of the scheduler's people.
    /// </summary>
    public class AssistViewBehavior : Behavior<SfAIAssistView>
    {
        private readonly AzureAIService service = new AzureAIService();

        /// <summary>Gets or sets the sample's state, whose appointments the scheduler shows.</summary>
        public SchedulerViewModel SchedulerViewModel { get; set; } = null!;

        /// <summary>Gets or sets the scheduler that shows the appointments.</summary>
        public SfScheduler Scheduler { get; set; } = null!;

        /// <inheritdoc/>
        protected override void OnAttachedTo(SfAIAssistView bindable)
        {
            base.OnAttachedTo(bindable);
            this.Scheduler.AppointmentsSource = this.SchedulerViewModel.Appointments;
            bindable.Request += this.OnRequest;
        }

        /// <inheritdoc/>
        protected override void OnDetachingFrom(SfAIAssistView bindable)
        {
            base.OnDetachingFrom(bindable);
            bindable.Request -= this.OnRequest;
        }

        private void OnRequest(object? sender, RequestEventArgs e)
        {
            // The response follows the request, which the assist view adds once this returns.
            ((BindableObject)sender!).Dispatcher.DispatchDelayed(TimeSpan.Zero, () => this.Respond(e.RequestItem));
        }

        private async void Respond(IAssistItem request)
        {
            var model = this.SchedulerViewModel;
            model.ShowIndicator = true;
            string? name = null;
            if (this.service.IsCredentialValid)
            {
                using var answer = JsonDocument.Parse(await this.service.GetAnswerAsync(
                    $"Whom of {string.Join(", ", model.Resources.Select(resource => resource.Name))} does \"{request.Text}\" ask to meet? Answer with a JSON object with the field Name, and nothing else."));
                name = answer.RootElement.GetProperty("Name").GetString();
            }

            var person = model.Resources.FirstOrDefault(resource => name != null ? resource.Name == name : request.Text.Contains(resource.Name, StringComparison.OrdinalIgnoreCase));
            var booked = person == null ? null : model.BookFirstFreeTime(person, $"Meeting with {person.Name}");
            var offline = this.service.IsCredentialValid ? string.Empty : "The AI service is offline, so the request was read from offline data. ";
            var text = person == null ? $"{offline}Name one of {string.Join(", ", model.Resources.Select(resource => resource.Name))} to book their first free time today."
                : booked == null ? $"{offline}{person.Name} has no free time left today."
                : $"{offline}Booked {person.Name} from {booked.StartTime:HH:mm} to {booked.EndTime:HH:mm} today.";
            model.Messages.Add(new AssistItem { Text = text, RequestItem = request });
            model.ShowIndicator = false;
        }
    }
}
