// Stand-in for Syncfusion.Maui.Barcode: the QR code symbology. ZXing.Net writes the value at the
// error correction level set, in the mode that holds its characters: a value that the input mode
// can't hold is encoded in one that can.
using ZXing;

namespace Syncfusion.Maui.Barcode
{
    /// <summary>
    /// The characters a QR code's value is encoded as.
    /// </summary>
    public enum QRInputMode
    {
        /// <summary>Any text, as bytes.</summary>
        Binary,

        /// <summary>Digits only.</summary>
        Numeric,
    }

    /// <summary>
    /// How much of a QR code can be lost and still be read.
    /// </summary>
    public enum ErrorCorrectionLevel
    {
        /// <summary>About 7 percent.</summary>
        Low,

        /// <summary>About 15 percent.</summary>
        Medium,
    }

    /// <summary>
    /// The size of a QR code.
    /// </summary>
    public enum QRCodeVersion
    {
        /// <summary>The smallest that holds the value.</summary>
        Auto,
    }

    /// <summary>
    /// A two-dimensional code of squares.
    /// </summary>
    public class QRCode : SymbologyBase
    {
        /// <summary>Identifies the <see cref="CodeVersion"/> bindable property.</summary>
        public static readonly BindableProperty CodeVersionProperty =
            BindableProperty.Create(nameof(CodeVersion), typeof(QRCodeVersion), typeof(QRCode), QRCodeVersion.Auto);

        /// <summary>Identifies the <see cref="InputMode"/> bindable property.</summary>
        public static readonly BindableProperty InputModeProperty =
            BindableProperty.Create(nameof(InputMode), typeof(QRInputMode), typeof(QRCode), QRInputMode.Binary);

        /// <summary>Identifies the <see cref="ErrorCorrectionLevel"/> bindable property.</summary>
        public static readonly BindableProperty ErrorCorrectionLevelProperty =
            BindableProperty.Create(nameof(ErrorCorrectionLevel), typeof(ErrorCorrectionLevel), typeof(QRCode), ErrorCorrectionLevel.Medium);

        /// <summary>Gets or sets the size of the code.</summary>
        public QRCodeVersion CodeVersion
        {
            get => (QRCodeVersion)this.GetValue(CodeVersionProperty);
            set => this.SetValue(CodeVersionProperty, value);
        }

        /// <summary>Gets or sets the characters the value is encoded as.</summary>
        public QRInputMode InputMode
        {
            get => (QRInputMode)this.GetValue(InputModeProperty);
            set => this.SetValue(InputModeProperty, value);
        }

        /// <summary>Gets or sets how much of the code can be lost and still be read.</summary>
        public ErrorCorrectionLevel ErrorCorrectionLevel
        {
            get => (ErrorCorrectionLevel)this.GetValue(ErrorCorrectionLevelProperty);
            set => this.SetValue(ErrorCorrectionLevelProperty, value);
        }

        /// <inheritdoc/>
        private protected override BarcodeFormat Format => BarcodeFormat.QR_CODE;

        /// <inheritdoc/>
        private protected override IDictionary<EncodeHintType, object>? Hints() => new Dictionary<EncodeHintType, object>
        {
            [EncodeHintType.ERROR_CORRECTION] = this.ErrorCorrectionLevel == ErrorCorrectionLevel.Low
                ? ZXing.QrCode.Internal.ErrorCorrectionLevel.L
                : ZXing.QrCode.Internal.ErrorCorrectionLevel.M,
        };
    }
}
