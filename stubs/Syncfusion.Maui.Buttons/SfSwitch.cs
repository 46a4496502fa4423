// Stand-in for Syncfusion.Maui.Buttons: a switch that keeps its state and tells when a user (the host or a test) turns it.
namespace Syncfusion.Maui.Buttons
{
    /// <summary>
    /// A switch that is on, off, or (when three states are allowed) neither.
    /// </summary>
    public class SfSwitch : View
    {
        /// <summary>
        /// Identifies the <see cref="IsOn"/> bindable property.
        /// </summary>
        public static readonly BindableProperty IsOnProperty =
            BindableProperty.Create(nameof(IsOn), typeof(bool?), typeof(SfSwitch), false, BindingMode.TwoWay, propertyChanged: OnIsOnChanged);

        /// <summary>
        /// Occurs when the switch is turned.
        /// </summary>
        public event EventHandler<SwitchStateChangedEventArgs>? StateChanged;

        /// <summary>
        /// Gets or sets whether the switch is on.
        /// </summary>
        public bool? IsOn
        {
            get => (bool?)this.GetValue(IsOnProperty);
            set => this.SetValue(IsOnProperty, value);
        }

        private static void OnIsOnChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var view = (SfSwitch)bindable;
            view.StateChanged?.Invoke(view, new SwitchStateChangedEventArgs((bool?)oldValue, (bool?)newValue));
        }
    }

    /// <summary>
    /// The state of a switch before and after it was turned.
    /// </summary>
    public class SwitchStateChangedEventArgs : EventArgs
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SwitchStateChangedEventArgs"/> class.
        /// </summary>
        /// <param name="oldValue">The state before.</param>
        /// <param name="newValue">The state after.</param>
        public SwitchStateChangedEventArgs(bool? oldValue, bool? newValue)
        {
            this.OldValue = oldValue;
            this.NewValue = newValue;
        }

        /// <summary>Gets the state before.</summary>
        public bool? OldValue { get; }

        /// <summary>Gets the state after.</summary>
        public bool? NewValue { get; }
    }
}
