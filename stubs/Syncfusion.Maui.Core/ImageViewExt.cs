// Stand-in for Syncfusion.Maui.Core: the image view that a control loads pictures into. It keeps
// its source; loading a picture is the platform's work, and there is none here, so no picture
// is fetched and the view stays empty.
namespace Syncfusion.Maui.Core.Internals
{
    /// <summary>
    /// An image view of a control's own drawing.
    /// </summary>
    public class ImageViewExt : Image
    {
    }
}
