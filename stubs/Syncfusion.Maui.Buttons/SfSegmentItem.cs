// Stand-in for Syncfusion.Maui.Buttons: one segment of a segmented control, as its items give it.
namespace Syncfusion.Maui.Buttons
{
    /// <summary>
    /// A segment's text and background.
    /// </summary>
    public class SfSegmentItem : BindableObject
    {
        /// <summary>Identifies the <see cref="Text"/> bindable property.</summary>
        public static readonly BindableProperty TextProperty =
            BindableProperty.Create(nameof(Text), typeof(string), typeof(SfSegmentItem), string.Empty);

        /// <summary>Identifies the <see cref="Background"/> bindable property.</summary>
        public static readonly BindableProperty BackgroundProperty =
            BindableProperty.Create(nameof(Background), typeof(Brush), typeof(SfSegmentItem), null);

        /// <summary>Gets or sets the segment's text.</summary>
        public string Text
        {
            get => (string)this.GetValue(TextProperty);
            set => this.SetValue(TextProperty, value);
        }

        /// <summary>Gets or sets the segment's background.</summary>
        public Brush? Background
        {
            get => (Brush?)this.GetValue(BackgroundProperty);
            set => this.SetValue(BackgroundProperty, value);
        }
    }
}
