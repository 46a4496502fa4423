// Stand-in for Syncfusion.Maui.Buttons: a button. It keeps its text, content (a template, or a view
// placed in it) and look as set; a tap that the host or a test delivers to an enabled button runs its command. Nothing is
// drawn.
using System.Windows.Input;
using Syncfusion.Maui.Core;
using Syncfusion.Maui.Core.Internals;

namespace Syncfusion.Maui.Buttons
{
    /// <summary>
    /// A button that runs a command when tapped. A view placed in it in XAML is held as its child.
    /// </summary>
    public class SfButton : SfView, ITapGestureListener
    {
        /// <summary>Identifies the <see cref="Text"/> bindable property.</summary>
        public static readonly BindableProperty TextProperty =
            BindableProperty.Create(nameof(Text), typeof(string), typeof(SfButton), string.Empty);

        /// <summary>Identifies the <see cref="TextColor"/> bindable property.</summary>
        public static readonly BindableProperty TextColorProperty =
            BindableProperty.Create(nameof(TextColor), typeof(Color), typeof(SfButton), null);

        /// <summary>Identifies the <see cref="Command"/> bindable property.</summary>
        public static readonly BindableProperty CommandProperty =
            BindableProperty.Create(nameof(Command), typeof(ICommand), typeof(SfButton), null);

        /// <summary>Identifies the <see cref="CommandParameter"/> bindable property.</summary>
        public static readonly BindableProperty CommandParameterProperty =
            BindableProperty.Create(nameof(CommandParameter), typeof(object), typeof(SfButton), null);

        /// <summary>
        /// Initializes a new instance of the <see cref="SfButton"/> class.
        /// </summary>
        public SfButton()
        {
            this.AddGestureListener(this);
        }

        /// <summary>Gets or sets the button's text.</summary>
        public string Text
        {
            get => (string)this.GetValue(TextProperty);
            set => this.SetValue(TextProperty, value);
        }

        /// <summary>Gets or sets the text's colour.</summary>
        public Color TextColor
        {
            get => (Color)this.GetValue(TextColorProperty);
            set => this.SetValue(TextColorProperty, value);
        }

        /// <summary>Gets or sets the command run when the button is tapped.</summary>
        public ICommand? Command
        {
            get => (ICommand?)this.GetValue(CommandProperty);
            set => this.SetValue(CommandProperty, value);
        }

        /// <summary>Gets or sets the parameter handed to the command.</summary>
        public object? CommandParameter
        {
            get => this.GetValue(CommandParameterProperty);
            set => this.SetValue(CommandParameterProperty, value);
        }

        /// <summary>Gets or sets the template of the view shown in place of the text.</summary>
        public DataTemplate? Content { get; set; }

        /// <summary>Gets or sets the text's font family.</summary>
        public string? FontFamily { get; set; }

        /// <summary>Gets or sets the text's size.</summary>
        public double FontSize { get; set; } = 14;

        /// <summary>Gets or sets the text's attributes.</summary>
        public FontAttributes FontAttributes { get; set; }

        /// <summary>Gets or sets the radius of the button's corners.</summary>
        public CornerRadius CornerRadius { get; set; }

        /// <summary>Gets or sets the text's horizontal alignment.</summary>
        public TextAlignment HorizontalTextAlignment { get; set; } = TextAlignment.Center;

        /// <summary>Gets or sets the text's vertical alignment.</summary>
        public TextAlignment VerticalTextAlignment { get; set; } = TextAlignment.Center;

        /// <summary>Gets or sets a value indicating whether a tap shows a ripple.</summary>
        public bool EnableRippleEffect { get; set; } = true;

        /// <inheritdoc/>
        void ITapGestureListener.OnTap(TapEventArgs e)
        {
            if (this.IsEnabled && this.Command?.CanExecute(this.CommandParameter) == true)
            {
                this.Command.Execute(this.CommandParameter);
            }
        }
    }
}
