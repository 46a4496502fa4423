using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace SampleBrowser.Maui.SignaturePad.SfSignaturePad
{
    /// <summary>
    /// The invoice that the signature pad sample shows, its signature and the pad's stroke settings.
    /// </summary>
    public class InvoiceViewModel : INotifyPropertyChanged
    {
        private ImageSource? imageSource;
        private double labelOpacity = 1;
        private double minimumStrokeThickness = 1;
        private double maximumStrokeThickness = 4;

        /// <inheritdoc/>
        public event PropertyChangedEventHandler? PropertyChanged;

        /// <summary>Gets the invoice's number.</summary>
        public string InvoiceNo { get; } = "1042";

        /// <summary>Gets the day the invoice is made out on.</summary>
        public string InvoiceDate { get; } = DateTime.Today.ToString("d");

        /// <summary>Gets the sum of the invoice's lines (price times quantity).</summary>
        public decimal GrandTotal { get; } = (49.99m * 3) + (8.99m * 2) + (175.49m * 6);

        /// <summary>Gets or sets the saved signature; null until one is saved.</summary>
        public ImageSource? ImageSource
        {
            get => this.imageSource;
            set => this.Set(ref this.imageSource, value);
        }

        /// <summary>Gets or sets the opacity of the "Tap to sign" hint: 0 once a signature is saved.</summary>
        public double LabelOpacity
        {
            get => this.labelOpacity;
            set => this.Set(ref this.labelOpacity, value);
        }

        /// <summary>Gets or sets the thinnest a stroke of the pad gets.</summary>
        public double MinimumStrokeThickness
        {
            get => this.minimumStrokeThickness;
            set => this.Set(ref this.minimumStrokeThickness, value);
        }

        /// <summary>Gets or sets the thickest a stroke of the pad gets.</summary>
        public double MaximumStrokeThickness
        {
            get => this.maximumStrokeThickness;
            set => this.Set(ref this.maximumStrokeThickness, value);
        }

        private void Set<T>(ref T field, T value, [CallerMemberName] string? name = null)
        {
            if (!EqualityComparer<T>.Default.Equals(field, value))
            {
                field = value;
                this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
            }
        }
    }
}
