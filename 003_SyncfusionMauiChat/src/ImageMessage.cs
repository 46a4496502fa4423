using System.Runtime.CompilerServices;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;

namespace Syncfusion.Maui.Chat;

/// <summary>
/// A class that represents an image message.
/// </summary>
public sealed class ImageMessage : TextMessage, IImageMessage
{
    /// <summary>
    /// Gets or sets a value that represent the size of the image.
    /// </summary>
    public Size Size { get; set; }

    /// <summary>
    /// Gets or sets a value that represent the image aspect.
    /// </summary>
    public Microsoft.Maui.Aspect Aspect { get; set; }

    /// <summary>
    /// Gets or sets a value that represent the source of the image.
    /// </summary>
    public ImageSource? Source { get; set; }
}
