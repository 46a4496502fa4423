using Microsoft.Maui.Graphics;

namespace Syncfusion.Maui.ImageEditor;

/// <content>
/// The toolbar's colours, captions and the state fills of its icon items.
/// </content>
internal static partial class ToolbarHelper
{
    /// <summary>
    /// The corner radius of a captioned item's fill.
    /// </summary>
    private const float CornerRadius = 8f;

    /// <summary>
    /// Gets the colour of the squares of a checkered transparency swatch.
    /// </summary>
    /// <returns>The colour.</returns>
    internal static Color GetOpacityIconColor()
    {
        return Color.FromArgb("#CAC4D0");
    }

    /// <summary>
    /// Gets the default colours of the colour palette; the first, transparent, shows as the
    /// checkered swatch.
    /// </summary>
    /// <returns>A new list for each caller.</returns>
    internal static List<Color> GetColorPaletteColors()
    {
        return new List<Color>
        {
            Colors.Transparent, Color.FromArgb("#000000"), Color.FromArgb("#FFFFFF"), Color.FromArgb("#E53935"),
            Color.FromArgb("#FB8C00"), Color.FromArgb("#FDD835"), Color.FromArgb("#43A047"), Color.FromArgb("#1E88E5"),
            Color.FromArgb("#3949AB"), Color.FromArgb("#8E24AA"), Color.FromArgb("#6D4C41"), Color.FromArgb("#757575"),
        };
    }

    /// <summary>
    /// Gets the localized text for a key, or the key itself when no resources hold it.
    /// </summary>
    /// <param name="text">The key, such as an item's name.</param>
    /// <returns>The text.</returns>
    internal static string GetLocalizedText(string text)
    {
        var localized = SfImageEditorResources.GetLocalizedString(text);
        return string.IsNullOrEmpty(localized) ? text : localized;
    }

    /// <summary>
    /// Fills a selected item's background.
    /// </summary>
    /// <param name="canvas">The canvas.</param>
    /// <param name="rect">The item's area.</param>
    /// <param name="hasText">Whether the item has a caption.</param>
    /// <param name="color">The selection colour.</param>
    internal static void DrawSelection(ICanvas canvas, RectF rect, bool hasText, Color color)
    {
        FillBackground(canvas, rect, hasText, color);
    }

    /// <summary>
    /// Fills a hovered item's background.
    /// </summary>
    /// <param name="canvas">The canvas.</param>
    /// <param name="rect">The item's area.</param>
    /// <param name="hasText">Whether the item has a caption.</param>
    /// <param name="color">The hover colour.</param>
    internal static void DrawHover(ICanvas canvas, RectF rect, bool hasText, Color color)
    {
        FillBackground(canvas, rect, hasText, color);
    }

    /// <summary>
    /// Fills a keyboard-focused item's background and outlines it.
    /// </summary>
    /// <param name="canvas">The canvas.</param>
    /// <param name="rect">The item's area.</param>
    /// <param name="hasText">Whether the item has a caption.</param>
    /// <param name="color">The fill colour.</param>
    /// <param name="focusColor">The outline colour.</param>
    internal static void DrawKeyboardFocus(ICanvas canvas, RectF rect, bool hasText, Color color, Color focusColor)
    {
        FillBackground(canvas, rect, hasText, color);
        canvas.SaveState();
        canvas.StrokeColor = focusColor;
        canvas.StrokeSize = 2f;
        var outline = rect.Inflate(-1f, -1f);
        if (hasText)
        {
            canvas.DrawRoundedRectangle(outline, CornerRadius);
        }
        else
        {
            canvas.DrawCircle(outline.Center, Math.Min(outline.Width, outline.Height) / 2);
        }

        canvas.RestoreState();
    }

    /// <summary>
    /// Fills an item's background: a captioned item as a rounded rectangle, an icon-only item as
    /// a circle, the shape its ripple is clipped to.
    /// </summary>
    private static void FillBackground(ICanvas canvas, RectF rect, bool hasText, Color color)
    {
        canvas.SaveState();
        canvas.FillColor = color;
        if (hasText)
        {
            canvas.FillRoundedRectangle(rect, CornerRadius);
        }
        else
        {
            canvas.FillCircle(rect.Center, Math.Min(rect.Width, rect.Height) / 2);
        }

        canvas.RestoreState();
    }
}
