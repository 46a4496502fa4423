using System;
using System.Collections.Generic;
using System.Globalization;
using System.Threading.Tasks;

namespace Syncfusion.Maui.RichTextEditor;

/// <summary>
/// Sets the font family and size of the page's selection.
/// </summary>
internal class FontManager : IDisposable
{
    private readonly JavaScriptBridge _javaScriptBridge;

    /// <summary>
    /// Initializes a new instance of the <see cref="FontManager"/> class.
    /// </summary>
    /// <param name="javaScriptBridge">The bridge to the page.</param>
    internal FontManager(JavaScriptBridge javaScriptBridge)
    {
        _javaScriptBridge = javaScriptBridge ?? throw new ArgumentNullException(nameof(javaScriptBridge));
    }

    /// <summary>
    /// Occurs when the manager has changed the selection's font.
    /// </summary>
    internal event EventHandler<FontChangedEventArgs>? FontChanged;

    /// <summary>
    /// Gets the fonts that every page has without loading a font file.
    /// </summary>
    internal IReadOnlyList<RichTextEditorFontStyle> AvailableFonts { get; } = new List<RichTextEditorFontStyle>
    {
        new RichTextEditorFontStyle("Arial", string.Empty),
        new RichTextEditorFontStyle("Courier New", string.Empty),
        new RichTextEditorFontStyle("Georgia", string.Empty),
        new RichTextEditorFontStyle("Times New Roman", string.Empty),
        new RichTextEditorFontStyle("Verdana", string.Empty),
    }.AsReadOnly();

    /// <summary>
    /// Gets the font sizes offered, in points.
    /// </summary>
    internal IReadOnlyList<double> CommonFontSizes { get; } = new List<double> { 8, 10, 12, 14, 18, 24, 36 }.AsReadOnly();

    /// <summary>
    /// Sets the selection's font family.
    /// </summary>
    /// <param name="fontFamily">The family's name.</param>
    /// <returns><c>true</c> when the page applied it.</returns>
    internal async Task<bool> SetFontFamilyAsync(string fontFamily)
    {
        var applied = ParseBooleanResult(await _javaScriptBridge.SetFontFamilyAsync(fontFamily));
        if (applied)
            FontChanged?.Invoke(this, new FontChangedEventArgs());

        return applied;
    }

    /// <summary>
    /// Sets the selection's font size; the page takes it in CSS pixels.
    /// </summary>
    /// <param name="fontSize">The size.</param>
    /// <returns><c>true</c> when the page applied it.</returns>
    internal async Task<bool> SetFontSizeAsync(double fontSize)
    {
        var applied = ParseBooleanResult(await _javaScriptBridge.SetFontSizeAsync(fontSize.ToString(CultureInfo.InvariantCulture) + "px"));
        if (applied)
            FontChanged?.Invoke(this, new FontChangedEventArgs());

        return applied;
    }

    /// <inheritdoc/>
    public void Dispose()
    {
        FontChanged = null;
    }

    private static bool ParseBooleanResult(string? result) => bool.TryParse(result?.Trim(), out var value) && value;
}
