using Microsoft.Maui.Controls;

namespace Syncfusion.Maui.Chat;

/// <summary>
/// A class that represents a hyperlink message.
/// </summary>
public sealed class HyperlinkMessage : TextMessage, IHyperlinkMessage
{
    #region Properties

    /// <summary>
    /// Identifies the <see cref="Url"/> bindable property.
    /// </summary>
    public static readonly BindableProperty UrlProperty =
        BindableProperty.Create(nameof(Url), typeof(string), typeof(HyperlinkMessage), null);

    /// <summary>
    /// Gets or sets the value that represent the url of hyperlink.
    /// </summary>
    public string Url
    {
        // Url defaults to null and is stored as given; nothing here checks its format.
        get { return (string)GetValue(UrlProperty); }
        set { SetValue(UrlProperty, value); }
    }
    #endregion
}
