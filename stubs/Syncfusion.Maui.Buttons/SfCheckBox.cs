// Stand-in for Syncfusion.Maui.Buttons: the check box. It keeps its state, and a tap that the host
// or a test delivers turns it over: unchecked to checked, and checked to unchecked, or to
// indeterminate when it has three states (a tap on indeterminate unchecks it).
using Syncfusion.Maui.Core.Internals;

namespace Syncfusion.Maui.Buttons
{
    /// <summary>
    /// A check box that is checked, unchecked or, with three states, indeterminate.
    /// </summary>
    public class SfCheckBox : ContentView, ITapGestureListener
    {
        /// <summary>Identifies the <see cref="IsChecked"/> bindable property.</summary>
        public static readonly BindableProperty IsCheckedProperty =
            BindableProperty.Create(nameof(IsChecked), typeof(bool?), typeof(SfCheckBox), false, BindingMode.TwoWay);

        /// <summary>Identifies the <see cref="IsThreeState"/> bindable property.</summary>
        public static readonly BindableProperty IsThreeStateProperty =
            BindableProperty.Create(nameof(IsThreeState), typeof(bool), typeof(SfCheckBox), false);

        /// <summary>
        /// Initializes a new instance of the <see cref="SfCheckBox"/> class.
        /// </summary>
        public SfCheckBox()
        {
            this.AddGestureListener(this);
        }

        /// <summary>Gets or sets the state: null is indeterminate.</summary>
        public bool? IsChecked
        {
            get => (bool?)this.GetValue(IsCheckedProperty);
            set => this.SetValue(IsCheckedProperty, value);
        }

        /// <summary>Gets or sets a value indicating whether a tap passes through the indeterminate state.</summary>
        public bool IsThreeState
        {
            get => (bool)this.GetValue(IsThreeStateProperty);
            set => this.SetValue(IsThreeStateProperty, value);
        }

        /// <inheritdoc/>
        void ITapGestureListener.OnTap(TapEventArgs e)
        {
            this.IsChecked = this.IsChecked == false ? true : this.IsChecked == true && this.IsThreeState ? null : false;
        }
    }
}
