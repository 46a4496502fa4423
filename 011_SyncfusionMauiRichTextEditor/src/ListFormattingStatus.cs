#nullable disable

using System;

namespace Syncfusion.Maui.RichTextEditor;

/// <summary>
/// Represents formatting status information for list formatting in Rich Text Editor.
/// Provides state management for toggle buttons and manual format handling.
/// </summary>
/// <remarks>
/// <para>
/// This is an <b>internal API</b> intended to be used inside SDK itself, but 
/// can also be used by developers in advanced customization scenarios.
/// </para>
/// </remarks>
internal class ListFormattingStatus : IEquatable<ListFormattingStatus>
{
    /// <summary>
    /// Gets or sets a value indicating whether the selection is within any list container.
    /// Used to determine list button toggle states and manual format requirements.
    /// </summary>
    /// <value><c>true</c> if any list container (ul, ol, li, span with list-item class) is found; otherwise, <c>false</c>.</value>
    internal bool IsInList { get; set; }

    /// <summary>
    /// Gets or sets the type of list container containing the selection.
    /// </summary>
    /// <value>The list type: "ordered", "unordered", or "none".</value>
    internal string ListType { get; set; } = "none";

    /// <summary>
    /// Gets or sets a value indicating whether the selection is specifically in an ordered list (ol).
    /// Used for OrderedList button toggle state management.
    /// </summary>
    /// <value><c>true</c> if the list type is "ordered"; otherwise, <c>false</c>.</value>
    internal bool IsOrderedList { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether the selection is specifically in an unordered list (ul).
    /// Used for UnorderedList button toggle state management.
    /// </summary>
    /// <value><c>true</c> if the list type is "unordered"; otherwise, <c>false</c>.</value>
    internal bool IsUnorderedList { get; set; }

    /// <summary>
    /// Gets or sets the specific list style (e.g., "disc", "circle", "square" for ul; "decimal", "lower-alpha", "upper-roman" for ol).
    /// </summary>
    /// <value>The list style string, or "default" if no specific style is applied.</value>
    internal string ListStyle { get; set; } = "default";

    /// <summary>
    /// Gets or sets the nesting level of lists (for nested list support).
    /// Level 0 = top-level list, 1 = first nested level, etc.
    /// </summary>
    /// <value>The nesting depth, where 0 indicates a top-level list.</value>
    internal int NestingLevel { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether the selection can be moved to a deeper nesting level.
    /// Used for IncreaseIndent button state management.
    /// </summary>
    /// <value><c>true</c> if nesting can be increased; otherwise, <c>false</c>.</value>
    internal bool CanIncreaseNesting { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether the selection can be moved to a shallower nesting level.
    /// Used for DecreaseIndent button state management.
    /// </summary>
    /// <value><c>true</c> if nesting can be decreased; otherwise, <c>false</c>.</value>
    internal bool CanDecreaseNesting { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether the selection contains mixed list types or states.
    /// Used when different blocks have different list formatting within the same selection.
    /// </summary>
    /// <value><c>true</c> if mixed list types or states are detected; otherwise, <c>false</c>.</value>
    internal bool HasMixedLists { get; set; }

    /// <summary>
    /// Initializes a new instance of the <see cref="ListFormattingStatus"/> class.
    /// </summary>
    internal ListFormattingStatus()
    {
        // Default to unformatted state
        IsInList = false;
        // These repeat the property initializers, and Reset assigns the same values, so a reset
        // instance equals a new one. All three places must stay in step.
        IsOrderedList = false;
        IsUnorderedList = false;
        ListType = "none";
        ListStyle = "default";
        NestingLevel = 0;
        CanIncreaseNesting = false;
        CanDecreaseNesting = false;
        HasMixedLists = false;
    }

    /// <summary>
    /// Creates a deep copy of the current ListFormattingStatus instance.
    /// </summary>
    /// <returns>A new ListFormattingStatus instance with identical property values.</returns>
    /// <remarks>
    /// This method creates a completely independent copy where modifications
    /// to the cloned instance will not affect the original.
    /// </remarks>
    internal ListFormattingStatus Clone()
    {
        // The Can* flags are copied, not recomputed, so the copy keeps whatever
        // UpdateNestingCapabilities last set.
        return new ListFormattingStatus
        {
            IsInList = this.IsInList,
            IsOrderedList = this.IsOrderedList,
            IsUnorderedList = this.IsUnorderedList,
            ListType = this.ListType,
            ListStyle = this.ListStyle,
            NestingLevel = this.NestingLevel,
            CanIncreaseNesting = this.CanIncreaseNesting,
            CanDecreaseNesting = this.CanDecreaseNesting,
            HasMixedLists = this.HasMixedLists
        };
    }

    /// <summary>
    /// Updates the nesting capabilities based on current nesting level.
    /// </summary>
    /// <remarks>
    /// This method updates CanIncreaseNesting and CanDecreaseNesting based on
    /// the current NestingLevel value and IsInList status.
    /// </remarks>
    internal void UpdateNestingCapabilities()
    {
        // Nothing calls this automatically; call it after changing IsInList or NestingLevel.
        // Levels 0-9 can go deeper; level 10 and above cannot.
        CanIncreaseNesting = IsInList && NestingLevel < 10; // Limit to 10 levels for performance
        // Outside a list both flags are false whatever NestingLevel holds. Inside a list, level 0
        // cannot be decreased.
        CanDecreaseNesting = IsInList && NestingLevel > 0;
    }

    /// <summary>
    /// Resets the formatting status to default (no list formatting) state.
    /// </summary>
    internal void Reset()
    {
        // These must match the constructor's values so that a reset instance equals a fresh one.
        IsInList = false;
        IsOrderedList = false;
        IsUnorderedList = false;
        ListType = "none";
        ListStyle = "default";
        NestingLevel = 0;
        CanIncreaseNesting = false;
        CanDecreaseNesting = false;
        HasMixedLists = false;
    }

    /// <summary>
    /// Determines whether the specified <see cref="ListFormattingStatus"/> is equal to the current instance.
    /// </summary>
    /// <param name="other">The <see cref="ListFormattingStatus"/> to compare with the current instance.</param>
    /// <returns><c>true</c> if the specified instance is equal to the current instance; otherwise, <c>false</c>.</returns>
    /// <remarks>
    /// Two instances are considered equal if all their properties have the same values.
    /// </remarks>
    public bool Equals(ListFormattingStatus other)
    {
        if (other is null) return false;
        if (ReferenceEquals(this, other)) return true;

        // ListType, IsOrderedList and IsUnorderedList are set independently, and nothing forces
        // ListType "ordered" to agree with IsOrderedList. All three are compared, and the strings
        // ignore case.
        return IsInList == other.IsInList &&
               IsOrderedList == other.IsOrderedList &&
               IsUnorderedList == other.IsUnorderedList &&
               string.Equals(ListType, other.ListType, StringComparison.OrdinalIgnoreCase) &&
               string.Equals(ListStyle, other.ListStyle, StringComparison.OrdinalIgnoreCase) &&
               NestingLevel == other.NestingLevel &&
               CanIncreaseNesting == other.CanIncreaseNesting &&
               CanDecreaseNesting == other.CanDecreaseNesting &&
               HasMixedLists == other.HasMixedLists;
    }

    /// <summary>
    /// Determines whether the specified object is equal to the current instance.
    /// </summary>
    /// <param name="obj">The object to compare with the current instance.</param>
    /// <returns><c>true</c> if the specified object is equal to the current instance; otherwise, <c>false</c>.</returns>
    public override bool Equals(object obj) => Equals(obj as ListFormattingStatus);

    /// <summary>
    /// Returns the hash code for the current <see cref="ListFormattingStatus"/> instance.
    /// </summary>
    /// <returns>A hash code for the current <see cref="ListFormattingStatus"/> instance.</returns>
    /// <remarks>
    /// The hash code is computed using all properties to ensure consistency with the Equals method.
    /// </remarks>
    public override int GetHashCode()
    {
        // HashCode.Combine takes at most eight values and there are nine, so two groups of four
        // are combined with HasMixedLists. The strings are lowercased to match the
        // case-insensitive Equals.
        return HashCode.Combine(
            HashCode.Combine(IsInList, IsOrderedList, IsUnorderedList, ListType?.ToLowerInvariant()),
            HashCode.Combine(ListStyle?.ToLowerInvariant(), NestingLevel, CanIncreaseNesting, CanDecreaseNesting),
            HasMixedLists);
    }

    /// <summary>
    /// Returns a string representation of the current <see cref="ListFormattingStatus"/> instance.
    /// </summary>
    /// <returns>A string representation of the current <see cref="ListFormattingStatus"/> instance.</returns>
    /// <remarks>
    /// The string representation includes the list type, style, and nesting information for debugging and logging purposes.
    /// </remarks>
    public override string ToString()
    {
        // Outside a list, the other members are left out of the text even if they are set.
        if (!IsInList)
        {
            return "ListFormattingStatus: No List";
        }

        // Reads the bool flags, not ListType. With IsInList set and neither flag set, the text
        // says "Unknown" whatever ListType holds.
        var type = IsOrderedList ? "Ordered" : IsUnorderedList ? "Unordered" : "Unknown";
        // Level 0 is not shown.
        var nesting = NestingLevel > 0 ? $", Nesting: {NestingLevel}" : "";
        var mixed = HasMixedLists ? ", Mixed Lists" : "";

        return $"ListFormattingStatus: {type} List ({ListStyle}){nesting}{mixed}";
    }

    /// <summary>
    /// Determines whether two specified <see cref="ListFormattingStatus"/> instances are equal.
    /// </summary>
    /// <param name="left">The first <see cref="ListFormattingStatus"/> instance to compare.</param>
    /// <param name="right">The second <see cref="ListFormattingStatus"/> instance to compare.</param>
    /// <returns><c>true</c> if the instances are equal; otherwise, <c>false</c>.</returns>
    public static bool operator ==(ListFormattingStatus left, ListFormattingStatus right)
    {
        // Two nulls are equal, and a null left operand is never dereferenced.
        return left is null ? right is null : left.Equals(right);
    }

    /// <summary>
    /// Determines whether two specified <see cref="ListFormattingStatus"/> instances are not equal.
    /// </summary>
    /// <param name="left">The first <see cref="ListFormattingStatus"/> instance to compare.</param>
    /// <param name="right">The second <see cref="ListFormattingStatus"/> instance to compare.</param>
    /// <returns><c>true</c> if the instances are not equal; otherwise, <c>false</c>.</returns>
    public static bool operator !=(ListFormattingStatus left, ListFormattingStatus right)
    {
        return !(left == right);
    }
}
