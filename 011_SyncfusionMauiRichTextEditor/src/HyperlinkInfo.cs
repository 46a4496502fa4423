using System;
using System.Text.RegularExpressions;
using System.Web;

#nullable disable

namespace Syncfusion.Maui.RichTextEditor;

/// <summary>
/// Represents comprehensive hyperlink information for RichTextEditor link operations.
/// </summary>
/// <remarks>
/// <para>
/// HyperlinkInfo encapsulates all hyperlink data including URL validation, text content,
/// optional title attributes, and target frame settings. Provides comprehensive utilities
/// for URL validation, protocol detection, safe HTML generation, and text/title escaping.
/// </para>
/// <para>
/// This is an <b>internal API</b> intended to be used inside SDK itself, but 
/// can also be used by developers in advanced customization scenarios.
/// </para>
/// </remarks>
internal class HyperlinkInfo : IEquatable<HyperlinkInfo>
{
    #region Private Fields

    /// <summary>
    /// Regular expression for validating email addresses.
    /// </summary>
    private static readonly Regex EmailRegex = new Regex(
        @"^[a-zA-Z0-9._%+-]+@[a-zA-Z0-9.-]+\.[a-zA-Z]{2,}$",
        RegexOptions.Compiled);

    /// <summary>
    /// Regular expression for validating phone numbers.
    /// </summary>
    private static readonly Regex PhoneRegex = new Regex(
        @"^(\+?1[-.\s]?)?(\(?[0-9]{3}\)?[-.\s]?)?[0-9]{3}[-.\s]?[0-9]{4}$",
        RegexOptions.Compiled);

    #endregion

    /// <summary>
    /// Gets or sets the URL for the hyperlink.
    /// </summary>
    /// <remarks>
    /// Supports various URL formats including HTTP/HTTPS, mailto, tel, and local links.
    /// </remarks>
    internal string Url { get; set; } = string.Empty;

    /// <summary>
    /// Gets or sets the old URL for the hyperlink.
    /// </summary>
    /// <remarks>
    /// Supports various URL formats including HTTP/HTTPS, mailto, tel, and local links.
    /// </remarks>
    internal string OldUrl { get; set; } = string.Empty;

    /// <summary>
    /// Gets or sets the display text for the hyperlink.
    /// </summary>
    /// <remarks>
    /// This is the visible text that users see and can click on. Should be descriptive
    /// and provide an appropriate accessibility experience.
    /// </remarks>
    internal string Text { get; set; } = string.Empty;

    /// <summary>
    /// Gets or sets the optional title attribute for the hyperlink.
    /// </summary>
    /// <remarks>
    /// The title provides additional context when users hover over the link.
    /// Useful for accessibility and providing descriptive information beyond the visible text.
    /// </remarks>
    internal string Title { get; set; }

    /// <summary>
    /// Gets or sets the target frame for the hyperlink.
    /// </summary>
    /// <remarks>
    /// Common values include "_blank" for new windows/tabs, "_self" for current frame,
    /// or null/empty for default behavior.
    /// </remarks>
    internal string Target { get; set; }

    /// <summary>
    /// Gets a value indicating whether this hyperlink information represents a valid link.
    /// </summary>
    /// <remarks>
    /// A valid link must have a non-empty URL that can be properly validated.
    /// </remarks>
    internal bool IsValid => ValidateUrl(Url) && (HasOldUrl ? ValidateUrl(OldUrl) : true);

    /// <summary>
    /// Gets a value indicating whether this hyperlink information carries an old URL.
    /// </summary>
    /// <remarks>
    /// HasOldUrl is true when the instance was created with an old URL; otherwise false.
    /// Used for link removal so the specific anchor with this OldUrl can be removed even if current href was changed.
    /// </remarks>
    internal bool HasOldUrl { get; private set; } = false;

    /// <summary>
    /// Gets the protocol/scheme of the URL.
    /// </summary>
    /// <remarks>
    /// Returns the protocol portion of the URL such as "http", "https", "mailto", "tel", etc.
    /// If no protocol is specified, returns "http" as the default.
    /// </remarks>
    internal string Protocol
    {
        // Url must be non-null here, because the StartsWith calls below throw on null. The default
        // value and the constructors keep it non-null; the setter accepts null.
        get
        {
            if (Uri.TryCreate(Url, UriKind.Absolute, out var uri))
            {
                return uri.Scheme;
            }
            
            // Reached only when Uri rejects the string, so these prefix checks cover mailto: and
            // tel: links that Uri cannot parse.
            if (Url.StartsWith("mailto:", System.StringComparison.OrdinalIgnoreCase))
            {
                return "mailto";
            }
            
            if (Url.StartsWith("tel:", System.StringComparison.OrdinalIgnoreCase))
            {
                return "tel";
            }
            
            // Everything else, including an empty Url, a relative path or a bare domain, reports
            // "http". IsExternalLink is therefore true for all of them.
            return "http"; // Default for relative URLs or URLs without protocol
        }
    }

    /// <summary>
    /// Gets a value indicating whether the URL is an email link.
    /// </summary>
    /// <remarks>
    /// Returns true if the URL starts with "mailto:" or if it's a valid email address format.
    /// </remarks>
    internal bool IsEmailLink
    {
        get
        {
            // A bare address without mailto: also counts, so IsEmailLink can be true while
            // Protocol reports "http".
            return Protocol.Equals("mailto", System.StringComparison.OrdinalIgnoreCase) ||
                   (!Url.Contains("://") && EmailRegex.IsMatch(Url));
        }
    }

    /// <summary>
    /// Gets a value indicating whether the URL is a phone link.
    /// </summary>
    /// <remarks>
    /// Returns true if the URL starts with "tel:" or if it's a valid phone number format.
    /// </remarks>
    internal bool IsPhoneLink
    {
        get
        {
            // A bare 7- or 10-digit number without tel: also counts, while Protocol still reports
            // "http" for it.
            return Protocol.Equals("tel", System.StringComparison.OrdinalIgnoreCase) ||
                   (!Url.Contains("://") && PhoneRegex.IsMatch(Url));
        }
    }

    /// <summary>
    /// Gets a value indicating whether the URL is an external HTTP/HTTPS link.
    /// </summary>
    /// <remarks>
    /// Returns true if the URL uses HTTP or HTTPS protocol.
    /// </remarks>
    internal bool IsExternalLink
    {
        get => Protocol.Equals("http", System.StringComparison.OrdinalIgnoreCase) ||
               Protocol.Equals("https", System.StringComparison.OrdinalIgnoreCase);
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="HyperlinkInfo"/> class with default values.
    /// </summary>
    internal HyperlinkInfo()
    {
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="HyperlinkInfo"/> class with the specified URL and text.
    /// </summary>
    /// <param name="url">The URL for the hyperlink.</param>
    /// <param name="text">The display text for the hyperlink.</param>
    /// <exception cref="System.ArgumentNullException">Thrown when url or text is null.</exception>
    internal HyperlinkInfo(string url, string text)
    {
        // Null throws, but an empty url is accepted; IsValid then reports false.
        Url = url ?? throw new System.ArgumentNullException(nameof(url));
        Text = text ?? throw new System.ArgumentNullException(nameof(text));
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="HyperlinkInfo"/> class with the specified URL, text, and title.
    /// </summary>
    /// <param name="url">The URL for the hyperlink.</param>
    /// <param name="text">The display text for the hyperlink.</param>
    /// <param name="title">The title attribute for the hyperlink.</param>
    /// <exception cref="System.ArgumentNullException">Thrown when url or text is null.</exception>
    internal HyperlinkInfo(string url, string text, string title)
    {
        Url = url ?? throw new System.ArgumentNullException(nameof(url));
        Text = text ?? throw new System.ArgumentNullException(nameof(text));
        Title = title;
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="HyperlinkInfo"/> class with text, old URL, new URL and title.
    /// </summary>
    /// <param name="text">The display text for the hyperlink.</param>
    /// <param name="oldurl">The URL the hyperlink had before editing.</param>
    /// <param name="newurl">The new URL for the hyperlink.</param>
    /// <param name="title">The title attribute for the hyperlink.</param>
    internal HyperlinkInfo(string text, string oldurl,string newurl, string title)
    {
        // The argument order here is text, old URL, new URL, whereas the other constructors take
        // the URL first. Null arguments are checked in the order newurl, oldurl, text.
        Url = newurl ?? throw new System.ArgumentNullException(nameof(newurl));
        OldUrl = oldurl ?? throw new System.ArgumentNullException(nameof(oldurl));
        Text = text ?? throw new System.ArgumentNullException(nameof(text));
        Title = title;
        // Only this constructor sets HasOldUrl, and that makes IsValid also require a valid
        // OldUrl.
        this.HasOldUrl = true;
    }

    /// <summary>
    /// Validates if the provided URL string is a valid hyperlink.
    /// </summary>
    /// <param name="url">The URL string to validate.</param>
    /// <returns>True if the URL is valid; otherwise, false.</returns>
    /// <remarks>
    /// Validates various URL formats including:
    /// - HTTP/HTTPS URLs
    /// - Email addresses (mailto: or plain format)
    /// - Phone numbers (tel: or plain format)
    /// - Local paths and relative URLs
    /// - FTP URLs
    /// </remarks>
    internal static bool ValidateUrl(string url)
    {
        // Null, empty and whitespace-only input is invalid.
        if (string.IsNullOrWhiteSpace(url))
            return false;

        // Try to create a URI for comprehensive URL validation
        if (Uri.TryCreate(url, UriKind.Absolute, out var uri))
        {
            // Valid absolute URL with scheme
            return uri.Scheme.ToLowerInvariant() switch
            {
                "http" or "https" or "ftp" or "mailto" or "tel" => true,
                _ => false
            };
        }

        // Check for email without mailto prefix
        if (EmailRegex.IsMatch(url))
        {
            // Reached only when Uri rejects the string; an absolute URI with any other scheme has
            // already returned false. The email pattern needs a local part, "@", a domain, and a
            // final part of at least two letters.
            return true;
        }

        // Check for phone number without tel prefix
        if (PhoneRegex.IsMatch(url))
        {
            // Phone pattern: seven digits, optionally preceded by a three-digit area code
            // (parentheses allowed) and a "1" or "+1" prefix. '-', '.' or a space may separate the
            // groups.
            return true;
        }

        // Allow relative URLs and local paths
        if (url.StartsWith("/") || url.StartsWith("./") || url.StartsWith("../"))
        {
            // Relative paths pass without any check of what follows the prefix.
            return true;
        }

        // Allow URLs that contain at least a domain-like pattern
        if (url.Contains(".") && !url.Contains(" ") && url.Length > 3)
        {
            // Loose domain test: a dot, no space, and more than 3 characters. "ab.c" passes; "a.b"
            // fails on length.
            return true;
        }

        return false;
    }

    /// <summary>
    /// Normalizes a URL by adding appropriate protocol if missing.
    /// </summary>
    /// <param name="url">The URL string to normalize.</param>
    /// <returns>The normalized URL with appropriate protocol.</returns>
    /// <remarks>
    /// Adds protocol prefixes to URLs that don't have them:
    /// - Email addresses get "mailto:" prefix
    /// - Phone numbers get "tel:" prefix  
    /// - Other URLs get "https://" prefix if they look like domains
    /// </remarks>
    internal string GetNormalizedUrl(string url)
    {
        // Empty or whitespace input becomes an empty string, not null.
        if (string.IsNullOrWhiteSpace(url))
            return string.Empty;

        // If it already has a protocol, return as-is
        if (Uri.TryCreate(url, UriKind.Absolute, out _))
        {
            // Any string Uri accepts as absolute is returned unchanged, whatever its scheme.
            // Whether that scheme is allowed is decided separately by ValidateUrl.
            return url;
        }

        // Add mailto prefix for email addresses
        if (EmailRegex.IsMatch(url))
        {
            return "mailto:" + url;
        }

        // Add tel prefix for phone numbers
        if (PhoneRegex.IsMatch(url))
        {
            return "tel:" + url;
        }

        // For relative URLs and local paths, return as-is
        if (url.StartsWith("/") || url.StartsWith("./") || url.StartsWith("../"))
        {
            return url;
        }

        // For URLs that look like domains, add https:// prefix
        if (url.Contains(".") && !url.Contains(" "))
        {
            return "https://" + url;
        }

        // Anything else, such as a single word, is returned unchanged.
        return url;
    }

    /// <summary>
    /// Gets the escaped URL safe for use in HTML attributes.
    /// </summary>
    /// <returns>The escaped URL string.</returns>
    /// <remarks>
    /// Escapes the URL to ensure valid HTML attribute values.
    /// Automatically normalizes the URL before escaping.
    /// </remarks>
    internal string GetEscapedUrl()
    {
        // Normalization comes first because the pattern checks need the raw text, and encoding
        // afterwards also covers any added prefix. HtmlAttributeEncode escapes quotes and
        // ampersands, so the value cannot end the double-quoted href.
        var normalizedUrl = GetNormalizedUrl(Url);
        return HttpUtility.HtmlAttributeEncode(normalizedUrl);
    }
    internal string GetEscapedNewUrl()
    {
        var normalizedUrl = GetNormalizedUrl(Url);
        return HttpUtility.HtmlAttributeEncode(normalizedUrl);
    }
    internal string GetEscapedOldUrl()
    {
        // Produces OldUrl in the same normalized, encoded form that ToHtml writes for Url.
        var normalizedUrl = GetNormalizedUrl(OldUrl);
        return HttpUtility.HtmlAttributeEncode(normalizedUrl);
    }

    /// <summary>
    /// Gets the escaped text safe for use in HTML content.
    /// </summary>
    /// <returns>The escaped text string.</returns>
    /// <remarks>
    /// Escapes the text to prevent XSS attacks and ensure valid HTML content.
    /// </remarks>
    internal string GetEscapedText()
    {
        // HtmlEncode is used for element content, where '<' must not start a tag. Attribute values
        // use HtmlAttributeEncode instead.
        return HttpUtility.HtmlEncode(Text);
    }

    /// <summary>
    /// Gets the escaped title safe for use in HTML attributes.
    /// </summary>
    /// <returns>The escaped title string or null if Title is null/empty.</returns>
    /// <remarks>
    /// Escapes the title to prevent XSS attacks and ensure valid HTML attribute values.
    /// </remarks>
    internal string GetEscapedTitle()
    {
        // Returns null for a null or empty Title so that ToHtml leaves out the attribute. A
        // whitespace-only title is kept and encoded.
        return string.IsNullOrEmpty(Title) ? null : HttpUtility.HtmlAttributeEncode(Title);
    }

    /// <summary>
    /// Converts the hyperlink information to an HTML anchor tag.
    /// </summary>
    /// <returns>An HTML string representation of the hyperlink.</returns>
    /// <remarks>
    /// Generates a complete HTML anchor tag with proper escaping and includes href,
    /// optional title, and optional target attributes.
    /// </remarks>
    internal string ToHtml()
    {
        var escapedUrl = GetEscapedUrl();
        var escapedText = GetEscapedText();
        var escapedTitle = GetEscapedTitle();
        // Target is encoded like the title and is likewise omitted when null or empty.
        var escapedTarget = string.IsNullOrEmpty(Target) ? null : HttpUtility.HtmlAttributeEncode(Target);

        // href is always written, even as href="" when Url is empty. title and target follow only
        // when present, in that order.
        var html = $"<a href=\"{escapedUrl}\"";
        
        if (!string.IsNullOrEmpty(escapedTitle))
        {
            html += $" title=\"{escapedTitle}\"";
        }
        
        if (!string.IsNullOrEmpty(escapedTarget))
        {
            html += $" target=\"{escapedTarget}\"";
        }
        
        html += $">{escapedText}</a>";
        
        return html;
    }

    /// <summary>
    /// Creates a copy of the current <see cref="HyperlinkInfo"/> instance.
    /// </summary>
    /// <returns>A new <see cref="HyperlinkInfo"/> instance with the same URL, text, title and target.</returns>
    /// <remarks>
    /// This method creates an independent copy of the hyperlink info where modifications
    /// to the cloned instance will not affect the original instance.
    /// </remarks>
    internal HyperlinkInfo Clone()
    {
        // Only these four members are copied; the copy has an empty OldUrl and HasOldUrl false.
        return new HyperlinkInfo
        {
            Url = this.Url,
            Text = this.Text,
            Title = this.Title,
            Target = this.Target
        };
    }

    /// <summary>
    /// Determines whether the specified <see cref="HyperlinkInfo"/> is equal to the current instance.
    /// </summary>
    /// <param name="other">The <see cref="HyperlinkInfo"/> to compare with the current instance.</param>
    /// <returns><c>true</c> if the specified instance is equal to the current instance; otherwise, <c>false</c>.</returns>
    /// <remarks>
    /// Two instances are considered equal if their URL, text, title and target have the same values.
    /// The comparison is case-insensitive for the URL property.
    /// </remarks>
    public bool Equals(HyperlinkInfo other)
    {
        if (other is null) return false;
        if (ReferenceEquals(this, other)) return true;

        // OldUrl and HasOldUrl are not compared, so instances that differ only in them are equal.
        // Only Url ignores case; Text, Title and Target are case-sensitive.
        return string.Equals(Url, other.Url, StringComparison.OrdinalIgnoreCase) &&
               string.Equals(Text, other.Text, StringComparison.Ordinal) &&
               string.Equals(Title, other.Title, StringComparison.Ordinal) &&
               string.Equals(Target, other.Target, StringComparison.Ordinal);
    }

    /// <summary>
    /// Determines whether the specified object is equal to the current instance.
    /// </summary>
    /// <param name="obj">The object to compare with the current instance.</param>
    /// <returns><c>true</c> if the specified object is equal to the current instance; otherwise, <c>false</c>.</returns>
    public override bool Equals(object obj) => this.Equals(obj as HyperlinkInfo);

    /// <summary>
    /// Returns the hash code for the current <see cref="HyperlinkInfo"/> instance.
    /// </summary>
    /// <returns>A hash code for the current <see cref="HyperlinkInfo"/> instance.</returns>
    /// <remarks>
    /// The hash code is computed using the compared properties to ensure consistency with the Equals method.
    /// URL uses case-insensitive hashing while other properties use case-sensitive hashing to match Equals behavior.
    /// </remarks>
    public override int GetHashCode()
    {
        return System.HashCode.Combine(
            Url?.ToLowerInvariant(), // Use ToLowerInvariant for consistent hashing with case-insensitive Equals
            Text,
            Title,
            Target);
    }

    /// <summary>
    /// Returns a string representation of the current <see cref="HyperlinkInfo"/> instance.
    /// </summary>
    /// <returns>A string representation of the current <see cref="HyperlinkInfo"/> instance.</returns>
    /// <remarks>
    /// The string representation includes the text, URL, and title (if present) for debugging and logging purposes.
    /// </remarks>
    public override string ToString()
    {
        var info = $"HyperlinkInfo: \"{Text}\" -> {Url}";
        if (!string.IsNullOrEmpty(Title))
        {
            info += $" (Title: {Title})";
        }
        return info;
    }

    /// <summary>
    /// Determines whether two specified <see cref="HyperlinkInfo"/> instances are equal.
    /// </summary>
    /// <param name="left">The first <see cref="HyperlinkInfo"/> instance to compare.</param>
    /// <param name="right">The second <see cref="HyperlinkInfo"/> instance to compare.</param>
    /// <returns><c>true</c> if the instances are equal; otherwise, <c>false</c>.</returns>
    public static bool operator ==(HyperlinkInfo left, HyperlinkInfo right)
    {
        // object.Equals handles nulls and then calls the virtual Equals, so two nulls are equal.
        return object.Equals(left, right);
    }

    /// <summary>
    /// Determines whether two specified <see cref="HyperlinkInfo"/> instances are not equal.
    /// </summary>
    /// <param name="left">The first <see cref="HyperlinkInfo"/> instance to compare.</param>
    /// <param name="right">The second <see cref="HyperlinkInfo"/> instance to compare.</param>
    /// <returns><c>true</c> if the instances are not equal; otherwise, <c>false</c>.</returns>
    public static bool operator !=(HyperlinkInfo left, HyperlinkInfo right)
    {
        return !object.Equals(left, right);
    }
}
