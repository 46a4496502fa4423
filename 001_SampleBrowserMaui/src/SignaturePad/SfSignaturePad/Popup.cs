using SignaturePadView = Syncfusion.Maui.SignaturePad.SfSignaturePad;

namespace SampleBrowser.Maui.SignaturePad.SfSignaturePad
{
    /// <summary>
    /// The sample's signing popup, shown over the invoice: a signature pad with the invoice's stroke
    /// settings, a button that clears it and one that saves the signature to the invoice.
    /// </summary>
    public class Popup : ContentView
    {
        /// <summary>Identifies the <see cref="IsOpen"/> bindable property.</summary>
        public static readonly BindableProperty IsOpenProperty =
            BindableProperty.Create(nameof(IsOpen), typeof(bool), typeof(Popup), false, propertyChanged: (bindable, oldValue, newValue) => ((Popup)bindable).IsVisible = (bool)newValue);

        private readonly SignaturePadView signaturePad = new SignaturePadView();

        /// <summary>
        /// Initializes a new instance of the <see cref="Popup"/> class, closed.
        /// </summary>
        public Popup()
        {
            this.IsVisible = false;
            this.signaturePad.SetBinding(SignaturePadView.MinimumStrokeThicknessProperty, nameof(InvoiceViewModel.MinimumStrokeThickness));
            this.signaturePad.SetBinding(SignaturePadView.MaximumStrokeThicknessProperty, nameof(InvoiceViewModel.MaximumStrokeThickness));
            var clear = new Button { Text = "Clear" };
            clear.Clicked += (sender, e) => this.signaturePad.Clear();
            var save = new Button { Text = "Save" };
            save.Clicked += this.OnSaveClicked;
            var content = new Grid { RowDefinitions = { new RowDefinition(GridLength.Auto), new RowDefinition(GridLength.Star), new RowDefinition(GridLength.Auto) }, Padding = 16, RowSpacing = 8 };
            content.Add(new Label { Text = "Draw your signature" });
            content.Add(this.signaturePad, 0, 1);
            content.Add(new HorizontalStackLayout { Spacing = 8, HorizontalOptions = LayoutOptions.End, Children = { clear, save } }, 0, 2);
            this.Content = content;
        }

        /// <summary>Gets or sets a value indicating whether the popup is shown.</summary>
        public bool IsOpen
        {
            get => (bool)this.GetValue(IsOpenProperty);
            set => this.SetValue(IsOpenProperty, value);
        }

        // A signature drawn goes to the invoice and hides its hint; with nothing drawn the invoice
        // stays unsigned. Either way the popup closes.
        private void OnSaveClicked(object? sender, EventArgs e)
        {
            var signature = this.signaturePad.ToImageSource();
            if (signature != null && this.BindingContext is InvoiceViewModel invoice)
            {
                invoice.ImageSource = signature;
                invoice.LabelOpacity = 0;
            }

            this.IsOpen = false;
        }
    }
}
