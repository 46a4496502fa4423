// Stand-in for Syncfusion.Maui.Barcode: the one-dimensional symbologies, each written by ZXing.Net's
// writer for its format.
using ZXing;

namespace Syncfusion.Maui.Barcode
{
    /// <summary>
    /// Codabar: digits and the characters - $ : / . +, between start and stop characters A to D.
    /// </summary>
    public class Codabar : SymbologyBase
    {
        /// <inheritdoc/>
        private protected override BarcodeFormat Format => BarcodeFormat.CODABAR;
    }

    /// <summary>
    /// Code 39: upper-case letters, digits, space and - . $ / + %.
    /// </summary>
    public class Code39 : SymbologyBase
    {
        /// <inheritdoc/>
        private protected override BarcodeFormat Format => BarcodeFormat.CODE_39;
    }

    /// <summary>
    /// Code 93: the characters of Code 39 with two check characters.
    /// </summary>
    public class Code93 : SymbologyBase
    {
        /// <inheritdoc/>
        private protected override BarcodeFormat Format => BarcodeFormat.CODE_93;
    }

    /// <summary>
    /// Code 128: any ASCII text.
    /// </summary>
    public class Code128 : SymbologyBase
    {
        /// <inheritdoc/>
        private protected override BarcodeFormat Format => BarcodeFormat.CODE_128;
    }

    /// <summary>
    /// EAN-13: twelve digits and a check digit.
    /// </summary>
    public class EAN13 : SymbologyBase
    {
        /// <inheritdoc/>
        private protected override BarcodeFormat Format => BarcodeFormat.EAN_13;
    }

    /// <summary>
    /// UPC-A: eleven digits and a check digit.
    /// </summary>
    public class UPCA : SymbologyBase
    {
        /// <inheritdoc/>
        private protected override BarcodeFormat Format => BarcodeFormat.UPC_A;
    }
}
