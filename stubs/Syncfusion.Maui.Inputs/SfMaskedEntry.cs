// Stand-in for Syncfusion.Maui.Inputs: a masked entry. It keeps its mask, keyboard and value; a value
// typed or set is fitted to the mask (digits, letters and literals in place, unfilled places shown by
// the prompt character). Nothing is drawn.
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
            BindableProperty.Create(nameof(Value), typeof(object), typeof(SfMaskedEntry), null, BindingMode.TwoWay, coerceValue: (bindable, value) => ((SfMaskedEntry)bindable).ApplyMask(value));

        /// <summary>Identifies the <see cref="Keyboard"/> bindable property.</summary>
        public static readonly BindableProperty KeyboardProperty =
            BindableProperty.Create(nameof(Keyboard), typeof(Keyboard), typeof(SfMaskedEntry), Keyboard.Default);

        private const char PromptChar = '_';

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
}
