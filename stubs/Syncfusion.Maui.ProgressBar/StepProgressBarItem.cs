// Stand-in for Syncfusion.Maui.ProgressBar: a step of a step progress bar, with its texts and the
// status that the bar gives it.
namespace Syncfusion.Maui.ProgressBar
{
    /// <summary>
    /// How far a step is.
    /// </summary>
    public enum StepStatus
    {
        /// <summary>The step is not started.</summary>
        NotStarted,

        /// <summary>The step is in progress.</summary>
        InProgress,

        /// <summary>The step is done.</summary>
        Completed,
    }

    /// <summary>
    /// A step of a step progress bar.
    /// </summary>
    public class StepProgressBarItem : BindableObject
    {
        /// <summary>Identifies the <see cref="PrimaryText"/> bindable property.</summary>
        public static readonly BindableProperty PrimaryTextProperty =
            BindableProperty.Create(nameof(PrimaryText), typeof(string), typeof(StepProgressBarItem), string.Empty);

        /// <summary>Identifies the <see cref="SecondaryText"/> bindable property.</summary>
        public static readonly BindableProperty SecondaryTextProperty =
            BindableProperty.Create(nameof(SecondaryText), typeof(string), typeof(StepProgressBarItem), string.Empty);

        /// <summary>Identifies the <see cref="Status"/> bindable property.</summary>
        public static readonly BindableProperty StatusProperty =
            BindableProperty.Create(nameof(Status), typeof(StepStatus), typeof(StepProgressBarItem), StepStatus.NotStarted);

        /// <summary>Gets or sets the step's title.</summary>
        public string PrimaryText
        {
            get => (string)this.GetValue(PrimaryTextProperty);
            set => this.SetValue(PrimaryTextProperty, value);
        }

        /// <summary>Gets or sets the step's detail.</summary>
        public string SecondaryText
        {
            get => (string)this.GetValue(SecondaryTextProperty);
            set => this.SetValue(SecondaryTextProperty, value);
        }

        /// <summary>Gets how far the step is; the bar sets it.</summary>
        public StepStatus Status
        {
            get => (StepStatus)this.GetValue(StatusProperty);
            internal set => this.SetValue(StatusProperty, value);
        }
    }
}
