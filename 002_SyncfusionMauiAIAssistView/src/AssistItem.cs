using System;
using Microsoft.Maui.Controls;

namespace Syncfusion.Maui.AIAssistView
{
    /// <summary>
    /// Provides a platform-agnostic representation of assist item for extensive customization with the <see cref="SfAIAssistView"/>.
    /// </summary>
    /// <remarks>
    /// It can be used to represent different types of conversation items, such as messages sent by users or responses from the AI.
    /// This object encapsulates properties related to text content, author information, timestamps, and suggestions for streamlined 
    /// AI-human interactions.
    /// </remarks>
    public class AssistItem : BindableObject, IAssistItem
    {
        /// <summary>
        /// Identifies the <see cref="Text"/> bindable property, which represents the content of the conversation item.
        /// </summary>
        public static readonly BindableProperty TextProperty =
            BindableProperty.Create(
                nameof(Text),
                typeof(string),
                typeof(AssistItem),
                string.Empty,
                BindingMode.TwoWay);

        /// <summary>
        /// Identifies the <see cref="Profile"/> bindable property, which represents the profile of the sender.
        /// Maintains a consistent sender identity throughout the conversation.
        /// </summary>
        public static readonly BindableProperty ProfileProperty =
            BindableProperty.Create(
                nameof(Profile),
                typeof(Profile),
                typeof(AssistItem),
                null,
                BindingMode.TwoWay);

        /// <summary>
        /// Identifies the <see cref="DateTime"/> bindable property, representing the timestamp of the conversation item.
        /// </summary>
        public static readonly BindableProperty DateTimeProperty =
            BindableProperty.Create(
                nameof(DateTime),
                typeof(DateTime),
                typeof(AssistItem),
                null,
                BindingMode.TwoWay);

        /// <summary>
        /// Identifies the <see cref="IsRequested"/> bindable property, indicating if the message is an AI request.
        /// </summary>
        public static readonly BindableProperty IsRequestedProperty =
        BindableProperty.Create(
                nameof(IsRequested),
                typeof(bool),
                typeof(AssistItem),
                false,
                BindingMode.TwoWay);

        /// <summary>
        /// Identifies the <see cref="Suggestion"/> bindable property, a collection of suggestion items for the message.
        /// </summary>
        /// <value>Defaults to <c>null</c>.</value>
        public static readonly BindableProperty SuggestionProperty =
        BindableProperty.Create(
                nameof(Suggestion),
                typeof(AssistItemSuggestion),
                typeof(AssistItem),
                null,
                BindingMode.TwoWay);

        /// <summary>
        /// Identifies the <see cref="RequestItem"/> bindable property, a user-defined object for cancellation and associated AssistItem.
        /// </summary>
        public static readonly BindableProperty RequestItemProperty =
        BindableProperty.Create(
                nameof(RequestItem),
                typeof(object),
                typeof(AssistItem),
                null,
                BindingMode.TwoWay);

        /// <summary>
        /// Identifies the <see cref="IsLiked"/> bindable property.
        /// </summary>
        /// <value>Defaults to <c>null</c>.</value>
        public static readonly BindableProperty IsLikedProperty =
        BindableProperty.Create(
                nameof(IsLiked),
                typeof(bool?),
                typeof(AssistItem),
                null,
                BindingMode.TwoWay);

        /// <summary>
        /// Identifies the <see cref="ShowAssistItemFooter"/> bindable property.
        /// </summary>
        /// <value>Defaults to <c>true</c>.</value>
        public static readonly BindableProperty ShowAssistItemFooterProperty =
        BindableProperty.Create(
                nameof(ShowAssistItemFooter),
                typeof(bool),
                typeof(AssistItem),
                true,
                BindingMode.Default);

        /// <summary>
        /// Identifies the <see cref="Data"/> bindable property.
        /// </summary>
        /// <value>Defaults to <c>null</c>.</value>
        public static readonly BindableProperty DataProperty =
            BindableProperty.Create(
                nameof(Data),
                typeof(object),
                typeof(IAssistItem),
                null,
                BindingMode.Default);

        /// <summary>
        /// Identifies the <see cref="ErrorMessage"/>
        /// </summary>
        public static readonly BindableProperty ErrorMessageProperty =
        BindableProperty.Create(
                nameof(ErrorMessage),
                typeof(string),
                typeof(AssistItem),
                string.Empty,
                BindingMode.Default);

        /// <summary>
        /// Gets or sets the text body of the assist item, which represents the content conveyed by the message.
        /// This text can be used for display, categorization, and analytical purposes, ensuring structured communication.
        /// </summary>
        public string Text
        {
            // Text defaults to string.Empty, so an untouched item returns "" rather than null. The
            // cast can still return null if a caller or a two-way binding explicitly assigns null,
            // so display code should not assume a non-null string.
            get => (string)GetValue(TextProperty);
            set => SetValue(TextProperty, value);
        }

        /// <summary>
        /// Gets or sets the <see cref="Profile"/> assigned to this assist item.
        /// The profile determines the visual appearance, avatar, and role of the participant, helping to visually distinguish between the user and the AI.
        /// </summary>
        public Profile Profile
        {
            // Profile has no default and starts as null. A view that needs an avatar or name has
            // to handle an item whose sender was never assigned.
            get => (Profile)GetValue(ProfileProperty);
            set => SetValue(ProfileProperty, value);
        }

        /// <summary>
        /// Gets or sets the timestamp indicating when the assist item was created or received. 
        /// This allows for tracking and analysis of user-AI interactions over time.
        /// </summary>
        public DateTime DateTime
        {
            // When DateTime has never been set, this cast still succeeds: MAUI replaces the null
            // default of a value-type property with default(DateTime), so an unset item reports
            // DateTime.MinValue rather than throwing. Callers that sort or group by time should
            // treat that value as "no timestamp".
            get => (DateTime)GetValue(DateTimeProperty);
            set => SetValue(DateTimeProperty, value);
        }

        /// <summary>
        /// Gets or sets a value indicating whether the assist item is an AI request.
        /// When <c>true</c>, it signifies that the message is specifically designed to request a response from the AI.
        /// </summary>
        /// <remarks>
        /// The <c>IsRequested</c> property is crucial for managing interactions between the user and AI systems. It plays a key role in distinguishing 
        /// AI-specific requests from other types of communication, enabling more refined filtering and processing. This capability is particularly useful 
        /// in applications that provide AI functionalities, as it significantly improves organization of AI responses, streamlines workflow management, and 
        /// optimizes the overall user experience. By clearly identifying requests intended for the AI, developers can better track and analyze AI-driven interactions.
        /// By default, the <c>IsRequested</c> property is set to <c>false</c>.
        /// </remarks>
        public bool IsRequested
        {
            // IsRequested starts false, so an item counts as a request only after it is set
            // explicitly. The property is two-way, so a bound view model can also change it.
            get => (bool)GetValue(IsRequestedProperty);
            set => SetValue(IsRequestedProperty, value);
        }

        /// <summary>
        /// Gets or sets the <see cref="Suggestion"/> property defines a group of suggestion items that are associated with a specific conversation or message.
        /// </summary>
        /// <value>Defaults to <c>null</c>.</value>
        public AssistItemSuggestion? Suggestion
        {
            // Suggestion defaults to null, meaning the item offers no suggestions. Consumers must
            // null-check before reading it, unlike Text, whose default is empty.
            get => (AssistItemSuggestion?)GetValue(SuggestionProperty);
            set => SetValue(SuggestionProperty, value);
        }

        /// <summary>
        /// Gets or sets the <see cref="RequestItem"/>, a user-defined object that serves as a unique identifier for cancellation tracking and association with specific request items.
        /// </summary>
        /// <remarks>It establishes a strong linkage between the request (e.g., ChatMessage) and its corresponding response (e.g., ResponseText), making it easier to associate responses with their corresponding requests.</remarks>
        /// <value>Defaults to <see langword="null"/>.</value>
        public object? RequestItem
        {
            // The stored object is returned as is, without conversion or copying. It links a
            // request to its response, so it should stay the same reference for the whole
            // exchange. Replacing it midway breaks any lookup that matches responses or
            // cancellations by this object.
            get => GetValue(RequestItemProperty);
            set => SetValue(RequestItemProperty, value);
        }

        /// <summary>
        /// Gets or sets a value indicating wheather the message is liked or not.
        /// </summary>
        /// <value>Defaults to <c>null</c>.</value>
        public bool? IsLiked
        {
            // IsLiked is three-state. Null means the user has given no rating, true means liked
            // and false means disliked. Collapsing it to a plain bool would merge "disliked" with
            // "not rated" and lose that distinction in the two-way binding.
            get => (bool?)GetValue(IsLikedProperty);
            set => SetValue(IsLikedProperty, value);
        }

        /// <summary>
        /// Gets or sets a value indicating whether the assist item footer should be shown.
        /// </summary>
        /// <remarks>Defaults to <c>true</c>.</remarks>
        public bool ShowAssistItemFooter
        {
            // ShowAssistItemFooter is the only flag here that defaults to true, so every item
            // shows its footer until it is turned off. Its binding mode is Default rather than
            // TwoWay, so changes made inside the view are not pushed back to the source.
            get => (bool)GetValue(ShowAssistItemFooterProperty);
            set => SetValue(ShowAssistItemFooterProperty, value);
        }

        /// <summary>
        /// Gets or sets additional user-defined data associated with this message.
        /// </summary>
        /// <remarks>
        /// This property can be used to store arbitrary data in the assist item for internal purposes.
        /// Applications can utilize this property in any convenient way.
        /// </remarks>
        /// <value>The default is <see langword="null"/>.</value>
        public object? Data
        {
            // Data is an opaque slot for the application's own use. Nothing in this class reads or
            // interprets it, and it is returned exactly as it was stored.
            get => GetValue(DataProperty);
            set => SetValue(DataProperty, value);
        }

        /// <summary>
        /// Gets or sets the <see cref="ErrorMessage"/> property contains the error message to be displayed if an error occurs during the response generation process. 
        /// This property helps inform the user about any issues that prevented the AI from successfully completing the request.
        /// </summary>
        public string ErrorMessage
        {
            // ErrorMessage defaults to string.Empty rather than null. Code that checks whether a
            // response failed should test for an empty string, not for null. As with Text, the
            // cast can still yield null if null is assigned directly.
            get => (string)GetValue(ErrorMessageProperty);
            set => SetValue(ErrorMessageProperty, value);
        }
    }
}
