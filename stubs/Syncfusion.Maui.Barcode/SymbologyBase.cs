// Stand-in for Syncfusion.Maui.Barcode: the base of the symbologies. Each encodes a value with
// ZXing.Net's writer for its format and says why it can't, where it can't.
using ZXing;

namespace Syncfusion.Maui.Barcode
{
    /// <summary>
    /// A way of encoding a value as a barcode.
    /// </summary>
    public abstract class SymbologyBase : BindableObject
    {
        /// <summary>Identifies the <see cref="Module"/> bindable property.</summary>
        public static readonly BindableProperty ModuleProperty =
            BindableProperty.Create(nameof(Module), typeof(double), typeof(SymbologyBase), 2d);

        /// <summary>Gets or sets the width of the narrowest bar, or of a square of a two-dimensional code.</summary>
        public double Module
        {
            get => (double)this.GetValue(ModuleProperty);
            set => this.SetValue(ModuleProperty, value);
        }

        /// <summary>Gets the format that ZXing.Net writes for the symbology.</summary>
        private protected abstract BarcodeFormat Format { get; }

        /// <summary>
        /// Encodes a value, and says why it can't be encoded.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns>Null when the value is encoded; otherwise why it can't be.</returns>
        internal virtual string? Check(string value)
        {
            try
            {
                new MultiFormatWriter().encode(value, this.Format, 0, 0, this.Hints());
                return null;
            }
            catch (Exception error) when (error is ArgumentException or WriterException)
            {
                return error.Message;
            }
        }

        /// <summary>
        /// Gives the settings the writer encodes with.
        /// </summary>
        /// <returns>The writer's hints.</returns>
        private protected virtual IDictionary<EncodeHintType, object>? Hints() => null;
    }
}
