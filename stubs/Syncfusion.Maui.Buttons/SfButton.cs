// Stand-in for Syncfusion.Maui.Buttons: a button. It keeps its text and look, hosts the view made
// from its content template (or a view placed in it), and goes to its Pressed visual state while a
// touch that the host or a test delivers holds it down, and back to Normal when the touch ends; a
// delivered tap on an enabled button runs its command. Nothing is drawn.
using System.Windows.Input;
using Syncfusion.Maui.Core;
using Syncfusion.Maui.Core.Internals;
using PointerEventArgs = Syncfusion.Maui.Core.Internals.PointerEventArgs;

namespace Syncfusion.Maui.Buttons
{
    /// <summary>
    /// A button that shows text, or the view its content template makes; a view placed in it in XAML
    /// is held as its child.
    /// </summary>
    public class SfButton : SfView, ITouchListener, ITapGestureListener
    {
        /// <summary>Identifies the <see cref="Text"/> bindable property.</summary>
        public static readonly BindableProperty TextProperty =
            BindableProperty.Create(nameof(Text), typeof(string), typeof(SfButton), string.Empty);

        /// <summary>Identifies the <see cref="TextColor"/> bindable property.</summary>
        public static readonly BindableProperty TextColorProperty =
            BindableProperty.Create(nameof(TextColor), typeof(Color), typeof(SfButton), null);

        /// <summary>Identifies the <see cref="CornerRadius"/> bindable property.</summary>
        public static readonly BindableProperty CornerRadiusProperty =
            BindableProperty.Create(nameof(CornerRadius), typeof(CornerRadius), typeof(SfButton), default(CornerRadius));

        /// <summary>Identifies the <see cref="Stroke"/> bindable property.</summary>
        public static readonly BindableProperty StrokeProperty =
            BindableProperty.Create(nameof(Stroke), typeof(Brush), typeof(SfButton), null);

        /// <summary>Identifies the <see cref="StrokeThickness"/> bindable property.</summary>
        public static readonly BindableProperty StrokeThicknessProperty =
            BindableProperty.Create(nameof(StrokeThickness), typeof(double), typeof(SfButton), 0d);

        /// <summary>Identifies the <see cref="Content"/> bindable property.</summary>
        public static readonly BindableProperty ContentProperty =
            BindableProperty.Create(nameof(Content), typeof(DataTemplate), typeof(SfButton), null, propertyChanged: OnContentChanged);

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
            this.AddTouchListener(this);
            this.AddGestureListener(this);
        }

        /// <summary>Gets or sets the button's text, shown when it has no content template.</summary>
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

        /// <summary>Gets or sets the radius of the button's corners.</summary>
        public CornerRadius CornerRadius
        {
            get => (CornerRadius)this.GetValue(CornerRadiusProperty);
            set => this.SetValue(CornerRadiusProperty, value);
        }

        /// <summary>Gets or sets the border's brush.</summary>
        public Brush Stroke
        {
            get => (Brush)this.GetValue(StrokeProperty);
            set => this.SetValue(StrokeProperty, value);
        }

        /// <summary>Gets or sets the border's thickness.</summary>
        public double StrokeThickness
        {
            get => (double)this.GetValue(StrokeThicknessProperty);
            set => this.SetValue(StrokeThicknessProperty, value);
        }

        /// <summary>Gets or sets the template of the view the button shows in place of its text.</summary>
        public DataTemplate Content
        {
            get => (DataTemplate)this.GetValue(ContentProperty);
            set => this.SetValue(ContentProperty, value);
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

        /// <summary>Gets or sets the text's font family.</summary>
        public string? FontFamily { get; set; }

        /// <summary>Gets or sets the text's size.</summary>
        public double FontSize { get; set; } = 14;

        /// <summary>Gets or sets the text's attributes.</summary>
        public FontAttributes FontAttributes { get; set; }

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

        /// <inheritdoc/>
        void ITouchListener.OnTouch(PointerEventArgs e)
        {
            if (!this.IsEnabled)
            {
                return;
            }

            if (e.Action == PointerActions.Pressed)
            {
                VisualStateManager.GoToState(this, "Pressed");
            }
            else if (e.Action is PointerActions.Released or PointerActions.Cancelled)
            {
                VisualStateManager.GoToState(this, "Normal");
            }
        }

        private static void OnContentChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var button = (SfButton)bindable;
            button.Clear();
            if (newValue is DataTemplate template && template.CreateContent() is View view)
            {
                button.Add(view);
            }
        }
    }
}
