using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Shapes;

namespace Syncfusion.Maui.Kanban.Internals
{
    /// <summary>
    /// The card shown when the board has no card template: the card's title above its
    /// description, in the colours of <see cref="KanbanCardStyle"/>.
    /// </summary>
    internal class DefaultCardTemplate : Border
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DefaultCardTemplate"/> class.
        /// </summary>
        internal DefaultCardTemplate()
        {
            var cardStyle = new KanbanCardStyle { Parent = this };
            StrokeShape = new RoundRectangle { CornerRadius = 8 };
            SetBinding(BackgroundProperty, new Binding(nameof(KanbanCardStyle.CardBackground), source: cardStyle));
            SetBinding(StrokeProperty, new Binding(nameof(KanbanCardStyle.CardStrokeBrush), source: cardStyle));

            var title = new Label { FontSize = 16 };
            title.SetBinding(Label.TextProperty, nameof(KanbanModel.Title));
            title.SetBinding(Label.TextColorProperty, new Binding(nameof(KanbanCardStyle.TitleTextColor), source: cardStyle));

            var description = new Label { FontSize = 14 };
            description.SetBinding(Label.TextProperty, nameof(KanbanModel.Description));
            description.SetBinding(Label.TextColorProperty, new Binding(nameof(KanbanCardStyle.DescriptionTextColor), source: cardStyle));

            Content = new VerticalStackLayout { Padding = 10, Spacing = 6, Children = { title, description } };
        }
    }
}
