// Stand-in for Syncfusion.Maui.Core's licence check: it finds no licence here and accepts no
// key, so it always refuses; it says so once on the debug output.
namespace Syncfusion.Maui.Core
{
    /// <summary>
    /// Checks the licence of the controls.
    /// </summary>
    public static class LicenseHelper
    {
        private static bool reported;

        /// <summary>
        /// Checks the licence for a control.
        /// </summary>
        /// <param name="control">The control that asks.</param>
        /// <param name="showMessage">Whether a message is to be shown.</param>
        /// <returns>Always false: no licence is found.</returns>
        public static bool ValidateLicense(object control, bool showMessage = true)
        {
            if (!reported)
            {
                reported = true;
                System.Diagnostics.Debug.WriteLine($"No licence was found for {control.GetType().Name}.");
            }

            return false;
        }
    }
}
