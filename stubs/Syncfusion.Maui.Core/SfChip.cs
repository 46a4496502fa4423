// Stand-in for Syncfusion.Maui.Core: a chip and the kinds of chip a group holds. A chip keeps its
// text and whether it is selected; a tap that the host or a test delivers goes to its group.
// Nothing is drawn.
using Syncfusion.Maui.Core.Internals;

namespace Syncfusion.Maui.Core
{
    /// <summary>
    /// What the chips of a group do when tapped.
    /// </summary>
    public enum SfChipsType
    {
        /// <summary>Chips entered through the group's input view.</summary>
        Input,

        /// <summary>One chip of the group is selected.</summary>
        Choice,

        /// <summary>Any chips of the group are selected, each on its own.</summary>
        Filter,

        /// <summary>A chip runs the group's command.</summary>
        Action,
    }

    /// <summary>
    /// A chip: a small item with text.
    /// </summary>
    public class SfChip : SfView, ITapGestureListener
    {
        /// <summary>Identifies the <see cref="Text"/> bindable property.</summary>
        public static readonly BindableProperty TextProperty =
            BindableProperty.Create(nameof(Text), typeof(string), typeof(SfChip), string.Empty);

        /// <summary>Identifies the <see cref="IsSelected"/> bindable property.</summary>
        public static readonly BindableProperty IsSelectedProperty =
            BindableProperty.Create(nameof(IsSelected), typeof(bool), typeof(SfChip), false);

        /// <summary>
        /// Initializes a new instance of the <see cref="SfChip"/> class.
        /// </summary>
        public SfChip()
        {
            this.AddGestureListener(this);
        }

        /// <summary>Gets or sets the chip's text.</summary>
        public string Text
        {
            get => (string)this.GetValue(TextProperty);
            set => this.SetValue(TextProperty, value);
        }

        /// <summary>Gets or sets a value indicating whether the chip is selected.</summary>
        public bool IsSelected
        {
            get => (bool)this.GetValue(IsSelectedProperty);
            set => this.SetValue(IsSelectedProperty, value);
        }

        /// <summary>Gets or sets the group that made the chip.</summary>
        internal SfChipGroup? Group { get; set; }

        /// <summary>Gets or sets the item of the group's items that the chip shows.</summary>
        internal object? Item { get; set; }

        /// <inheritdoc/>
        void ITapGestureListener.OnTap(TapEventArgs e)
        {
            if (this.IsEnabled)
            {
                this.Group?.OnChipTapped(this);
            }
        }
    }
}
