// Stand-in for Syncfusion.Maui.Core: a busy indicator. It keeps whether it runs and its look;
// there is no animation here.
namespace Syncfusion.Maui.Core
{
    /// <summary>
    /// The animation of a busy indicator.
    /// </summary>
    public enum AnimationType
    {
        /// <summary>Spokes that fade in turn.</summary>
        Cupertino,
    }

    /// <summary>
    /// A view that shows that work is going on.
    /// </summary>
    public class SfBusyIndicator : View
    {
        /// <summary>Identifies the <see cref="IsRunning"/> bindable property.</summary>
        public static readonly BindableProperty IsRunningProperty = BindableProperty.Create(nameof(IsRunning), typeof(bool), typeof(SfBusyIndicator), false);

        /// <summary>Identifies the <see cref="AnimationType"/> bindable property.</summary>
        public static readonly BindableProperty AnimationTypeProperty = BindableProperty.Create(nameof(AnimationType), typeof(AnimationType), typeof(SfBusyIndicator), AnimationType.Cupertino);

        /// <summary>Gets or sets a value indicating whether the indicator runs.</summary>
        public bool IsRunning
        {
            get => (bool)this.GetValue(IsRunningProperty);
            set => this.SetValue(IsRunningProperty, value);
        }

        /// <summary>Gets or sets the indicator's animation.</summary>
        public AnimationType AnimationType
        {
            get => (AnimationType)this.GetValue(AnimationTypeProperty);
            set => this.SetValue(AnimationTypeProperty, value);
        }
    }
}
