// Stand-in for Syncfusion.Maui.ProgressBar: the step progress bar. It keeps its steps, settings and
// look as set, and gives each step its status from the active step and its progress: the steps
// before it completed, the active one in progress (completed at 100), the rest not started. Nothing
// is drawn.
using System.Collections;
using System.Collections.Specialized;

namespace Syncfusion.Maui.ProgressBar
{
    /// <summary>
    /// The direction a step progress bar runs in.
    /// </summary>
    public enum StepProgressBarOrientation
    {
        /// <summary>Left to right.</summary>
        Horizontal,

        /// <summary>Top to bottom.</summary>
        Vertical,
    }

    /// <summary>
    /// A row of steps, of which one is in progress.
    /// </summary>
    public class SfStepProgressBar : View
    {
        /// <summary>Identifies the <see cref="ItemsSource"/> bindable property.</summary>
        public static readonly BindableProperty ItemsSourceProperty =
            BindableProperty.Create(nameof(ItemsSource), typeof(IEnumerable), typeof(SfStepProgressBar), null, propertyChanged: OnItemsSourceChanged);

        /// <summary>Identifies the <see cref="Orientation"/> bindable property.</summary>
        public static readonly BindableProperty OrientationProperty =
            BindableProperty.Create(nameof(Orientation), typeof(StepProgressBarOrientation), typeof(SfStepProgressBar), StepProgressBarOrientation.Horizontal);

        /// <summary>Identifies the <see cref="LabelSpacing"/> bindable property.</summary>
        public static readonly BindableProperty LabelSpacingProperty =
            BindableProperty.Create(nameof(LabelSpacing), typeof(double), typeof(SfStepProgressBar), 5d);

        /// <summary>Identifies the <see cref="ProgressAnimationDuration"/> bindable property.</summary>
        public static readonly BindableProperty ProgressAnimationDurationProperty =
            BindableProperty.Create(nameof(ProgressAnimationDuration), typeof(double), typeof(SfStepProgressBar), 1000d);

        /// <summary>Identifies the <see cref="ActiveStepIndex"/> bindable property.</summary>
        public static readonly BindableProperty ActiveStepIndexProperty =
            BindableProperty.Create(nameof(ActiveStepIndex), typeof(int), typeof(SfStepProgressBar), 0, propertyChanged: OnProgressChanged);

        /// <summary>Identifies the <see cref="ActiveStepProgressValue"/> bindable property.</summary>
        public static readonly BindableProperty ActiveStepProgressValueProperty =
            BindableProperty.Create(nameof(ActiveStepProgressValue), typeof(double), typeof(SfStepProgressBar), 0d, propertyChanged: OnProgressChanged, coerceValue: (bindable, value) => Math.Clamp((double)value, 0, 100));

        /// <summary>Identifies the <see cref="CompletedStepSettings"/> bindable property.</summary>
        public static readonly BindableProperty CompletedStepSettingsProperty =
            BindableProperty.Create(nameof(CompletedStepSettings), typeof(StepSettings), typeof(SfStepProgressBar), null);

        /// <summary>Identifies the <see cref="InProgressStepSettings"/> bindable property.</summary>
        public static readonly BindableProperty InProgressStepSettingsProperty =
            BindableProperty.Create(nameof(InProgressStepSettings), typeof(StepSettings), typeof(SfStepProgressBar), null);

        /// <summary>Identifies the <see cref="NotStartedStepSettings"/> bindable property.</summary>
        public static readonly BindableProperty NotStartedStepSettingsProperty =
            BindableProperty.Create(nameof(NotStartedStepSettings), typeof(StepSettings), typeof(SfStepProgressBar), null);

        /// <summary>Identifies the <see cref="ShowToolTip"/> bindable property.</summary>
        public static readonly BindableProperty ShowToolTipProperty =
            BindableProperty.Create(nameof(ShowToolTip), typeof(bool), typeof(SfStepProgressBar), false);

        /// <summary>Gets or sets the steps, as <see cref="StepProgressBarItem"/>s.</summary>
        public IEnumerable? ItemsSource
        {
            get => (IEnumerable?)this.GetValue(ItemsSourceProperty);
            set => this.SetValue(ItemsSourceProperty, value);
        }

        /// <summary>Gets or sets the direction the bar runs in.</summary>
        public StepProgressBarOrientation Orientation
        {
            get => (StepProgressBarOrientation)this.GetValue(OrientationProperty);
            set => this.SetValue(OrientationProperty, value);
        }

        /// <summary>Gets or sets the space between a step and its texts.</summary>
        public double LabelSpacing
        {
            get => (double)this.GetValue(LabelSpacingProperty);
            set => this.SetValue(LabelSpacingProperty, value);
        }

        /// <summary>Gets or sets how long the progress takes to show, in milliseconds.</summary>
        public double ProgressAnimationDuration
        {
            get => (double)this.GetValue(ProgressAnimationDurationProperty);
            set => this.SetValue(ProgressAnimationDurationProperty, value);
        }

        /// <summary>Gets or sets the index of the step in progress.</summary>
        public int ActiveStepIndex
        {
            get => (int)this.GetValue(ActiveStepIndexProperty);
            set => this.SetValue(ActiveStepIndexProperty, value);
        }

        /// <summary>Gets or sets how far the step in progress is, from 0 to 100.</summary>
        public double ActiveStepProgressValue
        {
            get => (double)this.GetValue(ActiveStepProgressValueProperty);
            set => this.SetValue(ActiveStepProgressValueProperty, value);
        }

        /// <summary>Gets or sets the look of completed steps.</summary>
        public StepSettings? CompletedStepSettings
        {
            get => (StepSettings?)this.GetValue(CompletedStepSettingsProperty);
            set => this.SetValue(CompletedStepSettingsProperty, value);
        }

        /// <summary>Gets or sets the look of the step in progress.</summary>
        public StepSettings? InProgressStepSettings
        {
            get => (StepSettings?)this.GetValue(InProgressStepSettingsProperty);
            set => this.SetValue(InProgressStepSettingsProperty, value);
        }

        /// <summary>Gets or sets the look of steps not started.</summary>
        public StepSettings? NotStartedStepSettings
        {
            get => (StepSettings?)this.GetValue(NotStartedStepSettingsProperty);
            set => this.SetValue(NotStartedStepSettingsProperty, value);
        }

        /// <summary>Gets or sets a value indicating whether a step's texts show in a tooltip when pointed at.</summary>
        public bool ShowToolTip
        {
            get => (bool)this.GetValue(ShowToolTipProperty);
            set => this.SetValue(ShowToolTipProperty, value);
        }

        private static void OnItemsSourceChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var bar = (SfStepProgressBar)bindable;
            if (oldValue is INotifyCollectionChanged oldItems)
            {
                oldItems.CollectionChanged -= bar.OnItemsChanged;
            }

            if (newValue is INotifyCollectionChanged newItems)
            {
                newItems.CollectionChanged += bar.OnItemsChanged;
            }

            bar.UpdateStatus();
        }

        private static void OnProgressChanged(BindableObject bindable, object oldValue, object newValue) => ((SfStepProgressBar)bindable).UpdateStatus();

        private void OnItemsChanged(object? sender, NotifyCollectionChangedEventArgs e) => this.UpdateStatus();

        private void UpdateStatus()
        {
            var index = 0;
            foreach (var item in this.ItemsSource?.OfType<StepProgressBarItem>() ?? Enumerable.Empty<StepProgressBarItem>())
            {
                item.Status = index < this.ActiveStepIndex || (index == this.ActiveStepIndex && this.ActiveStepProgressValue >= 100)
                    ? StepStatus.Completed
                    : index == this.ActiveStepIndex ? StepStatus.InProgress : StepStatus.NotStarted;
                index++;
            }
        }
    }
}
