// Stand-in for Syncfusion.Maui.Buttons: a radio button. It keeps its text and checked state; a tap
// that the host or a test delivers checks it, and its radio group then unchecks the others. Nothing
// is drawn.
using Syncfusion.Maui.Core.Internals;

namespace Syncfusion.Maui.Buttons
{
    /// <summary>
    /// A button that is checked by a tap, one of a group.
    /// </summary>
    public class SfRadioButton : View, ITapGestureListener
    {
        /// <summary>Identifies the <see cref="Text"/> bindable property.</summary>
        public static readonly BindableProperty TextProperty =
            BindableProperty.Create(nameof(Text), typeof(string), typeof(SfRadioButton), string.Empty);

        /// <summary>Identifies the <see cref="IsChecked"/> bindable property.</summary>
        public static readonly BindableProperty IsCheckedProperty =
            BindableProperty.Create(nameof(IsChecked), typeof(bool), typeof(SfRadioButton), false, BindingMode.TwoWay, propertyChanged: OnIsCheckedChanged);

        /// <summary>
        /// Initializes a new instance of the <see cref="SfRadioButton"/> class.
        /// </summary>
        public SfRadioButton()
        {
            this.AddGestureListener(this);
        }

        /// <summary>Gets or sets the text beside the button.</summary>
        public string Text
        {
            get => (string)this.GetValue(TextProperty);
            set => this.SetValue(TextProperty, value);
        }

        /// <summary>Gets or sets a value indicating whether the button is checked.</summary>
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
                this.IsChecked = true;
            }
        }

        private static void OnIsCheckedChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var button = (SfRadioButton)bindable;
            if ((bool)newValue && button.Parent is SfRadioGroup group)
            {
                group.OnButtonChecked(button);
            }
        }
    }
}
