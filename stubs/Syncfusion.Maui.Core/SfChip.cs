// Stand-in for Syncfusion.Maui.Core: a chip and the kinds of chip a group holds. A chip keeps its
// text or templated content and whether it is selected; a tap that the host or a test delivers to
// an enabled chip runs the chip's command and goes to its group. Nothing is drawn.
using System.Windows.Input;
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
    /// A chip: a small tappable view with a text or a templated content.
    /// </summary>
    public class SfChip : SfContentView, ITapGestureListener
    {
        /// <summary>Identifies the <see cref="Text"/> bindable property.</summary>
        public static readonly BindableProperty TextProperty =
            BindableProperty.Create(nameof(Text), typeof(string), typeof(SfChip), string.Empty);

        /// <summary>Identifies the <see cref="IsSelected"/> bindable property.</summary>
        public static readonly BindableProperty IsSelectedProperty =
            BindableProperty.Create(nameof(IsSelected), typeof(bool), typeof(SfChip), false);

        /// <summary>Identifies the <see cref="Command"/> bindable property.</summary>
        public static readonly BindableProperty CommandProperty =
            BindableProperty.Create(nameof(Command), typeof(ICommand), typeof(SfChip), null);

        /// <summary>Identifies the <see cref="CommandParameter"/> bindable property.</summary>
        public static readonly BindableProperty CommandParameterProperty =
            BindableProperty.Create(nameof(CommandParameter), typeof(object), typeof(SfChip), null);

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

        /// <summary>Gets or sets the command run when the chip is tapped.</summary>
        public ICommand? Command
        {
            get => (ICommand?)this.GetValue(CommandProperty);
            set => this.SetValue(CommandProperty, value);
        }

        /// <summary>Gets or sets the command's parameter.</summary>
        public object? CommandParameter
        {
            get => this.GetValue(CommandParameterProperty);
            set => this.SetValue(CommandParameterProperty, value);
        }

        /// <summary>Gets or sets the group that made the chip.</summary>
        internal SfChipGroup? Group { get; set; }

        /// <summary>Gets or sets the item of the group's items that the chip shows.</summary>
        internal object? Item { get; set; }

        /// <inheritdoc/>
        public void OnTap(TapEventArgs e)
        {
            if (!this.IsEnabled)
            {
                return;
            }

            if (this.Command != null && this.Command.CanExecute(this.CommandParameter))
            {
                this.Command.Execute(this.CommandParameter);
            }

            this.Group?.OnChipTapped(this);
        }
    }
}
