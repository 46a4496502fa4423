// Stand-in for Syncfusion.Maui.Inputs: how finely a rating is given.
namespace Syncfusion.Maui.Inputs
{
    /// <summary>
    /// How finely a rating is given.
    /// </summary>
    public enum RatingPrecision
    {
        /// <summary>Whole items.</summary>
        Standard,

        /// <summary>Half items.</summary>
        Half,

        /// <summary>Any part of an item.</summary>
        Exact,
    }
}
