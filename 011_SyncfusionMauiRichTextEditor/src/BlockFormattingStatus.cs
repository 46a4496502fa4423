using System;

#nullable disable

namespace Syncfusion.Maui.RichTextEditor;

/// <summary>
/// Comprehensive block formatting status that provides detailed information about the formatting
/// state of selected content including heading levels, special blocks, and block types.
/// </summary>
/// <remarks>
/// <para>
/// BlockFormattingStatus provides comprehensive information about block-level formatting states,
/// including heading levels, block types, and special block formats. This enables proper
/// rendering of complex block formatting scenarios.
/// </para>
/// <para>
/// The class supports all standard HTML block elements with special formatting properties
/// for validation and serialization purposes.
/// </para>
/// <para>
/// This is an <b>internal API</b> intended to be used inside SDK itself, but 
/// can also be used by developers in advanced customization scenarios.
/// </para>
/// </remarks>
internal class BlockFormattingStatus : IEquatable<BlockFormattingStatus>
{
    /// <summary>
    /// Gets or sets the heading level for h1-h4 heading elements.
    /// </summary>
    /// <remarks>
    /// Heading levels: 0 = normal text, 1 = h1, 2 = h2, 3 = h3, 4 = h4.
    /// Default value is 0 (normal text).
    /// </remarks>
    /// <example>
    /// <code>
    /// var status = new BlockFormattingStatus();
    /// status.HeadingLevel = 2; // Heading level 2 (h2)
    /// </code>
    /// </example>
    internal int HeadingLevel { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether the block is a quotation block.
    /// </summary>
    /// <remarks>
    /// Quotation blocks are rendered with special styling and formatting.
    /// Default value is false.
    /// </remarks>
    internal bool IsQuotation { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether the block is a code block.
    /// </summary>
    /// <remarks>
    /// Code blocks are rendered with monospace font and special spacing.
    /// Default value is false.
    /// </remarks>
    internal bool IsCodeBlock { get; set; }

    /// <summary>
    /// Gets or sets the block type identifier.
    /// </summary>
    /// <remarks>
    /// Standard types include: "paragraph", "h1", "h2", "h3", "h4", "quotation", "code".
    /// Default value is "paragraph".
    /// </remarks>
    internal string BlockType { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether the selection has mixed block types.
    /// </summary>
    /// <remarks>
    /// When true, the selection contains different block types such as mixed headings,
    /// paragraphs, and quotations. This is used to determine if block formatting
    /// should be disabled for multi-block scenarios.
    /// Default value is false.
    /// </remarks>
    internal bool HasMixedBlocks { get; set; }

    /// <summary>
    /// Initializes a new instance of the <see cref="BlockFormattingStatus"/> class.
    /// </summary>
    /// <remarks>
    /// Creates a default block status with normal paragraph formatting and not mixed blocks.
    /// </remarks>
    internal BlockFormattingStatus()
    {
        // Default to normal paragraph with no special blocks and no mixing
        HeadingLevel = 0;           // Normal text
        // These values match what DetermineBlockType returns for level 0 with no flags, so
        // BlockType agrees with the flags without calling it.
        IsQuotation = false;        // Not in quotation
        IsCodeBlock = false;        // Not in code block
        BlockType = "paragraph";    // Default block type
        HasMixedBlocks = false;     // No mixed blocks by default
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="BlockFormattingStatus"/> class with specified properties.
    /// </summary>
    /// <param name="headingLevel">The heading level (0-4).</param>
    /// <param name="isQuotation">Whether the block is a quotation.</param>
    /// <param name="isCodeBlock">Whether the block is a code block.</param>
    /// <remarks>
    /// Creates a block status with the specified properties. Block type is automatically
    /// determined based on the provided properties.
    /// </remarks>
    internal BlockFormattingStatus(int headingLevel, bool isQuotation = false, bool isCodeBlock = false)
    {
        // Out-of-range levels are clamped, not rejected: 7 becomes 4 and -2 becomes 0. Only this
        // constructor clamps; the HeadingLevel setter accepts any value.
        HeadingLevel = System.Math.Max(0, System.Math.Min(4, headingLevel)); // Clamp to valid range
        IsQuotation = isQuotation;
        IsCodeBlock = isCodeBlock;
        HasMixedBlocks = false; // Default to no mixing when constructed with specific properties
        
        // Determine block type based on properties
        BlockType = DetermineBlockType();
    }

    /// <summary>
    /// Determines the block type based on heading level and special block properties.
    /// </summary>
    /// <returns>The determined block type identifier.</returns>
    /// <remarks>
    /// Priority order: CodeBlock > Quotation > Heading > Paragraph.
    /// </remarks>
    private string DetermineBlockType()
    {
        // Priority order for block type determination
        if (IsCodeBlock) return "code";
        // Code beats quotation, and both beat the heading level. Level 2 with IsCodeBlock and
        // IsQuotation set gives "code"; level 2 alone gives "h2". Reordering these checks changes
        // BlockType whenever flags are combined.
        if (IsQuotation) return "quotation";
        // Uses HeadingLevel as stored, so a level of 6 set through the property yields "h6". The
        // 0-4 range holds only after the clamping constructor.
        if (HeadingLevel > 0) return $"h{HeadingLevel}";
        return "paragraph";
    }

    /// <summary>
    /// Updates the block type based on current properties.
    /// </summary>
    /// <remarks>
    /// Recalculates block type based on current heading level and special block properties.
    /// Useful when properties are modified individually.
    /// </remarks>
    internal void UpdateBlockType()
    {
        // Setting HeadingLevel, IsQuotation or IsCodeBlock never updates BlockType by itself. Call
        // this afterwards, or BlockType and the flags disagree.
        BlockType = DetermineBlockType();
    }

    /// <summary>
    /// Creates a deep copy of the current <see cref="BlockFormattingStatus"/> instance.
    /// </summary>
    /// <returns>A new <see cref="BlockFormattingStatus"/> instance with identical property values.</returns>
    /// <remarks>
    /// This method creates a completely independent copy where modifications to the
    /// cloned instance will not affect the original.
    /// </remarks>
    internal BlockFormattingStatus Clone()
    {
        // The initializer runs the parameterless constructor and then copies BlockType verbatim
        // instead of recomputing it. A clone therefore keeps a BlockType even if it no longer
        // matches its flags.
        return new BlockFormattingStatus
        {
            HeadingLevel = this.HeadingLevel,
            IsQuotation = this.IsQuotation,
            IsCodeBlock = this.IsCodeBlock,
            BlockType = this.BlockType,
            HasMixedBlocks = this.HasMixedBlocks
        };
    }

    /// <summary>
    /// Determines whether the specified <see cref="BlockFormattingStatus"/> is equal to the current instance.
    /// </summary>
    /// <param name="other">The <see cref="BlockFormattingStatus"/> to compare with the current instance.</param>
    /// <returns><c>true</c> if the specified instance is equal to the current instance; otherwise, <c>false</c>.</returns>
    /// <remarks>
    /// Two instances are considered equal if all their properties have the same values.
    /// The comparison is case-insensitive for string properties.
    /// </remarks>
    public bool Equals(BlockFormattingStatus other)
    {
        if (other is null) return false;
        if (ReferenceEquals(this, other)) return true;

        // BlockType is compared as stored. Two instances with equal flags differ if only one had
        // UpdateBlockType called. BlockType is the only member compared without regard to case.
        return HeadingLevel == other.HeadingLevel &&
               IsQuotation == other.IsQuotation &&
               IsCodeBlock == other.IsCodeBlock &&
               string.Equals(BlockType, other.BlockType, System.StringComparison.OrdinalIgnoreCase) &&
               HasMixedBlocks == other.HasMixedBlocks;
    }

    /// <summary>
    /// Determines whether the specified object is equal to the current instance.
    /// </summary>
    /// <param name="obj">The object to compare with the current instance.</param>
    /// <returns><c>true</c> if the specified object is equal to the current instance; otherwise, <c>false</c>.</returns>
    public override bool Equals(object obj) => Equals(obj as BlockFormattingStatus);

    /// <summary>
    /// Returns the hash code for the current <see cref="BlockFormattingStatus"/> instance.
    /// </summary>
    /// <returns>A hash code for the current <see cref="BlockFormattingStatus"/> instance.</returns>
    /// <remarks>
    /// The hash code is computed using all properties to ensure consistency with the Equals method.
    /// String comparison uses case-insensitive hashing to match Equals behavior.
    /// </remarks>
    public override int GetHashCode()
    {
        // Any member added to Equals must be added here too, or equal instances can hash
        // differently.
        return System.HashCode.Combine(
            HeadingLevel,
            IsQuotation, 
            IsCodeBlock,
            BlockType?.ToLowerInvariant(), // Use ToLowerInvariant for consistent hashing with Equals
            HasMixedBlocks);
    }

    /// <summary>
    /// Returns a string representation of the current <see cref="BlockFormattingStatus"/> instance.
    /// </summary>
    /// <returns>A string representation of the current <see cref="BlockFormattingStatus"/> instance.</returns>
    /// <remarks>
    /// The string representation includes the block type and key properties for debugging and logging purposes.
    /// </remarks>
    public override string ToString()
    {
        // With HasMixedBlocks set, the text leaves out BlockType and the flags, whatever their
        // values.
        if (HasMixedBlocks)
        {
            return "BlockFormattingStatus: Mixed block types";
        }
        
        return $"BlockFormattingStatus: {BlockType} (HeadingLevel: {HeadingLevel}, IsQuotation: {IsQuotation}, IsCodeBlock: {IsCodeBlock})";
    }

    /// <summary>
    /// Determines whether two specified <see cref="BlockFormattingStatus"/> instances are equal.
    /// </summary>
    /// <param name="left">The first <see cref="BlockFormattingStatus"/> instance to compare.</param>
    /// <param name="right">The second <see cref="BlockFormattingStatus"/> instance to compare.</param>
    /// <returns><c>true</c> if the instances are equal; otherwise, <c>false</c>.</returns>
    public static bool operator ==(BlockFormattingStatus left, BlockFormattingStatus right)
    {
        // Two nulls are equal, and a null left operand is never dereferenced. Equals handles a
        // null right operand.
        return left is null ? right is null : left.Equals(right);
    }

    /// <summary>
    /// Determines whether two specified <see cref="BlockFormattingStatus"/> instances are not equal.
    /// </summary>
    /// <param name="left">The first <see cref="BlockFormattingStatus"/> instance to compare.</param>
    /// <param name="right">The second <see cref="BlockFormattingStatus"/> instance to compare.</param>
    /// <returns><c>true</c> if the instances are not equal; otherwise, <c>false</c>.</returns>
    public static bool operator !=(BlockFormattingStatus left, BlockFormattingStatus right)
    {
        // Defined through == so the two operators can never disagree.
        return !(left == right);
    }
}
