// Stand-in for Syncfusion.Maui.Buttons: a radio button. It keeps its text and checked state; a tap
// that the host or a test delivers checks it, and its radio group, the other buttons of its group
// key, or (outside both) the radio buttons that share its parent then uncheck the others; it tells
// when its state changes. Nothing is drawn.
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

        /// <summary>Identifies the <see cref="FontSize"/> bindable property.</summary>
        public static readonly BindableProperty FontSizeProperty =
            BindableProperty.Create(nameof(FontSize), typeof(double), typeof(SfRadioButton), 14d);

        /// <summary>Identifies the <see cref="IsChecked"/> bindable property.</summary>
        public static readonly BindableProperty IsCheckedProperty =
            BindableProperty.Create(nameof(IsChecked), typeof(bool), typeof(SfRadioButton), false, BindingMode.TwoWay, propertyChanged: OnIsCheckedChanged);

        /// <summary>Identifies the <see cref="GroupKey"/> bindable property.</summary>
        public static readonly BindableProperty GroupKeyProperty =
            BindableProperty.Create(nameof(GroupKey), typeof(SfRadioGroupKey), typeof(SfRadioButton), null, propertyChanged: OnGroupKeyChanged);

        /// <summary>Identifies the <see cref="Padding"/> bindable property.</summary>
        public static readonly BindableProperty PaddingProperty =
            BindableProperty.Create(nameof(Padding), typeof(Thickness), typeof(SfRadioButton), Thickness.Zero);

        /// <summary>
        /// Initializes a new instance of the <see cref="SfRadioButton"/> class.
        /// </summary>
        public SfRadioButton()
        {
            this.AddGestureListener(this);
        }

        /// <summary>
        /// Occurs when the button is checked or unchecked.
        /// </summary>
        public event EventHandler<StateChangedEventArgs>? StateChanged;

        /// <summary>Gets or sets the text beside the button.</summary>
        public string Text
        {
            get => (string)this.GetValue(TextProperty);
            set => this.SetValue(TextProperty, value);
        }

        /// <summary>Gets or sets the text's size.</summary>
        public double FontSize
        {
            get => (double)this.GetValue(FontSizeProperty);
            set => this.SetValue(FontSizeProperty, value);
        }

        /// <summary>Gets or sets a value indicating whether the button is checked.</summary>
        public bool IsChecked
        {
            get => (bool)this.GetValue(IsCheckedProperty);
            set => this.SetValue(IsCheckedProperty, value);
        }

        /// <summary>Gets or sets the key that groups the button with buttons anywhere on the page.</summary>
        public SfRadioGroupKey? GroupKey
        {
            get => (SfRadioGroupKey?)this.GetValue(GroupKeyProperty);
            set => this.SetValue(GroupKeyProperty, value);
        }

        /// <summary>Gets or sets the space around the button's content.</summary>
        public Thickness Padding
        {
            get => (Thickness)this.GetValue(PaddingProperty);
            set => this.SetValue(PaddingProperty, value);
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

            if ((bool)newValue && button.GroupKey != null)
            {
                foreach (var other in button.GroupKey.Buttons.Where(other => other != button).ToList())
                {
                    other.IsChecked = false;
                }
            }
            else if ((bool)newValue && button.Parent is Layout parent and not SfRadioGroup)
            {
                foreach (var other in parent.Children.OfType<SfRadioButton>().Where(other => other != button && other.GroupKey == null))
                {
                    other.IsChecked = false;
                }
            }

            button.StateChanged?.Invoke(button, new StateChangedEventArgs((bool)newValue));
        }

        private static void OnGroupKeyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            (oldValue as SfRadioGroupKey)?.Buttons.Remove((SfRadioButton)bindable);
            (newValue as SfRadioGroupKey)?.Buttons.Add((SfRadioButton)bindable);
        }
    }
}
