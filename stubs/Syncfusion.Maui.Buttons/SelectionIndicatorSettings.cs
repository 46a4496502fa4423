// Stand-in for Syncfusion.Maui.Buttons: how a segmented control marks its selected segment.
namespace Syncfusion.Maui.Buttons
{
    /// <summary>
    /// Where the mark of the selected segment goes.
    /// </summary>
    public enum SelectionIndicatorPlacement
    {
        /// <summary>The segment is filled.</summary>
        Fill,

        /// <summary>A border goes round the segment.</summary>
        Border,

        /// <summary>A line goes along the segment's top.</summary>
        TopBorder,

        /// <summary>A line goes along the segment's bottom.</summary>
        BottomBorder,
    }

    /// <summary>
    /// How a segmented control marks its selected segment.
    /// </summary>
    public class SelectionIndicatorSettings : BindableObject
    {
        /// <summary>Identifies the <see cref="SelectionIndicatorPlacement"/> bindable property.</summary>
        public static readonly BindableProperty SelectionIndicatorPlacementProperty =
            BindableProperty.Create(nameof(SelectionIndicatorPlacement), typeof(SelectionIndicatorPlacement), typeof(SelectionIndicatorSettings), SelectionIndicatorPlacement.Fill);

        /// <summary>Identifies the <see cref="Background"/> bindable property.</summary>
        public static readonly BindableProperty BackgroundProperty =
            BindableProperty.Create(nameof(Background), typeof(Brush), typeof(SelectionIndicatorSettings), null);

        /// <summary>Gets or sets where the mark goes.</summary>
        public SelectionIndicatorPlacement SelectionIndicatorPlacement
        {
            get => (SelectionIndicatorPlacement)this.GetValue(SelectionIndicatorPlacementProperty);
            set => this.SetValue(SelectionIndicatorPlacementProperty, value);
        }

        /// <summary>Gets or sets the mark's brush.</summary>
        public Brush? Background
        {
            get => (Brush?)this.GetValue(BackgroundProperty);
            set => this.SetValue(BackgroundProperty, value);
        }
    }
}
