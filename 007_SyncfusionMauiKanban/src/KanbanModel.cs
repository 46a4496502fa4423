using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace Syncfusion.Maui.Kanban
{
    /// <summary>
    /// A card of the board. An item of another type in the items source is wrapped in a model
    /// whose <see cref="Data"/> holds it.
    /// </summary>
    public class KanbanModel : INotifyPropertyChanged
    {
        private object? category;

        private bool canShowPlaceholder;

        /// <summary>
        /// Occurs when a property of the card changes.
        /// </summary>
        public event PropertyChangedEventHandler? PropertyChanged;

        /// <summary>
        /// Gets or sets the title that the default card shows.
        /// </summary>
        public string? Title { get; set; }

        /// <summary>
        /// Gets or sets the description that the default card shows.
        /// </summary>
        public string? Description { get; set; }

        /// <summary>
        /// Gets or sets the category that places the card in the column holding it; changing it
        /// moves the card.
        /// </summary>
        public object? Category
        {
            get => category;
            set
            {
                category = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Gets the item of the items source that this model wraps, null when the item is a
        /// model itself.
        /// </summary>
        public object? Data { get; internal set; }

        /// <summary>
        /// Gets a value indicating whether the card is drawn as a placeholder.
        /// </summary>
        public bool CanShowPlaceholder
        {
            get => canShowPlaceholder;
            internal set
            {
                canShowPlaceholder = value;
                OnPropertyChanged();
            }
        }

        private void OnPropertyChanged([CallerMemberName] string? propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
