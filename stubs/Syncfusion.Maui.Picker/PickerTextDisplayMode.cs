// Stand-in for Syncfusion.Maui.Picker: how a picker shows the items beside the selected one.
namespace Syncfusion.Maui.Picker
{
    /// <summary>
    /// How a picker shows the items beside the selected one.
    /// </summary>
    public enum PickerTextDisplayMode
    {
        /// <summary>As the selected one.</summary>
        Default,

        /// <summary>Fading away from it.</summary>
        Fade,

        /// <summary>Shrinking away from it.</summary>
        Shrink,

        /// <summary>Fading and shrinking away from it.</summary>
        FadeAndShrink,
    }
}
