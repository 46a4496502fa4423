// Stand-in for Syncfusion.Maui.Barcode: the barcode generator. It keeps its value and symbology and
// encodes the value in the symbology (through ZXing.Net) whenever either changes; a value that the
// symbology can't encode gives no symbol, and the reason is kept in ErrorMessage, where the bars
// would be. Nothing is drawn.
namespace Syncfusion.Maui.Barcode
{
    /// <summary>
    /// Shows a value as a barcode of its symbology.
    /// </summary>
    public class SfBarcodeGenerator : View
    {
        /// <summary>Identifies the <see cref="Value"/> bindable property.</summary>
        public static readonly BindableProperty ValueProperty =
            BindableProperty.Create(nameof(Value), typeof(string), typeof(SfBarcodeGenerator), null, propertyChanged: OnSymbolChanged);

        /// <summary>Identifies the <see cref="ShowText"/> bindable property.</summary>
        public static readonly BindableProperty ShowTextProperty =
            BindableProperty.Create(nameof(ShowText), typeof(bool), typeof(SfBarcodeGenerator), true);

        /// <summary>Identifies the <see cref="Symbology"/> bindable property.</summary>
        public static readonly BindableProperty SymbologyProperty =
            BindableProperty.Create(nameof(Symbology), typeof(SymbologyBase), typeof(SfBarcodeGenerator), null, propertyChanged: OnSymbologyChanged, defaultValueCreator: bindable => new Code128());

        private static readonly BindablePropertyKey ErrorMessagePropertyKey =
            BindableProperty.CreateReadOnly(nameof(ErrorMessage), typeof(string), typeof(SfBarcodeGenerator), null);

        /// <summary>Identifies the <see cref="ErrorMessage"/> bindable property.</summary>
        public static readonly BindableProperty ErrorMessageProperty = ErrorMessagePropertyKey.BindableProperty;

        /// <summary>Gets or sets the value shown as a barcode.</summary>
        public string? Value
        {
            get => (string?)this.GetValue(ValueProperty);
            set => this.SetValue(ValueProperty, value);
        }

        /// <summary>Gets or sets a value indicating whether the value's text is shown below the bars.</summary>
        public bool ShowText
        {
            get => (bool)this.GetValue(ShowTextProperty);
            set => this.SetValue(ShowTextProperty, value);
        }

        /// <summary>Gets or sets the symbology the value is encoded in.</summary>
        public SymbologyBase Symbology
        {
            get => (SymbologyBase)this.GetValue(SymbologyProperty);
            set => this.SetValue(SymbologyProperty, value);
        }

        /// <summary>
        /// Gets why the symbology can't encode the value, or null when it can (or there is no value).
        /// </summary>
        public string? ErrorMessage => (string?)this.GetValue(ErrorMessageProperty);

        private static void OnSymbologyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var barcode = (SfBarcodeGenerator)bindable;
            if (oldValue is SymbologyBase old)
            {
                old.PropertyChanged -= barcode.OnSymbologyPropertyChanged;
            }

            if (newValue is SymbologyBase symbology)
            {
                symbology.PropertyChanged += barcode.OnSymbologyPropertyChanged;
            }

            barcode.Encode();
        }

        private static void OnSymbolChanged(BindableObject bindable, object oldValue, object newValue) => ((SfBarcodeGenerator)bindable).Encode();

        private void OnSymbologyPropertyChanged(object? sender, System.ComponentModel.PropertyChangedEventArgs e) => this.Encode();

        private void Encode()
        {
            this.SetValue(ErrorMessagePropertyKey, string.IsNullOrEmpty(this.Value) ? null : this.Symbology?.Check(this.Value));
        }
    }
}
