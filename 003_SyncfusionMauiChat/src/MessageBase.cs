using Microsoft.Maui.Controls;

namespace Syncfusion.Maui.Chat;

/// <summary>
/// A class that represents a message base.
/// </summary>
public abstract class MessageBase : BindableObject, IMessage
{
    #region Ctor

    /// <summary>
    /// Initializes a new instance of the <see cref="MessageBase"/> class.
    /// </summary>
    public MessageBase()
    {
        // Suggestions defaults to null at the property level, so every message gets its own
        // ChatSuggestions here and callers may read Suggestions.Items without a null check unless
        // it is replaced.
        this.Suggestions = new ChatSuggestions();
        // This overrides the registration-time default of DateTime.Now with the moment this
        // message is created; without it all messages would share one timestamp.
        this.DateTime = System.DateTime.Now;
    }

    #endregion

    #region Properties

    /// <summary>
    /// Identifies the <see cref="Author"/> bindable property.
    /// </summary>
    public static readonly BindableProperty AuthorProperty =
        BindableProperty.Create(nameof(Author), typeof(Author), typeof(MessageBase), null);

    /// <summary>
    /// Gets or sets the value that represent the author information.
    /// </summary>
    public Author Author
    {
        get { return (Author)GetValue(AuthorProperty); }
        set { SetValue(AuthorProperty, value); }
    }

    /// <summary>
    /// Identifies the <see cref="DateTime"/> bindable property.
    /// </summary>
    public static readonly BindableProperty DateTimeProperty =
        BindableProperty.Create(nameof(DateTime), typeof(DateTime), typeof(MessageBase), System.DateTime.Now);

    /// <summary>
    /// Gets or sets the value that represent the time at which the message is received.
    /// </summary>
    public DateTime DateTime
    {
        // The property is named DateTime, so code in this class must write System.DateTime to
        // reach the type, as the constructor does.
        get { return (DateTime)GetValue(DateTimeProperty); }
        set { SetValue(DateTimeProperty, value); }
    }

    /// <summary>
    /// Identifies the <see cref="Data"/> bindable property.
    /// </summary>
    public static readonly BindableProperty DataProperty =
        BindableProperty.Create(nameof(Data), typeof(object), typeof(MessageBase), default);

    /// <summary>
    /// Gets or sets the value that represent the data of the message.
    /// </summary>
    public object Data
    {
        // Data holds any object and defaults to null; its meaning is left to the caller.
        get { return GetValue(DataProperty); }
        set { SetValue(DataProperty, value); }
    }

    /// <summary>
    /// Identifies the <see cref="Suggestions"/> bindable property.
    /// </summary>
    public static readonly BindableProperty SuggestionsProperty =
        BindableProperty.Create(nameof(Suggestions), typeof(ChatSuggestions), typeof(MessageBase), null);

    /// <summary>
    /// Gets or sets the value that represent the suggestions of the message.
    /// </summary>
    public ChatSuggestions Suggestions
    {
        get { return (ChatSuggestions)GetValue(SuggestionsProperty); }
        set { SetValue(SuggestionsProperty, value); }
    }

    /// <summary>
    /// These two flags are plain properties, not bindable, so changing them raises no
    /// property-changed notification.
    /// </summary>
    public bool IsSuggestionViewHiddenAfterSelection { get; set; }

    public bool IsMessageContentHiddenAfterSelection { get; set; }

    /// <summary>
    /// Identifies the <see cref="HideAfterSelection"/> bindable property.
    /// </summary>
    public static readonly BindableProperty HideAfterSelectionProperty =
        BindableProperty.Create(nameof(HideAfterSelection), typeof(bool), typeof(MessageBase), true);

    /// <summary>
    /// Gets or sets a value that indicates whether to hide the suggestions in the message after the user selects one of suggestion items or notifies them of their current status. This is a bindable property.
    /// </summary>
    /// <value>
    ///   <c>true</c> if hide the suggestions in the message after the user selects one of suggestion items; otherwise, <c>false</c>.
    /// </value>
    public bool HideAfterSelection
    {
        // HideAfterSelection defaults to true, so suggestions are hidden after a pick unless a
        // caller sets false.
        get { return (bool)GetValue(HideAfterSelectionProperty); }
        set { SetValue(HideAfterSelectionProperty, value); }
    }

    /// <summary>
    /// Identifies the <see cref="DeliveryState"/> bindable property.
    /// </summary>
    public static readonly BindableProperty DeliveryStateProperty =
        BindableProperty.Create(nameof(DeliveryState), typeof(DeliveryStates), typeof(MessageBase), DeliveryStates.None, BindingMode.Default);

    /// <summary>
    /// Gets or sets the value that represent the delivery state of sending message.
    /// </summary>
    public DeliveryStates DeliveryState
    {
        // DeliveryState starts at DeliveryStates.None until the sender updates it.
        get { return (DeliveryStates)GetValue(DeliveryStateProperty); }
        set { SetValue(DeliveryStateProperty, value); }
    }

    #endregion
}
