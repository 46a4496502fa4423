// Stand-in for Syncfusion.Maui.Toolbar: the toolbar an item opens over its toolbar.
namespace Syncfusion.Maui.Toolbar
{
    /// <summary>
    /// A toolbar shown over another toolbar, with a back button.
    /// </summary>
    public class SfOverlayToolbar : SfToolbar
    {
        /// <summary>Gets or sets the colour of the back button's icon.</summary>
        public Color? BackIconColor { get; set; }
    }
}
