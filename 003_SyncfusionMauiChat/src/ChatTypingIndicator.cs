using System.Collections.ObjectModel;
using Microsoft.Maui.Controls;

namespace Syncfusion.Maui.Chat;

/// <summary>
/// Represents a class that draws typing indicator.
/// </summary>
public sealed class ChatTypingIndicator : BindableObject
{
    #region Ctor

    /// <summary>
    /// Initializes a new instance of the <see cref="ChatTypingIndicator"/> class.
    /// </summary>
    public ChatTypingIndicator()
    {
        // The bindable default is null, so each indicator gets its own empty author list here; a
        // shared default instance would leak authors between indicators.
        Authors = new ObservableCollection<Author>();
    }
    #endregion

    #region Properties

    /// <summary>
    /// Identifies the <see cref="Text"/> bindable property.
    /// </summary>
    public static readonly BindableProperty TextProperty =
        BindableProperty.Create(nameof(Text), typeof(string), typeof(ChatTypingIndicator), null);

    /// <summary>
    /// Gets or sets the Text of the TypingIndicator.
    /// </summary>
    public string Text
    {
        // Text defaults to null, so readers must allow for no text having been set.
        get { return (string)GetValue(TextProperty); }
        set { SetValue(TextProperty, value); }
    }

    /// <summary>
    /// Identifies the <see cref="Authors"/> bindable property.
    /// </summary>
    public static readonly BindableProperty AuthorsProperty =
        BindableProperty.Create(nameof(Authors), typeof(IList<Author>), typeof(ChatTypingIndicator), null);

    /// <summary>
    /// Gets or sets the Authors of the TypingIndicator.
    /// </summary>
    public IList<Author> Authors
    {
        get { return (IList<Author>)GetValue(AuthorsProperty); }
        set { SetValue(AuthorsProperty, value); }
    }

    /// <summary>
    /// Identifies the <see cref="AvatarViewType"/> bindable property.
    /// </summary>
    public static readonly BindableProperty AvatarViewTypeProperty =
        BindableProperty.Create(nameof(AvatarViewType), typeof(AvatarViewType), typeof(ChatTypingIndicator), AvatarViewType.Image);

    /// <summary>
    /// Gets or sets the value that represent the view type of avatar.
    /// </summary>
    public AvatarViewType AvatarViewType
    {
        // AvatarViewType.Image is the default when nothing else is set.
        get { return (AvatarViewType)GetValue(AvatarViewTypeProperty); }
        set { SetValue(AvatarViewTypeProperty, value); }
    }

    #endregion
}
