// Stand-in for Syncfusion.Maui.Buttons: the check box. It keeps its checked state, and a tap that
// the host or a test delivers turns it over. Nothing is drawn.
using Syncfusion.Maui.Core.Internals;

namespace Syncfusion.Maui.Buttons
{
    /// <summary>
    /// A box that is checked or not.
    /// </summary>
    public class SfCheckBox : View, ITapGestureListener
    {
        /// <summary>Identifies the <see cref="IsChecked"/> bindable property.</summary>
        public static readonly BindableProperty IsCheckedProperty =
            BindableProperty.Create(nameof(IsChecked), typeof(bool), typeof(SfCheckBox), false, BindingMode.TwoWay);

        /// <summary>
        /// Initializes a new instance of the <see cref="SfCheckBox"/> class.
        /// </summary>
        public SfCheckBox()
        {
            this.AddGestureListener(this);
        }

        /// <summary>Gets or sets a value indicating whether the box is checked.</summary>
        public bool IsChecked
        {
            get => (bool)this.GetValue(IsCheckedProperty);
            set => this.SetValue(IsCheckedProperty, value);
        }

        /// <inheritdoc/>
        void ITapGestureListener.OnTap(TapEventArgs e)
        {
            if (this.IsEnabled)
            {
                this.IsChecked = !this.IsChecked;
            }
        }
    }
}
