using System;
using System.Collections.Generic;

#nullable disable

namespace Syncfusion.Maui.RichTextEditor;

/// <summary>
/// Represents heading information for RichTextEditor heading selection and formatting.
/// </summary>
/// <remarks>
/// <para>
/// HeadingInfo provides information about heading level, display name, and associated
/// HTML tags for the RichTextEditor heading feature. It encapsulates the properties
/// needed for heading selection, validation, and serialization.
/// </para>
/// <para>
/// The class follows HTML heading standards where level 0 = normal text, levels 1-4 = h1-h4.
/// </para>
/// <para>
/// This is an <b>internal API</b> intended to be used inside SDK itself, but 
/// can also be used by developers in advanced customization scenarios.
/// </para>
/// </remarks>
internal class HeadingInfo : IEquatable<HeadingInfo>
{
    /// <summary>
    /// Gets or sets the heading level (0-4).
    /// </summary>
    /// <remarks>
    /// Level 0 represents normal text (p tag), levels 1-4 represent h1-h4 headings.
    /// This follows HTML heading standards.
    /// </remarks>
    internal int Level { get; set; }

    /// <summary>
    /// Gets or sets the display name for UI presentation.
    /// </summary>
    /// <remarks>
    /// Level 0: "Normal", Level 1-4: "Heading 1", "Heading 2", etc.
    /// This is used for dropdown display and selection identification.
    /// </remarks>
    internal string DisplayName { get; set; }

    /// <summary>
    /// Gets or sets the HTML tag name for serialization.
    /// </summary>
    /// <remarks>
    /// Level 0: "p", Level 1: "h1", Level 2: "h2", Level 3: "h3", Level 4: "h4".
    /// This tag is used when converting heading info to HTML.
    /// </remarks>
    internal string TagName { get; set; }

    /// <summary>
    /// Gets or sets the CSS class name for styling.
    /// </summary>
    /// <remarks>
    /// Optional CSS class that can be applied to the HTML element for custom styling.
    /// If null, no specific CSS class will be applied.
    /// </remarks>
    internal string CssClass { get; set; }

    /// <summary>
    /// Gets or sets the CSS style properties for inline styling.
    /// </summary>
    /// <remarks>
    /// Optional CSS style string that can be applied to the HTML element for custom styling.
    /// If null, no specific CSS style will be applied.
    /// </remarks>
    internal string CssStyle { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether this heading option is enabled.
    /// </summary>
    /// <remarks>
    /// Allows disabling specific heading levels from the dropdown options.
    /// Default value is true.
    /// </remarks>
    internal bool IsEnabled { get; set; }

    /// <summary>
    /// Initializes a new instance of the <see cref="HeadingInfo"/> class.
    /// </summary>
    /// <remarks>
    /// Creates a default heading info representing normal text (level 0).
    /// </remarks>
    internal HeadingInfo()
    {
        // These are the same values HeadingInfo(0) produces, including a null CssStyle, so new
        // HeadingInfo() == new HeadingInfo(0).
        Level = 0;
        DisplayName = "Normal";
        TagName = "p";
        CssClass = null;
        CssStyle = null;
        IsEnabled = true;
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="HeadingInfo"/> class with a specific heading level.
    /// </summary>
    /// <param name="level">The heading level (0-4).</param>
    /// <remarks>
    /// Creates heading info with appropriate display name and tag name based on the level.
    /// Level parameter is clamped to valid range (0-4).
    /// </remarks>
    internal HeadingInfo(int level)
    {
        // Level is clamped before the lookups below use it. A level of 9 yields "Heading 4" and
        // "h4"; -1 yields "Normal" and "p".
        Level = ValidateLevel(level);
        DisplayName = GetDefaultDisplayName(Level);
        TagName = GetDefaultTagName(Level);
        // No level has a default CSS class.
        CssClass = null;
        CssStyle = GetDefaultCssStyle(Level);
        IsEnabled = true;
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="HeadingInfo"/> class with all properties specified.
    /// </summary>
    /// <param name="level">The heading level (0-4).</param>
    /// <param name="displayName">The display name for UI presentation.</param>
    /// <param name="tagName">The HTML tag name for serialization.</param>
    /// <param name="cssClass">The CSS class name for styling.</param>
    /// <param name="cssStyle">The CSS style properties for inline styling.</param>
    /// <remarks>
    /// Creates heading info with all properties explicitly set. Level is validated
    /// to ensure it's within the valid range (0-4).
    /// </remarks>
    internal HeadingInfo(int level, string displayName, string tagName, string cssClass = null, string cssStyle = null)
    {
        Level = ValidateLevel(level);
        // Only null falls back to the level default. An empty or whitespace name is kept, and
        // IsValid then reports false.
        DisplayName = displayName ?? GetDefaultDisplayName(Level);
        TagName = tagName ?? GetDefaultTagName(Level);
        CssClass = cssClass;
        // A null cssStyle also takes the level default, so for levels 1-4 this constructor never
        // leaves CssStyle null.
        CssStyle = cssStyle ?? GetDefaultCssStyle(Level);
        IsEnabled = true;
    }

    /// <summary>
    /// Validates and clamps the heading level to the valid range (0-4).
    /// </summary>
    /// <param name="level">The level to validate.</param>
    /// <returns>The validated level within range 0-4.</returns>
    private static int ValidateLevel(int level)
    {
        // Example: 9 becomes 4, -3 becomes 0, and 2 stays 2.
        return System.Math.Max(0, System.Math.Min(4, level));
    }

    /// <summary>
    /// Gets the default display name for a heading level.
    /// </summary>
    /// <param name="level">The heading level (0-4).</param>
    /// <returns>The default display name for the specified level.</returns>
    private static string GetDefaultDisplayName(int level)
    {
        // Callers pass the already clamped Level, so the constructors shown never reach the
        // discard arm.
        return level switch
        {
            0 => "Normal",
            1 => "Heading 1",
            2 => "Heading 2", 
            3 => "Heading 3",
            4 => "Heading 4",
            _ => "Normal"
        };
    }

    /// <summary>
    /// Gets the default HTML tag name for a heading level.
    /// </summary>
    /// <param name="level">The heading level (0-4).</param>
    /// <returns>The default HTML tag name for the specified level.</returns>
    private static string GetDefaultTagName(int level)
    {
        return level switch
        {
            0 => "p",
            1 => "h1",
            2 => "h2",
            3 => "h3", 
            4 => "h4",
            _ => "p"
        };
    }

    /// <summary>
    /// Gets the default CSS style for a heading level.
    /// </summary>
    /// <param name="level">The heading level (0-4).</param>
    /// <returns>The default CSS style string for the specified level.</returns>
    private static string GetDefaultCssStyle(int level)
    {
        // Level 0 and out-of-range levels return null, which means no inline style.
        return level switch
        {
            0 => null, // Normal text uses default paragraph styling
            1 => "font-size: 2em; font-weight: bold; margin: 0.67em 0;",
            2 => "font-size: 1.5em; font-weight: bold; margin: 0.75em 0;",
            3 => "font-size: 1.17em; font-weight: bold; margin: 0.83em 0;",
            4 => "font-size: 1em; font-weight: bold; margin: 1.12em 0;",
            _ => null
        };
    }

    /// <summary>
    /// Gets a collection of default heading options.
    /// </summary>
    /// <returns>A collection of heading info for all standard heading levels (0-4).</returns>
    /// <remarks>
    /// This method returns the complete set of heading options that can be used
    /// to populate a heading dropdown or selector interface.
    /// </remarks>
    internal static IEnumerable<HeadingInfo> GetDefaultHeadings()
    {
        // Every call builds a new array of new instances, so a caller can change an entry without
        // affecting later calls. Entries are ordered by level, starting at 0.
        return new[]
        {
            new HeadingInfo(0), // Normal
            new HeadingInfo(1), // Heading 1
            new HeadingInfo(2), // Heading 2
            new HeadingInfo(3), // Heading 3
            new HeadingInfo(4)  // Heading 4
        };
    }

    /// <summary>
    /// Validates whether this heading info represents a valid heading configuration.
    /// </summary>
    /// <returns><c>true</c> if the heading info is valid; otherwise, <c>false</c>.</returns>
    internal bool IsValid()
    {
        // The Level range is rechecked because the property setter and Clone bypass ValidateLevel.
        // CssClass, CssStyle and IsEnabled do not affect validity.
        return Level >= 0 && Level <= 4 &&
               !string.IsNullOrWhiteSpace(DisplayName) &&
               !string.IsNullOrWhiteSpace(TagName);
    }

    /// <summary>
    /// Creates a deep copy of the current <see cref="HeadingInfo"/> instance.
    /// </summary>
    /// <returns>A new <see cref="HeadingInfo"/> instance with identical property values.</returns>
    /// <remarks>
    /// This method creates a completely independent copy of the heading info where modifications
    /// to the cloned instance will not affect the original instance.
    /// </remarks>
    internal HeadingInfo Clone()
    {
        // The initializer copies Level verbatim, so an out-of-range Level set earlier stays
        // unclamped in the copy. Every member is a string, int or bool, so the copy shares no
        // mutable state.
        return new HeadingInfo
        {
            Level = this.Level,
            DisplayName = this.DisplayName,
            TagName = this.TagName,
            CssClass = this.CssClass,
            CssStyle = this.CssStyle,
            IsEnabled = this.IsEnabled
        };
    }

    /// <summary>
    /// Determines whether the specified <see cref="HeadingInfo"/> is equal to the current instance.
    /// </summary>
    /// <param name="other">The <see cref="HeadingInfo"/> to compare with the current instance.</param>
    /// <returns><c>true</c> if the specified instance is equal to the current instance; otherwise, <c>false</c>.</returns>
    /// <remarks>
    /// Two instances are considered equal if all their properties have the same values.
    /// The comparison is case-insensitive for string properties.
    /// </remarks>
    public bool Equals(HeadingInfo other)
    {
        if (other is null) return false;
        if (ReferenceEquals(this, other)) return true;

        // All four strings, including the CSS style text, are compared ignoring case. IsEnabled is
        // compared too, so a disabled heading never equals its enabled counterpart.
        return Level == other.Level &&
               string.Equals(DisplayName, other.DisplayName, System.StringComparison.OrdinalIgnoreCase) &&
               string.Equals(TagName, other.TagName, System.StringComparison.OrdinalIgnoreCase) &&
               string.Equals(CssClass, other.CssClass, System.StringComparison.OrdinalIgnoreCase) &&
               string.Equals(CssStyle, other.CssStyle, System.StringComparison.OrdinalIgnoreCase) &&
               IsEnabled == other.IsEnabled;
    }

    /// <summary>
    /// Determines whether the specified object is equal to the current instance.
    /// </summary>
    /// <param name="obj">The object to compare with the current instance.</param>
    /// <returns><c>true</c> if the specified object is equal to the current instance; otherwise, <c>false</c>.</returns>
    public override bool Equals(object obj) => Equals(obj as HeadingInfo);

    /// <summary>
    /// Returns the hash code for the current <see cref="HeadingInfo"/> instance.
    /// </summary>
    /// <returns>A hash code for the current <see cref="HeadingInfo"/> instance.</returns>
    /// <remarks>
    /// The hash code is computed using all properties to ensure consistency with the Equals method.
    /// String comparison uses case-insensitive hashing to match Equals behavior.
    /// </remarks>
    public override int GetHashCode()
    {
        // Any member added to Equals must be added here as well.
        return System.HashCode.Combine(
            Level,
            DisplayName?.ToLowerInvariant(), // Use ToLowerInvariant for consistent hashing with Equals
            TagName?.ToLowerInvariant(),
            CssClass?.ToLowerInvariant(),
            CssStyle?.ToLowerInvariant(),
            IsEnabled);
    }

    /// <summary>
    /// Returns a string representation of the current <see cref="HeadingInfo"/> instance.
    /// </summary>
    /// <returns>A string representation of the current <see cref="HeadingInfo"/> instance.</returns>
    /// <remarks>
    /// The string representation includes the display name, level, and tag name for debugging and logging purposes.
    /// </remarks>
    public override string ToString()
    {
        return $"HeadingInfo: {DisplayName} (Level: {Level}, Tag: {TagName}, Enabled: {IsEnabled})";
    }

    /// <summary>
    /// Determines whether two specified <see cref="HeadingInfo"/> instances are equal.
    /// </summary>
    /// <param name="left">The first <see cref="HeadingInfo"/> instance to compare.</param>
    /// <param name="right">The second <see cref="HeadingInfo"/> instance to compare.</param>
    /// <returns><c>true</c> if the instances are equal; otherwise, <c>false</c>.</returns>
    public static bool operator ==(HeadingInfo left, HeadingInfo right)
    {
        // Two nulls are equal, and a null left operand is never dereferenced.
        return left is null ? right is null : left.Equals(right);
    }

    /// <summary>
    /// Determines whether two specified <see cref="HeadingInfo"/> instances are not equal.
    /// </summary>
    /// <param name="left">The first <see cref="HeadingInfo"/> instance to compare.</param>
    /// <param name="right">The second <see cref="HeadingInfo"/> instance to compare.</param>
    /// <returns><c>true</c> if the instances are not equal; otherwise, <c>false</c>.</returns>
    public static bool operator !=(HeadingInfo left, HeadingInfo right)
    {
        return !(left == right);
    }
}
