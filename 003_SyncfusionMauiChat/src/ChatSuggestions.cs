using System.Collections.ObjectModel;
using Microsoft.Maui.Controls;

namespace Syncfusion.Maui.Chat;

/// <summary>
/// Represents a class that contains the suggestion items and it properties like Orientation, spacing.
/// </summary>
public sealed class ChatSuggestions : BindableObject
{
    #region Ctor

    /// <summary>
    /// Initializes a new instance of the <see cref="ChatSuggestions"/> class.
    /// </summary>
    public ChatSuggestions()
    {
        // The bindable default for Items is null, so this constructor is what gives each instance
        // its own empty list; setting Items to null later brings the null back for readers.
        Items = new ObservableCollection<ISuggestion>();
    }

    #endregion

    #region Properties

    /// <summary>
    /// Identifies the <see cref="Items"/> bindable property.
    /// </summary>
    public static readonly BindableProperty ItemsProperty =
        BindableProperty.Create(nameof(Items), typeof(IList<ISuggestion>), typeof(ChatSuggestions), null);

    /// <summary>
    /// Gets or sets the value that represent the collection of suggestion items.
    /// </summary>
    public IList<ISuggestion> Items
    {
        // The getter returns whatever list was assigned, so a caller may replace the
        // ObservableCollection with any IList, including one that raises no change notifications.
        get { return (IList<ISuggestion>)GetValue(ItemsProperty); }
        set { SetValue(ItemsProperty, value); }
    }

    /// <summary>
    /// Identifies the <see cref="Orientation"/> bindable property.
    /// </summary>
    public static readonly BindableProperty OrientationProperty =
        BindableProperty.Create(nameof(Orientation), typeof(SuggestionsOrientation), typeof(ChatSuggestions), SuggestionsOrientation.Horizontal);

    /// <summary>
    /// Gets or sets the value that represent the orientation of suggestion items.
    /// </summary>
    public SuggestionsOrientation Orientation
    {
        get { return (SuggestionsOrientation)GetValue(OrientationProperty); }
        set { SetValue(OrientationProperty, value); }
    }

    /// <summary>
    /// Identifies the <see cref="ItemSpacing"/> bindable property.
    /// </summary>
    public static readonly BindableProperty ItemSpacingProperty =
        BindableProperty.Create(nameof(ItemSpacing), typeof(double), typeof(ChatSuggestions), 4.0);

    /// <summary>
    /// Gets or sets the value that represent the spacing of suggestion items.
    /// </summary>
    public double ItemSpacing
    {
        // The default spacing of 4.0 applies between suggestion items whichever Orientation is
        // chosen.
        get { return (double)GetValue(ItemSpacingProperty); }
        set { SetValue(ItemSpacingProperty, value); }
    }

    #endregion
}
