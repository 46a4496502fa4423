using System;

#nullable disable

namespace Syncfusion.Maui.RichTextEditor;

/// <summary>
/// Represents comprehensive selection information for RichTextEditor editor interactions.
/// </summary>
/// <remarks>
/// <para>
/// SelectionInfo encapsulates all aspects of text selection including text content, positions,
/// and length metrics, and compares instances by value.
/// </para>
/// <para>
/// This is an <b>internal API</b> intended to be used inside SDK itself, but 
/// can also be used by developers in advanced customization scenarios.
/// </para>
/// </remarks>
internal class SelectionInfo : IEquatable<SelectionInfo>
{
    /// <summary>
    /// Gets or sets the selected text content.
    /// </summary>
    /// <remarks>
    /// This contains the actual text that is currently selected in the editor.
    /// </remarks>
    internal string Text { get; set; } = string.Empty;

    /// <summary>
    /// Gets or sets the starting position of the selection.
    /// </summary>
    /// <remarks>
    /// Zero-based index indicating where the selection begins.
    /// </remarks>
    internal int Start { get; set; }

    /// <summary>
    /// Gets or sets the ending position of the selection.
    /// </summary>
    /// <remarks>
    /// Zero-based index indicating where the selection ends.
    /// </remarks>
    internal int End { get; set; }

    /// <summary>
    /// Gets or sets the length of the selection.
    /// </summary>
    /// <remarks>
    /// The number of characters in the selection.
    /// </remarks>
    internal int Length { get; set; }

    /// <summary>
    /// Gets a value indicating whether the selection is empty (no text selected).
    /// </summary>
    internal bool IsEmpty => Length == 0 || Start == End;

    /// <summary>
    /// Determines whether the specified <see cref="SelectionInfo"/> is equal to the current instance.
    /// </summary>
    /// <param name="other">The <see cref="SelectionInfo"/> to compare with the current instance.</param>
    /// <returns><c>true</c> if the specified instance is equal to the current instance; otherwise, <c>false</c>.</returns>
    public bool Equals(SelectionInfo other)
    {
        if (other is null) return false;
        if (ReferenceEquals(this, other)) return true;

        // Text is compared ordinally and case-sensitively. Start, End and Length are set
        // independently and each is compared. IsEmpty, by contrast, is true when either Length is
        // 0 or Start equals End, so Start 4, End 4, Length 3 counts as empty.
        return Text == other.Text &&
               Start == other.Start &&
               End == other.End &&
               Length == other.Length;
    }

    /// <summary>
    /// Determines whether the specified object is equal to the current instance.
    /// </summary>
    /// <param name="obj">The object to compare with the current instance.</param>
    /// <returns><c>true</c> if the specified object is equal to the current instance; otherwise, <c>false</c>.</returns>
    public override bool Equals(object obj) => Equals(obj as SelectionInfo);

    /// <summary>
    /// Returns the hash code for the current <see cref="SelectionInfo"/> instance.
    /// </summary>
    /// <returns>A hash code for the current <see cref="SelectionInfo"/> instance.</returns>
    /// <remarks>
    /// The hash code is computed using all properties to ensure consistency with the Equals method.
    /// </remarks>
    public override int GetHashCode()
    {
        // Hashes the same four values that Equals compares. Text may be null, which
        // HashCode.Combine accepts.
        return System.HashCode.Combine(
            Text,
            Start,
            End,
            Length);
    }

    /// <summary>
    /// Returns a string representation of the current <see cref="SelectionInfo"/> instance.
    /// </summary>
    /// <returns>A string representation of the current <see cref="SelectionInfo"/> instance.</returns>
    /// <remarks>
    /// The string representation includes the text, start, end, and length values for debugging and logging purposes.
    /// </remarks>
    public override string ToString()
    {
        // Text is printed in full between single quotes, with no escaping or truncation.
        return $"SelectionInfo: Text='{Text}', Start={Start}, End={End}, Length={Length}";
    }
}
