// Stand-in for Syncfusion.Maui.Inputs: a masked entry. It keeps its mask, keyboard, placeholder and
// value; a value typed or set is fitted to the mask (digits, letters and literals in place, unfilled
// places shown by the prompt character) and raises ValueChanged. Nothing is drawn.
using System.Text;

namespace Syncfusion.Maui.Inputs
{
    /// <summary>
    /// An entry whose value follows a mask, such as "(###) ###-####".
    /// </summary>
    public class SfMaskedEntry : View
    {
        /// <summary>Identifies the <see cref="Mask"/> bindable property.</summary>
        public static readonly BindableProperty MaskProperty =
            BindableProperty.Create(nameof(Mask), typeof(string), typeof(SfMaskedEntry), string.Empty, propertyChanged: OnMaskChanged);

        /// <summary>Identifies the <see cref="Value"/> bindable property.</summary>
        public static readonly BindableProperty ValueProperty =
            BindableProperty.Create(nameof(Value), typeof(object), typeof(SfMaskedEntry), null, BindingMode.TwoWay, propertyChanged: OnValueChanged, coerceValue: (bindable, value) => ((SfMaskedEntry)bindable).ApplyMask(value));

        /// <summary>Identifies the <see cref="Keyboard"/> bindable property.</summary>
        public static readonly BindableProperty KeyboardProperty =
            BindableProperty.Create(nameof(Keyboard), typeof(Keyboard), typeof(SfMaskedEntry), Keyboard.Default);

        /// <summary>Identifies the <see cref="Placeholder"/> bindable property.</summary>
        public static readonly BindableProperty PlaceholderProperty =
            BindableProperty.Create(nameof(Placeholder), typeof(string), typeof(SfMaskedEntry), null);

        /// <summary>Identifies the <see cref="TextColor"/> bindable property.</summary>
        public static readonly BindableProperty TextColorProperty =
            BindableProperty.Create(nameof(TextColor), typeof(Color), typeof(SfMaskedEntry), null);

        /// <summary>Identifies the <see cref="ShowBorder"/> bindable property.</summary>
        public static readonly BindableProperty ShowBorderProperty =
            BindableProperty.Create(nameof(ShowBorder), typeof(bool), typeof(SfMaskedEntry), true);

        /// <summary>Identifies the <see cref="ClearButtonVisibility"/> bindable property.</summary>
        public static readonly BindableProperty ClearButtonVisibilityProperty =
            BindableProperty.Create(nameof(ClearButtonVisibility), typeof(ClearButtonVisibility), typeof(SfMaskedEntry), ClearButtonVisibility.WhileEditing);

        private const char PromptChar = '_';

        /// <summary>
        /// Occurs when the value changes.
        /// </summary>
        public event EventHandler<MaskedEntryValueChangedEventArgs>? ValueChanged;

        /// <summary>
        /// Gets or sets the mask: 0, 9 and # take a digit, L and ? a letter, A and a a letter or
        /// digit, &amp; and C any character, \ makes the next character a literal, and any other
        /// character is a literal.
        /// </summary>
        public string Mask
        {
            get => (string)this.GetValue(MaskProperty);
            set => this.SetValue(MaskProperty, value);
        }

        /// <summary>
        /// Gets or sets the value: the text fitted to the mask, or null when no place is filled.
        /// </summary>
        public object? Value
        {
            get => this.GetValue(ValueProperty);
            set => this.SetValue(ValueProperty, value);
        }

        /// <summary>Gets or sets the text shown while there is no value.</summary>
        public string Placeholder
        {
            get => (string)this.GetValue(PlaceholderProperty);
            set => this.SetValue(PlaceholderProperty, value);
        }

        /// <summary>Gets or sets the text's colour.</summary>
        public Color TextColor
        {
            get => (Color)this.GetValue(TextColorProperty);
            set => this.SetValue(TextColorProperty, value);
        }

        /// <summary>Gets or sets a value indicating whether the entry has a border.</summary>
        public bool ShowBorder
        {
            get => (bool)this.GetValue(ShowBorderProperty);
            set => this.SetValue(ShowBorderProperty, value);
        }

        /// <summary>Gets or sets when the clear button shows.</summary>
        public ClearButtonVisibility ClearButtonVisibility
        {
            get => (ClearButtonVisibility)this.GetValue(ClearButtonVisibilityProperty);
            set => this.SetValue(ClearButtonVisibilityProperty, value);
        }

        /// <summary>Gets or sets the keyboard used to type the value.</summary>
        public Keyboard Keyboard
        {
            get => (Keyboard)this.GetValue(KeyboardProperty);
            set => this.SetValue(KeyboardProperty, value);
        }

        private static void OnMaskChanged(BindableObject bindable, object oldValue, object newValue)
        {
            bindable.CoerceValue(ValueProperty);
        }

        private static void OnValueChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var view = (SfMaskedEntry)bindable;
            view.ValueChanged?.Invoke(view, new MaskedEntryValueChangedEventArgs(newValue, oldValue));
        }

        private object? ApplyMask(object? value)
        {
            if (string.IsNullOrEmpty(this.Mask) || value is not string text)
            {
                return value;
            }

            var result = new StringBuilder();
            var index = 0;
            var filled = false;
            for (var position = 0; position < this.Mask.Length; position++)
            {
                var maskChar = this.Mask[position];
                Func<char, bool>? accepts = maskChar switch
                {
                    '0' or '9' or '#' => char.IsDigit,
                    'L' or '?' => char.IsLetter,
                    'A' or 'a' => char.IsLetterOrDigit,
                    '&' or 'C' => c => c != PromptChar,
                    _ => null,
                };

                if (maskChar == '\\' && position + 1 < this.Mask.Length)
                {
                    maskChar = this.Mask[++position];
                }

                if (accepts == null)
                {
                    // A literal is written as it stands; typed text that repeats it is passed over.
                    result.Append(maskChar);
                    if (index < text.Length && text[index] == maskChar)
                    {
                        index++;
                    }

                    continue;
                }

                while (index < text.Length && !accepts(text[index]))
                {
                    index++;
                }

                if (index < text.Length)
                {
                    result.Append(text[index++]);
                    filled = true;
                }
                else
                {
                    result.Append(PromptChar);
                }
            }

            return filled ? result.ToString() : null;
        }
    }

    /// <summary>
    /// Tells how an entry's value changed.
    /// </summary>
    public class MaskedEntryValueChangedEventArgs : EventArgs
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="MaskedEntryValueChangedEventArgs"/> class.
        /// </summary>
        /// <param name="newValue">The new value.</param>
        /// <param name="oldValue">The value before.</param>
        public MaskedEntryValueChangedEventArgs(object? newValue, object? oldValue)
        {
            this.NewValue = newValue;
            this.OldValue = oldValue;
        }

        /// <summary>Gets the new value.</summary>
        public object? NewValue { get; }

        /// <summary>Gets the value before.</summary>
        public object? OldValue { get; }
    }
}
