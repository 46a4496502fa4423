namespace Syncfusion.Maui.Chat;

/// <summary>
/// The delivery state of a message.
/// </summary>
public enum DeliveryStates
{
    /// <summary>No state is shown.</summary>
    None,

    /// <summary>The message has been sent.</summary>
    Sent,
}

/// <summary>
/// The shape of a message's bubble.
/// </summary>
public enum MessageShape
{
    /// <summary>All corners are rounded alike.</summary>
    RoundedRectangle,

    /// <summary>The corner at the author's side is square.</summary>
    TearDrop,

    /// <summary>The first and fourth corners are square.</summary>
    DualTearDrop,
}

/// <summary>
/// How older messages are asked for.
/// </summary>
public enum LoadMoreOption
{
    /// <summary>The user taps the load more button above the messages.</summary>
    Manual,

    /// <summary>Older messages load when the top of the messages is reached.</summary>
    Auto,
}
