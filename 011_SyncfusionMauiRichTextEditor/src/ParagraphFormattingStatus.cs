#nullable disable

using System;

namespace Syncfusion.Maui.RichTextEditor;

/// <summary>
/// Represents formatting status information for alignment and indent formatting in the Rich Text Editor.
/// This class encapsulates all formatting-related information about a text selection including
/// projected styles and mixed state detection.
/// </summary>
/// <remarks>
/// <para>
/// This is an <b>internal API</b> intended to be used inside SDK itself, but 
/// can also be used by developers in advanced customization scenarios.
/// </para>
/// </remarks>
internal class ParagraphFormattingStatus : IEquatable<ParagraphFormattingStatus>
{
    /// <summary>
    /// Gets or sets the alignment status for the selected text.
    /// Indicates the current alignment state and provides information about alignment capabilities.
    /// </summary>
    /// <value>The alignment status information.</value>
    internal SfTextAlignment Alignment
    {
        // A new instance reports left-aligned, unindented text with no mixed state and with
        // alignment changes allowed.
        get;
        set;
    } = SfTextAlignment.Left;

    /// <summary>
    /// Gets or sets the indent level status for the selected text.
    /// Indicates the current indent level and provides information about indent change capabilities.
    /// </summary>
    /// <value>The indent status information containing current level and change capabilities.</value>
    internal int IndentLevel
    {
        get;
        set;
    } = 0;

    /// <summary>
    /// Gets or sets the flag indicating whether the selected value has mixed alignment with existing alignment of paragraphs.
    /// </summary>
    internal bool HasMixedAlignment
    {
        get;
        set;
    } = false;

    /// <summary>
    /// Gets or sets the flag indicating whether the selected value has mixed indentation.
    /// </summary>
    internal bool HasMixedIndentation
    {
        get;
        set;
    } = false;

    /// <summary>
    /// Gets or sets a value indicating whether the selection can change alignment.
    /// Used to determine if alignment controls should be enabled.
    /// </summary>
    internal bool CanChangeAlignment
    {
        get;
        set;
    } = true;

    /// <summary>
    /// Gets or sets a value indicating whether the indent level can be increased.
    /// Used to determine if IncreaseIndent operation is available.
    /// </summary>
    internal bool CanIncreaseIndent
    {
        // The defaults describe indent level 0: increasing is allowed and decreasing is not.
        // Nothing updates CanIncreaseIndent or CanDecreaseIndent when IndentLevel changes, so
        // whoever sets IndentLevel must set them as well.
        get;
        set;
    } = true;

    /// <summary>
    /// Gets or sets a value indicating whether the indent level can be decreased.
    /// Used to determine if DecreaseIndent operation is available.
    /// </summary>
    internal bool CanDecreaseIndent
    {
        get;
        set;
    } = false;

    /// <summary>
    /// Creates a deep copy of the current ParagraphFormattingStatus.
    /// </summary>
    /// <returns>A new ParagraphFormattingStatus instance with copied data.</returns>
    internal ParagraphFormattingStatus Clone()
    {
        // Every member is a value type, so the copy shares nothing with the source.
        return new ParagraphFormattingStatus
        {
            Alignment = this.Alignment,
            IndentLevel = this.IndentLevel,
            HasMixedAlignment = this.HasMixedAlignment,
            HasMixedIndentation = this.HasMixedIndentation,
            CanChangeAlignment = this.CanChangeAlignment,
            CanIncreaseIndent = this.CanIncreaseIndent,
            CanDecreaseIndent = this.CanDecreaseIndent
        };
    }

    /// <summary>
    /// Determines whether the specified <see cref="ParagraphFormattingStatus"/> is equal to the current instance.
    /// </summary>
    /// <param name="other">The <see cref="ParagraphFormattingStatus"/> to compare with the current instance.</param>
    /// <returns><c>true</c> if the specified instance is equal to the current instance; otherwise, <c>false</c>.</returns>
    /// <remarks>
    /// Two instances are considered equal if all their properties have the same values.
    /// </remarks>
    public bool Equals(ParagraphFormattingStatus other)
    {
        if (other is null) return false;

        if (ReferenceEquals(this, other)) return true;

        // All seven members are compared, including the Can* flags. Two statuses with the same
        // alignment and indent are unequal if their capabilities differ.
        return Alignment == other.Alignment
            && IndentLevel == other.IndentLevel
            && HasMixedAlignment == other.HasMixedAlignment
            && HasMixedIndentation == other.HasMixedIndentation
            && CanChangeAlignment == other.CanChangeAlignment
            && CanIncreaseIndent == other.CanIncreaseIndent
            && CanDecreaseIndent == other.CanDecreaseIndent;
    }

    /// <summary>
    /// Determines whether the specified object is equal to the current instance.
    /// </summary>
    /// <param name="obj">The object to compare with the current instance.</param>
    /// <returns><c>true</c> if the specified object is equal to the current instance; otherwise, <c>false</c>.</returns>
    public override bool Equals(object obj) => Equals(obj as ParagraphFormattingStatus);

    /// <summary>
    /// Returns the hash code for the current <see cref="ParagraphFormattingStatus"/> instance.
    /// </summary>
    /// <returns>A hash code for the current <see cref="ParagraphFormattingStatus"/> instance.</returns>
    /// <remarks>
    /// The hash code is computed using all properties to ensure consistency with the Equals method.
    /// </remarks>
    public override int GetHashCode() => HashCode.Combine(Alignment, IndentLevel, HasMixedAlignment, HasMixedIndentation, CanChangeAlignment, CanIncreaseIndent, CanDecreaseIndent);

    /// <summary>
    /// Returns a string representation of the current <see cref="ParagraphFormattingStatus"/> instance.
    /// </summary>
    /// <returns>A string representation of the current <see cref="ParagraphFormattingStatus"/> instance.</returns>
    /// <remarks>
    /// The string representation includes alignment status, indent level, mixed state indicators,
    /// and capability information for debugging and logging purposes.
    /// </remarks>
    public override string ToString()
    {
        // The doubled braces print a literal '{' and '}' in the interpolated string.
        return $"ParagraphFormattingStatus {{ Alignment: {Alignment}, IndentLevel: {IndentLevel}, " +
               $"HasMixedAlignment: {HasMixedAlignment}, HasMixedIndentation: {HasMixedIndentation}, " +
               $"CanChangeAlignment: {CanChangeAlignment}, CanIncreaseIndent: {CanIncreaseIndent}, " +
               $"CanDecreaseIndent: {CanDecreaseIndent} }}";
    }
}
