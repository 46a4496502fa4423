using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;


namespace Syncfusion.Maui.RichTextEditor
{
    /// <summary>
    /// Represents the formatting state at a cursor position or for selected content in the rich text editor.
    /// This class aggregates various formatting properties to provide a comprehensive snapshot of the current styling context.
    /// </summary>
    /// <remarks>
    /// <para>
    /// RichTextEditorFormatType is used to query and represent formatting information for both collapsed cursor positions
    /// and expanded selections. When working with a selection, properties may return the formatting of the first character
    /// in the selection if the entire selection shares consistent formatting; otherwise, some properties may be <c>null</c>
    /// indicating mixed formatting.
    /// </para>
    /// <para>
    /// This type supports formatting operations including text styling (bold, italic, underline, strikethrough, subscript,
    /// superscript), colors (text and highlight), fonts (family and size), paragraph formatting, block-level formatting
    /// (headings, alignment, indentation), and list formatting (bulleted and numbered lists).
    /// </para>
    /// </remarks>
    public class RichTextEditorFormatType : IEquatable<RichTextEditorFormatType>
    {
        private ParagraphFormattingStatus paragraphFormatting;

        private BlockFormattingStatus blockFormatting;

        private ListFormattingStatus listFormattingStatus;

        /// <summary>
        /// Gets a value indicating whether the current formatting is bold.
        /// </summary>
        /// <value>
        /// <c>true</c> if the cursor position or selection has bold formatting; otherwise, <c>false</c>.
        /// </value>
        public bool IsBold { get; internal set; }

        /// <summary>
        /// Gets a value indicating whether the current formatting is italic.
        /// </summary>
        /// <value>
        /// <c>true</c> if the cursor position or selection has italic formatting; otherwise, <c>false</c>.
        /// </value>
        public bool IsItalic { get; internal set; }

        /// <summary>
        /// Gets a value indicating whether the current formatting is underlined.
        /// </summary>
        /// <value>
        /// <c>true</c> if the cursor position or selection has underline formatting; otherwise, <c>false</c>.
        /// </value>
        public bool IsUnderline { get; internal set; }

        /// <summary>
        /// Gets a value indicating whether the current formatting is strikethrough.
        /// </summary>
        /// <value>
        /// <c>true</c> if the cursor position or selection has strikethrough formatting; otherwise, <c>false</c>.
        /// </value>
        public bool IsStrikethrough { get; internal set; }

        /// <summary>
        /// Gets a value indicating whether the current formatting is subscript.
        /// </summary>
        /// <value>
        /// <c>true</c> if the cursor position or selection has subscript formatting; otherwise, <c>false</c>.
        /// </value>
        public bool IsSubscript { get; internal set; }

        /// <summary>
        /// Gets a value indicating whether the current formatting is superscript.
        /// </summary>
        /// <value>
        /// <c>true</c> if the cursor position or selection has superscript formatting; otherwise, <c>false</c>.
        /// </value>
        public bool IsSuperscript { get; internal set; }

        /// <summary>
        /// Gets the text color at the current cursor position or of the selected content.
        /// </summary>
        /// <value>
        /// The color of the text at the cursor position or selection.
        /// Returns <c>Colors.Black</c> by default if no color formatting is applied.
        /// </value>
        /// <remarks>
        /// When a selection is active, this property returns the color of the first character
        /// in the selection. If the entire selection has the same color, that color is returned;
        /// otherwise, individual character colors may need to be queried.
        /// </remarks>
        public Color TextColor { get; internal set; }

        /// <summary>
        /// Gets the highlight/background color at the current cursor position or of the selected content.
        /// </summary>
        /// <value>
        /// The background (highlight) color of the text at the cursor position or selection.
        /// Returns <c>Colors.Transparent</c> by default if no highlight color is applied.
        /// </value>
        /// <remarks>
        /// <para>
        /// When a selection is active, this property returns the highlight color of the first
        /// character in the selection. If the entire selection has the same highlight color,
        /// that color is returned; otherwise, individual character highlights may need to be queried.
        /// </para>
        /// <para>
        /// Transparent indicates no background highlighting is applied to the text.
        /// </para>
        /// </remarks>
        public Color HighlightedColor { get; internal set; }

        /// <summary>
        /// Gets the font family name at the current cursor position or of the selected content.
        /// </summary>
        /// <value>
        /// The name of the font family (e.g., "Arial", "Times New Roman", "Courier New").
        /// Returns <c>null</c> if no font family is explicitly specified, indicating the default font is used.
        /// </value>
        public string? FontFamily { get; internal set; }

        /// <summary>
        /// Gets the font size at the current cursor position or of the selected content.
        /// </summary>
        /// <value>
        /// The font size as a string representation of the numeric value (typically in points).
        /// Returns <c>null</c> if no font size is explicitly specified, indicating the default size is used.
        /// </value>
        public string? FontSize {  get; internal set; }

        /// <summary>
        /// Cursor offset captured with this snapshot; the constructor starts it at 0.
        /// </summary>
        internal int CursorPosition { get; set; }

        internal bool HasSelection {  get; set; }

        internal ParagraphFormattingStatus ParagraphFormatting { get => paragraphFormatting;
            set
            {
                paragraphFormatting = value;
                if(value !=null)
                {
                    // Alignment is kept as the string form of the status value. A null status
                    // clears it back to null rather than to a default alignment.
                    Alignment = value.Alignment.ToString();
                    IndentationLevel = value.IndentLevel;
                }
                else
                {
                    Alignment = null;
                    IndentationLevel = 0;
                }
            }
        }

        internal BlockFormattingStatus BlockFormatting { get => blockFormatting;
            set
            {
                blockFormatting = value;
                if (value != null)
                {
                    // Only BlockType is read here. The status object itself is also kept, so
                    // Equals and GetHashCode still see all of its fields.
                    ParagraphFormat = SetParagraphFormat(value);
                }
                else
                {
                    // A null block status leaves ParagraphFormat unchanged, so it keeps whatever
                    // value an earlier assignment gave it.
                    blockFormatting = null;
                }
            }
        }

        internal ListFormattingStatus ListFormatting { get => listFormattingStatus; 
            set
            {
                listFormattingStatus = value;
                
                if(value != null)
                {
                    // Both list flags are copied straight from the status, so this setter does not
                    // stop them from being true together.
                    IsBulletList = value.IsUnorderedList;
                    IsNumberedList = value.IsOrderedList;
                    // IndentationLevel is written by both the ParagraphFormatting and
                    // ListFormatting setters, so whichever is assigned last decides its value.
                    // Assigning a list status after a paragraph status replaces the paragraph
                    // indent with the list nesting level.
                    IndentationLevel = value.NestingLevel;
                    
                }
                else
                {
                    IsBulletList = false;
                    IsNumberedList = false;
                    IndentationLevel = 0;
                }
            }
        }

        /// <summary>
        /// Gets a value indicating whether the current selection or cursor position is within a hyperlink.
        /// </summary>
        /// <value>
        /// <c>true</c> if the cursor position or any part of the selection includes or is within a hyperlink; otherwise, <c>false</c>.
        /// </value>
        public bool IsHyperlink { get; internal set; }

        /// <summary>
        /// Part of the equality check, so changing only the link details makes two snapshots
        /// unequal even when IsHyperlink is the same.
        /// </summary>
        internal HyperlinkInfo? HyperlinkInfo {  get; set; }

        /// <summary>
        /// Gets a value indicating whether the current cursor position or selection is within a bulleted list.
        /// </summary>
        /// <value>
        /// <c>true</c> if the cursor position or selection is within an unordered (bulleted) list; 
        /// <c>false</c> if the paragraph is not in a bulleted list or if it's in a numbered list.
        /// </value>
        /// <remarks>
        /// This property indicates whether the current paragraph or selection is part of a bulleted list.
        /// To determine if the paragraph is in a numbered list, use <see cref="IsNumberedList"/>.
        /// </remarks>
        public bool IsBulletList { get; internal set; }

        /// <summary>
        /// Gets a value indicating whether the current cursor position or selection is within a numbered list.
        /// </summary>
        /// <value>
        /// <c>true</c> if the cursor position or selection is within an ordered (numbered) list; 
        /// <c>false</c> if the paragraph is not in a numbered list or if it's in a bulleted list.
        /// </value>
        /// <remarks>
        /// This property indicates whether the current paragraph or selection is part of a numbered list.
        /// To determine if the paragraph is in a bulleted list, use <see cref="IsBulletList"/>.
        /// </remarks>
        public bool IsNumberedList { get; internal set; }

        /// <summary>
        /// Gets the indentation level of the current paragraph or list item.
        /// </summary>
        /// <value>
        /// The current indentation level of the paragraph or list item. The default value is 0 (no indentation).
        /// Higher values indicate deeper indentation capacity, but the actual visible indentation depth
        /// depends on the rendering and platform.
        /// </value>
        /// <remarks>
        /// This property reflects the indentation level where 0 represents no indentation. 
        /// The actual visual depth depends on how the platform renders nested indentation levels.
        /// </remarks>
        public int IndentationLevel { get; internal set; }

        /// <summary>
        /// Gets the horizontal alignment of the current paragraph or block element.
        /// </summary>
        /// <value>
        /// A string representation of the alignment. Possible values include "Left", "Center", "Right", or "Justify".
        /// Returns <c>null</c> if no alignment is explicitly set.
        /// </value>
        /// <remarks>
        /// This property indicates how the paragraph's text is aligned horizontally within the available space.
        /// The actual visual implementation of alignment and justify modes depends on platform-specific renderers.
        /// </remarks>
        public string? Alignment { get; internal set; }

        /// <summary>
        /// Gets the paragraph format (heading level or paragraph style) at the current cursor position or of the selected content.
        /// </summary>
        /// <value>
        /// A <see cref="RichTextEditorParagraphFormat"/> value indicating the paragraph format.
        /// Returns <see cref="RichTextEditorParagraphFormat.Paragraph"/> if no specific paragraph format is applied.
        /// Common values include <c>Paragraph</c>, <c>Heading1</c>, <c>Heading2</c>, <c>Heading3</c>, and <c>Heading4</c>.
        /// </value>
        /// <remarks>
        /// <para>
        /// Paragraph formats define the structural level and presentation style of text blocks in the document.
        /// These formats typically correspond to HTML heading elements (H1-H4) or standard paragraph elements (P).
        /// </para>
        /// <para>
        /// The paragraph format affects the font size, weight, and other presentation characteristics of the text,
        /// as well as how the content is structured in the document hierarchy.
        /// </para>
        /// </remarks>
        public RichTextEditorParagraphFormat ParagraphFormat {  get; internal set; }

     
        /// <summary>
        /// Initializes a new instance of the <see cref="RichTextEditorFormatType"/> class
        /// with default formatting values.
        /// </summary>
        /// <remarks>
        /// <para>
        /// The default constructor initializes all formatting properties to their default state:
        /// </para>
        /// <list type="bullet">
        /// <item><description>All text styling properties (Bold, Italic, Underline, etc.) are set to <c>false</c>.</description></item>
        /// <item><description>Text color is set to <c>Colors.Black</c> and highlight color to <c>Colors.Transparent</c>.</description></item>
        /// <item><description>Font family and font size are set to <c>null</c>, indicating default settings.</description></item>
        /// <item><description>Cursor position is initialized to 0, and <c>HasSelection</c> is set to <c>false</c>.</description></item>
        /// <item><description>All block, list, and paragraph formatting properties are set to <c>null</c>.</description></item>
        /// </list>
        /// </remarks>
        public RichTextEditorFormatType()
        {
            IsBold = false;
            IsItalic = false;
            IsUnderline = false;
            IsStrikethrough = false;
            IsSubscript = false;
            IsSuperscript = false;

            TextColor = Colors.Black;
            HighlightedColor = Colors.Transparent;

            FontFamily = null;
            FontSize = null;

            CursorPosition = 0;
            HasSelection = false;

            // These go through the property setters rather than the fields, so the values derived
            // from them are reset too. ListFormatting comes last, which leaves IndentationLevel at
            // 0.
            ParagraphFormatting = null;
            // With null, the setter does not set ParagraphFormat, so after construction it keeps
            // the default value of its enum type.
            BlockFormatting = null;
            ListFormatting = null;

            IsHyperlink = false;
            HyperlinkInfo = null;
        }

        /// <summary>
        /// Determines whether the specified <see cref="RichTextEditorFormatType"/> is equal to
        /// this <see cref="RichTextEditorFormatType"/> instance.
        /// </summary>
        /// <param name="other">The <see cref="RichTextEditorFormatType"/> to compare with this instance.</param>
        /// <returns>
        /// true if the specified <see cref="RichTextEditorFormatType"/> is equal to this instance;
        /// otherwise, false.
        /// </returns>
        public bool Equals(RichTextEditorFormatType? other)
        {
            if (other is null)
            {
                return false;
            }

            // Same-instance shortcut; it skips the seventeen field comparisons.
            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return IsBold == other.IsBold &&
                   IsItalic == other.IsItalic &&
                   IsUnderline == other.IsUnderline &&
                   IsStrikethrough == other.IsStrikethrough &&
                   IsSubscript == other.IsSubscript &&
                   IsSuperscript == other.IsSuperscript &&
                   Equals(TextColor, other.TextColor) &&
                   Equals(HighlightedColor, other.HighlightedColor) &&
                   string.Equals(FontFamily, other.FontFamily, StringComparison.OrdinalIgnoreCase) &&
                   Equals(FontSize, other.FontSize) &&
                   CursorPosition == other.CursorPosition &&
                   HasSelection == other.HasSelection &&
                   Equals(ParagraphFormatting, other.ParagraphFormatting) &&
                   Equals(BlockFormatting, other.BlockFormatting) &&
                   Equals(ListFormatting, other.ListFormatting) &&
                   IsHyperlink == other.IsHyperlink &&
                   Equals(HyperlinkInfo, other.HyperlinkInfo);
        }

        /// <summary>
        /// Determines whether the specified object is equal to this <see cref="RichTextEditorFormatType"/> instance.
        /// </summary>
        /// <param name="obj">The object to compare with this instance.</param>
        /// <returns>
        /// true if the specified object is equal to this <see cref="RichTextEditorFormatType"/> instance;
        /// otherwise, false.
        /// </returns>
        public override bool Equals(object? obj)
        {
            // The as cast yields null for an object of any other type, and Equals then returns
            // false.
            return Equals(obj as RichTextEditorFormatType);
        }

        /// <summary>
        /// Returns the hash code for this <see cref="RichTextEditorFormatType"/> instance.
        /// </summary>
        /// <returns>A hash code for the current <see cref="RichTextEditorFormatType"/>.</returns>
        public override int GetHashCode()
        {
            // HashCode.Combine takes at most eight values, so the seventeen fields that Equals
            // compares are hashed in groups and the group hashes are combined. A field added to
            // Equals must also be added to one of these groups.
            int hash1 = System.HashCode.Combine(IsBold, IsItalic, IsUnderline, IsStrikethrough);
            int hash2 = System.HashCode.Combine(IsSubscript, IsSuperscript, TextColor, HighlightedColor);
            // FontFamily is lowercased before hashing so that names differing only in case, which
            // Equals treats as equal, also produce the same hash. FontSize is hashed as is,
            // because Equals compares it case-sensitively.
            int hash3 = System.HashCode.Combine(FontFamily?.ToLowerInvariant(), FontSize, CursorPosition, HasSelection);
            int hash4 = System.HashCode.Combine(ParagraphFormatting, BlockFormatting, ListFormatting);
            int hash5 = System.HashCode.Combine(IsHyperlink, HyperlinkInfo);
            return System.HashCode.Combine(hash1, hash2, hash3, hash4, hash5);
        }

        /// <summary>
        /// Returns a string representation of this <see cref="RichTextEditorFormatType"/> instance.
        /// </summary>
        /// <returns>A string that represents this instance.</returns>
        public override string ToString()
        {
            var formatParts = new List<string>();

            if (IsBold) formatParts.Add("Bold");
            if (IsItalic) formatParts.Add("Italic");
            if (IsUnderline) formatParts.Add("Underline");
            if (IsStrikethrough) formatParts.Add("Strikethrough");
            if (IsSubscript) formatParts.Add("Subscript");
            if (IsSuperscript) formatParts.Add("Superscript");
            // Boolean styles appear only when true. The colors appear whenever they are non-null,
            // so with the constructor defaults the list is never empty. List, paragraph, block and
            // hyperlink state are not included in the output.
            if (TextColor != null) formatParts.Add($"TextColor: {TextColor}");
            if (HighlightedColor != null) formatParts.Add($"HighlightedColor: {HighlightedColor}");
            // Font entries are left out for both null and empty strings.
            if (!string.IsNullOrEmpty(FontFamily)) formatParts.Add($"FontFamily: {FontFamily}");
            if (!string.IsNullOrEmpty(FontSize)) formatParts.Add($"FontSize: {FontSize}");

            // "None" appears only when no part was added. For example, with Bold set at position 5
            // the result is "RichTextEditorFormatType: Bold, TextColor: …, HighlightedColor: …
            // (Position: 5, HasSelection: False)".
            var formatString = formatParts.Count > 0 ? string.Join(", ", formatParts) : "None";
            return $"RichTextEditorFormatType: {formatString} (Position: {CursorPosition}, HasSelection: {HasSelection})";
        }

        /// <summary>
        /// Determines whether two <see cref="RichTextEditorFormatType"/> instances are equal.
        /// </summary>
        /// <param name="left">The first <see cref="RichTextEditorFormatType"/> to compare.</param>
        /// <param name="right">The second <see cref="RichTextEditorFormatType"/> to compare.</param>
        /// <returns>
        /// true if the <see cref="RichTextEditorFormatType"/> instances are equal; otherwise, false.
        /// </returns>
        public static bool operator ==(RichTextEditorFormatType? left, RichTextEditorFormatType? right)
        {
            // EqualityComparer.Default handles null on either side and then calls
            // Equals(RichTextEditorFormatType). Writing left == right here would call this
            // operator again and never return.
            return EqualityComparer<RichTextEditorFormatType>.Default.Equals(left, right);
        }

        /// <summary>
        /// Determines whether two <see cref="RichTextEditorFormatType"/> instances are not equal.
        /// </summary>
        /// <param name="left">The first <see cref="RichTextEditorFormatType"/> to compare.</param>
        /// <param name="right">The second <see cref="RichTextEditorFormatType"/> to compare.</param>
        /// <returns>
        /// true if the <see cref="RichTextEditorFormatType"/> instances are not equal; otherwise, false.
        /// </returns>
        public static bool operator !=(RichTextEditorFormatType? left, RichTextEditorFormatType? right)
        {
            // Defined as the negation of == so that the two operators cannot disagree.
            return !(left == right);
        }
        /// <summary>
        /// Turns the block type string into the public ParagraphFormat value; anything unrecognised
        /// counts as a plain paragraph.
        /// </summary>
        private RichTextEditorParagraphFormat SetParagraphFormat(BlockFormattingStatus value)
        {
            // The match is exact and case-sensitive. Any other value, including null, falls to
            // default and maps to Paragraph. For example, "h2" gives Heading2, while "H2" or "h5"
            // gives Paragraph.
            switch (value.BlockType)
            {
                case "paragraph":
                    return RichTextEditorParagraphFormat.Paragraph;
                case "h1":
                    return RichTextEditorParagraphFormat.Heading1;
                case "h2":
                    return RichTextEditorParagraphFormat.Heading2;
                case "h3":
                    return RichTextEditorParagraphFormat.Heading3;
                case "h4":
                    return RichTextEditorParagraphFormat.Heading4;
                default:
                    return RichTextEditorParagraphFormat.Paragraph;
            }
        }

    }
}
