// Stand-in for Syncfusion.Maui.Buttons: the switch. It keeps its state and look settings, and a tap
// that the host or a test delivers turns it over and raises StateChanged.
using Syncfusion.Maui.Core.Internals;

namespace Syncfusion.Maui.Buttons
{
    /// <summary>
    /// A switch that is on or off.
    /// </summary>
    public class SfSwitch : ContentView, ITapGestureListener
    {
        /// <summary>Identifies the <see cref="IsOn"/> bindable property.</summary>
        public static readonly BindableProperty IsOnProperty =
            BindableProperty.Create(nameof(IsOn), typeof(bool), typeof(SfSwitch), false, BindingMode.TwoWay, propertyChanged: OnIsOnChanged);

        /// <summary>Identifies the <see cref="SwitchSettings"/> bindable property.</summary>
        public static readonly BindableProperty SwitchSettingsProperty =
            BindableProperty.Create(nameof(SwitchSettings), typeof(SwitchSettings), typeof(SfSwitch), null);

        /// <summary>
        /// Initializes a new instance of the <see cref="SfSwitch"/> class.
        /// </summary>
        public SfSwitch()
        {
            this.AddGestureListener(this);
        }

        /// <summary>
        /// Occurs when the switch is turned over.
        /// </summary>
        public event EventHandler<SwitchStateChangedEventArgs>? StateChanged;

        /// <summary>Gets or sets a value indicating whether the switch is on.</summary>
        public bool IsOn
        {
            get => (bool)this.GetValue(IsOnProperty);
            set => this.SetValue(IsOnProperty, value);
        }

        /// <summary>Gets or sets the look of the track and thumb.</summary>
        public SwitchSettings SwitchSettings
        {
            get => (SwitchSettings)this.GetValue(SwitchSettingsProperty);
            set => this.SetValue(SwitchSettingsProperty, value);
        }

        /// <inheritdoc/>
        void ITapGestureListener.OnTap(TapEventArgs e) => this.IsOn = !this.IsOn;

        private static void OnIsOnChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var view = (SfSwitch)bindable;
            view.StateChanged?.Invoke(view, new SwitchStateChangedEventArgs((bool)newValue, (bool)oldValue));
        }
    }

    /// <summary>
    /// The look of a switch's track and thumb.
    /// </summary>
    public class SwitchSettings : BindableObject
    {
        /// <summary>Identifies the <see cref="ThumbBackground"/> bindable property.</summary>
        public static readonly BindableProperty ThumbBackgroundProperty =
            BindableProperty.Create(nameof(ThumbBackground), typeof(Brush), typeof(SwitchSettings), null);

        /// <summary>Identifies the <see cref="TrackBackground"/> bindable property.</summary>
        public static readonly BindableProperty TrackBackgroundProperty =
            BindableProperty.Create(nameof(TrackBackground), typeof(Brush), typeof(SwitchSettings), null);

        /// <summary>Identifies the <see cref="TrackHeightRequest"/> bindable property.</summary>
        public static readonly BindableProperty TrackHeightRequestProperty =
            BindableProperty.Create(nameof(TrackHeightRequest), typeof(double), typeof(SwitchSettings), -1d);

        /// <summary>Identifies the <see cref="TrackWidthRequest"/> bindable property.</summary>
        public static readonly BindableProperty TrackWidthRequestProperty =
            BindableProperty.Create(nameof(TrackWidthRequest), typeof(double), typeof(SwitchSettings), -1d);

        /// <summary>Identifies the <see cref="ThumbHeightRequest"/> bindable property.</summary>
        public static readonly BindableProperty ThumbHeightRequestProperty =
            BindableProperty.Create(nameof(ThumbHeightRequest), typeof(double), typeof(SwitchSettings), -1d);

        /// <summary>Identifies the <see cref="ThumbWidthRequest"/> bindable property.</summary>
        public static readonly BindableProperty ThumbWidthRequestProperty =
            BindableProperty.Create(nameof(ThumbWidthRequest), typeof(double), typeof(SwitchSettings), -1d);

        /// <summary>Gets or sets the thumb's background.</summary>
        public Brush ThumbBackground
        {
            get => (Brush)this.GetValue(ThumbBackgroundProperty);
            set => this.SetValue(ThumbBackgroundProperty, value);
        }

        /// <summary>Gets or sets the track's background.</summary>
        public Brush TrackBackground
        {
            get => (Brush)this.GetValue(TrackBackgroundProperty);
            set => this.SetValue(TrackBackgroundProperty, value);
        }

        /// <summary>Gets or sets the track's height.</summary>
        public double TrackHeightRequest
        {
            get => (double)this.GetValue(TrackHeightRequestProperty);
            set => this.SetValue(TrackHeightRequestProperty, value);
        }

        /// <summary>Gets or sets the track's width.</summary>
        public double TrackWidthRequest
        {
            get => (double)this.GetValue(TrackWidthRequestProperty);
            set => this.SetValue(TrackWidthRequestProperty, value);
        }

        /// <summary>Gets or sets the thumb's height.</summary>
        public double ThumbHeightRequest
        {
            get => (double)this.GetValue(ThumbHeightRequestProperty);
            set => this.SetValue(ThumbHeightRequestProperty, value);
        }

        /// <summary>Gets or sets the thumb's width.</summary>
        public double ThumbWidthRequest
        {
            get => (double)this.GetValue(ThumbWidthRequestProperty);
            set => this.SetValue(ThumbWidthRequestProperty, value);
        }
    }

    /// <summary>
    /// Tells how a switch was turned over.
    /// </summary>
    public class SwitchStateChangedEventArgs : EventArgs
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SwitchStateChangedEventArgs"/> class.
        /// </summary>
        /// <param name="newValue">The new state.</param>
        /// <param name="oldValue">The state before.</param>
        public SwitchStateChangedEventArgs(bool newValue, bool oldValue)
        {
            this.NewValue = newValue;
            this.OldValue = oldValue;
        }

        /// <summary>Gets the new state.</summary>
        public bool NewValue { get; }

        /// <summary>Gets the state before.</summary>
        public bool OldValue { get; }
    }
}
