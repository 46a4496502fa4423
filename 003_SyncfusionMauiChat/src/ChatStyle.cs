namespace Syncfusion.Maui.Chat;

/// <summary>
/// The colours of a chat's messages.
/// </summary>
public class ChatStyle : BindableObject
{
    /// <summary>
    /// Identifies the <see cref="IncomingMessageBackground"/> bindable property.
    /// </summary>
    public static readonly BindableProperty IncomingMessageBackgroundProperty =
        BindableProperty.Create(nameof(IncomingMessageBackground), typeof(Brush), typeof(ChatStyle), new SolidColorBrush(Color.FromArgb("#F3EDF7")));

    /// <summary>
    /// Identifies the <see cref="IncomingMessageTextColor"/> bindable property.
    /// </summary>
    public static readonly BindableProperty IncomingMessageTextColorProperty =
        BindableProperty.Create(nameof(IncomingMessageTextColor), typeof(Color), typeof(ChatStyle), Color.FromArgb("#1C1B1F"));

    /// <summary>
    /// Identifies the <see cref="OutgoingMessageBackground"/> bindable property.
    /// </summary>
    public static readonly BindableProperty OutgoingMessageBackgroundProperty =
        BindableProperty.Create(nameof(OutgoingMessageBackground), typeof(Brush), typeof(ChatStyle), new SolidColorBrush(Color.FromArgb("#6750A4")));

    /// <summary>
    /// Identifies the <see cref="OutgoingMessageTextColor"/> bindable property.
    /// </summary>
    public static readonly BindableProperty OutgoingMessageTextColorProperty =
        BindableProperty.Create(nameof(OutgoingMessageTextColor), typeof(Color), typeof(ChatStyle), Colors.White);

    /// <summary>
    /// Gets or sets the background of messages from others.
    /// </summary>
    public Brush IncomingMessageBackground
    {
        get { return (Brush)GetValue(IncomingMessageBackgroundProperty); }
        set { SetValue(IncomingMessageBackgroundProperty, value); }
    }

    /// <summary>
    /// Gets or sets the text colour of messages from others.
    /// </summary>
    public Color IncomingMessageTextColor
    {
        get { return (Color)GetValue(IncomingMessageTextColorProperty); }
        set { SetValue(IncomingMessageTextColorProperty, value); }
    }

    /// <summary>
    /// Gets or sets the background of the current user's messages.
    /// </summary>
    public Brush OutgoingMessageBackground
    {
        get { return (Brush)GetValue(OutgoingMessageBackgroundProperty); }
        set { SetValue(OutgoingMessageBackgroundProperty, value); }
    }

    /// <summary>
    /// Gets or sets the text colour of the current user's messages.
    /// </summary>
    public Color OutgoingMessageTextColor
    {
        get { return (Color)GetValue(OutgoingMessageTextColorProperty); }
        set { SetValue(OutgoingMessageTextColorProperty, value); }
    }
}
