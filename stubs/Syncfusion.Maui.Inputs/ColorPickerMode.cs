// Stand-in for Syncfusion.Maui.Inputs: how a colour picker offers its colours.
namespace Syncfusion.Maui.Inputs
{
    /// <summary>
    /// How a colour picker offers its colours.
    /// </summary>
    public enum ColorPickerMode
    {
        /// <summary>A palette of set colours.</summary>
        Palette,

        /// <summary>A spectrum of all colours.</summary>
        Spectrum,
    }
}
