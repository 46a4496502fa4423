using Microsoft.Maui.Graphics;
using Syncfusion.Maui.Chat;
using System;

namespace Syncfusion.Maui.AIAssistView
{
    /// <summary>
    /// Provides data for the <see cref="SfAIAssistView.RequestCommand"/> event in <see cref="SfAIAssistView"/>.
    /// </summary>
    public sealed class RequestEventArgs : EventArgs
    {
        /// <summary>
        /// Flag to identify whether the event is handled or not.
        /// </summary>
        private bool handled;

        /// <summary>
        /// Initializes a new instance of the <see cref="RequestEventArgs"/> class.
        /// </summary>
        /// <param name="item">The request item.</param>
        /// <remarks>
        /// The <see cref="RequestEventArgs"/> constructor initializes a new instance of the event data class.
        /// It requires the <see cref="IAssistItem"/> to be passed as a parameter.
        /// </remarks>
        public RequestEventArgs(IAssistItem item)
        {
            // The item is stored as given, with no null check.
            RequestItem = item;
        }

        /// <summary>
        /// Gets the request item, which is the prompt (if any).
        /// </summary>
        public IAssistItem RequestItem { get; internal set; }

        /// <summary>
        /// Gets or sets a value that indicates whether the event was handled. If true,
        /// it will not call the <see cref="SfAIAssistViewBehavior.RequestCommand"/>,
        /// you can add your own command in the event handler to execute the functionalities as you need.
        /// </summary>
        public bool Handled
        {
            // Set this to true in the event handler to skip the default request command.
            get { return handled; }
            set { handled = value; }
        }
    }

    /// <summary>
    /// Represents the event arguments for the <see cref="SfAIAssistView.SuggestionItemSelectedCommand"/> event in <see cref="SfAIAssistView"/>.
    /// </summary>
    public sealed class SuggestionItemSelectedEventArgs : EventArgs
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SuggestionItemSelectedEventArgs"/> class.
        /// </summary>
        /// <param name="item">Selected item object</param>
        /// <param name="requestItem">Request item</param>
        /// <param name="cancelRequest">Whether suggestion tap request has to be cancelled or not(false will add is as user request).</param>
        public SuggestionItemSelectedEventArgs(object item, IAssistItem requestItem, bool cancelRequest)
        {
            // The selected item and request item have internal setters and private getters, so
            // handlers can only read and change CancelRequest.
            SelectedItem = item;
            RequestItem = requestItem;
            // When false, the suggestion is added as a user request.
            CancelRequest = cancelRequest;
        }

        internal object SelectedItem { set; private get; }

        internal IAssistItem RequestItem { set; private get; }

        /// <summary>
        /// Gets or sets a value indicating whether the suggestion request is cancelled.
        /// </summary>
        public bool CancelRequest
        {
            get; set;
        }
    }

    /// <summary>
    /// Represents the event arguments for the <see cref="SfAIAssistViewBehavior.ItemRatingCommand"/> event in <see cref="SfAIAssistViewBehavior"/>.
    /// </summary>
    public sealed class ItemRatingChangedEventArgs : EventArgs
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ItemRatingChangedEventArgs"/> class.
        /// </summary>
        /// <param name="responseItem">Response item to which, the rating is selected.</param>
        /// <param name="isLiked">Indicates whether the response item is liked or disliked.</param>
        public ItemRatingChangedEventArgs(IAssistItem responseItem, bool isLiked)
        {
            // Both values have private getters, so handlers cannot read them through these
            // arguments.
            ResponseItem = responseItem;
            IsLiked = isLiked;
        }

        internal IAssistItem ResponseItem { set; private get; }

        internal bool IsLiked { set; private get; }
    }

    /// <summary>
    /// An Event arguments class contains the datas of the ItemTapped of the <see cref="SfAIAssistViewBehavior"/> control.
    /// </summary>
    public sealed class ItemTappedEventArgs : EventArgs
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ItemTappedEventArgs"/> class.
        /// </summary>
        /// <param name="item">The Tapped Item.</param>
        /// <param name="position">The tapped position.</param>
        public ItemTappedEventArgs(IAssistItem item, Point position)
        {
            Item = item;
            Position = position;
        }

        /// <summary>
        /// These are private readonly fields, not properties, so handlers cannot read the item or
        /// position.
        /// </summary>
        readonly IAssistItem Item;
        readonly Point Position;
    }

    /// <summary>
    /// An event argument class contains the data of the ImageTapped of the <see cref="SfAIAssistViewBehavior"/> control.
    /// </summary>
    public sealed class ImageTappedEventArgs : EventArgs
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ImageTappedEventArgs"/> class.
        /// </summary>
        /// <param name="item">The tapped Image item.</param>
        public ImageTappedEventArgs(AssistImageItem item)
        {
            ImageItem = item;
        }

        internal AssistImageItem ImageItem { set; private get; }
    }

    /// <summary>
    /// Event argument for TapCompleted event.
    /// </summary>
    public sealed class CardTappedEventArgs : EventArgs
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CardTappedEventArgs"/> class.
        /// </summary>
        /// <param name="card">Tapped Card.</param>
        /// <param name="action">Tapped button action.</param>
        /// <param name="item">AssistCardItem as sender.</param>
        public CardTappedEventArgs(Card card, CardButton action, AssistCardItem item)
        {
            Card = card;
            Action = action;
            CardItem = item;
            // Starts false; a handler sets it true to mark the button's command as already
            // executed.
            Handled = false;
        }

        /// <summary>
        /// Gets the tapped card.
        /// </summary>
        public Card Card { get; internal set; }

        /// <summary>
        /// Gets the tapped button action.
        /// </summary>
        public CardButton Action { get; internal set; }

        /// <summary>
        /// Gets the card item that holds the tapped card.
        /// </summary>
        public AssistCardItem CardItem { get; internal set; }

        /// <summary>
        /// Gets or sets a value indicating whether command for button is executed already or yet to be executed.
        /// </summary>
        public bool Handled { get; set; }
    }

    /// <summary>
    /// An Event arguments class contains the data of the <see cref="SfAIAssistView"/> item on ItemLongPressed.
    /// </summary>
    public sealed class ItemLongPressedEventArgs : EventArgs
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ItemLongPressedEventArgs"/> class.
        /// </summary>
        /// <param name="item">The long pressed item.</param>
        /// <param name="position">The long pressed position.</param>
        public ItemLongPressedEventArgs(IAssistItem item, Point position)
        {
            Item = item;
            Position = position;
        }

        /// <summary>
        /// Private fields, so the item and position are not readable by handlers.
        /// </summary>
        readonly IAssistItem Item;
        readonly Point Position;
    }
}
