using Syncfusion.Maui.Buttons;
using Syncfusion.Maui.Inputs;

namespace Syncfusion.Maui.DataForm
{
    /// <summary>
    /// An item whose editor takes typed text.
    /// </summary>
    public abstract class DataFormTextEditorItem : DataFormItem
    {
        /// <summary>
        /// Identifies the <see cref="Keyboard"/> bindable property.
        /// </summary>
        public static readonly BindableProperty KeyboardProperty =
            BindableProperty.Create(nameof(Keyboard), typeof(Keyboard), typeof(DataFormTextEditorItem), Keyboard.Default);

        /// <summary>
        /// Gets or sets the keyboard used to type the value.
        /// </summary>
        public Keyboard Keyboard
        {
            get => (Keyboard)this.GetValue(KeyboardProperty);
            set => this.SetValue(KeyboardProperty, value);
        }
    }

    /// <summary>
    /// An item that edits its field in a one-line entry.
    /// </summary>
    public class DataFormTextItem : DataFormTextEditorItem
    {
        internal override DataFormEditorType EditorType => DataFormEditorType.Text;

        internal override BindableProperty EditorValueProperty => Entry.TextProperty;

        internal override View CreateEditor() => new Entry { Keyboard = this.Keyboard, Placeholder = this.PlaceholderText };
    }

    /// <summary>
    /// An item that edits its field in an entry that hides what is typed.
    /// </summary>
    public class DataFormPasswordItem : DataFormTextEditorItem
    {
        internal override DataFormEditorType EditorType => DataFormEditorType.Password;

        internal override BindableProperty EditorValueProperty => Entry.TextProperty;

        internal override View CreateEditor() => new Entry { IsPassword = true, Keyboard = this.Keyboard, Placeholder = this.PlaceholderText };
    }

    /// <summary>
    /// An item that edits its field in an entry whose value follows a mask.
    /// </summary>
    public class DataFormMaskedTextItem : DataFormTextEditorItem
    {
        /// <summary>
        /// Identifies the <see cref="Mask"/> bindable property.
        /// </summary>
        public static readonly BindableProperty MaskProperty =
            BindableProperty.Create(nameof(Mask), typeof(string), typeof(DataFormMaskedTextItem), string.Empty);

        /// <summary>
        /// Gets or sets the mask, such as "(###) ###-####".
        /// </summary>
        public string Mask
        {
            get => (string)this.GetValue(MaskProperty);
            set => this.SetValue(MaskProperty, value);
        }

        internal override DataFormEditorType EditorType => DataFormEditorType.MaskedText;

        internal override BindableProperty EditorValueProperty => SfMaskedEntry.ValueProperty;

        internal override View CreateEditor() => new SfMaskedEntry { Mask = this.Mask, Keyboard = this.Keyboard };
    }

    /// <summary>
    /// An item that edits its field in a text editor of several lines.
    /// </summary>
    public class DataFormMultilineItem : DataFormItem
    {
        internal override DataFormEditorType EditorType => DataFormEditorType.MultilineText;

        internal override BindableProperty EditorValueProperty => Editor.TextProperty;

        internal override View CreateEditor() => new Editor { AutoSize = EditorAutoSizeOption.TextChanges, Placeholder = this.PlaceholderText };
    }

    /// <summary>
    /// An item that offers each value of its enumeration field as a radio button.
    /// </summary>
    public class DataFormRadioGroupItem : DataFormItem
    {
        internal override DataFormEditorType EditorType => DataFormEditorType.RadioGroup;

        internal override BindableProperty EditorValueProperty => DataFormRadioGroupView.ValueProperty;

        internal override View CreateEditor()
        {
            Type type = this.PropertyInfo!.PropertyType;
            return new DataFormRadioGroupView(DataFormItemViewHelper.GetEnumValues(Nullable.GetUnderlyingType(type) ?? type));
        }
    }

    /// <summary>
    /// An item whose editor is a view given by the app.
    /// </summary>
    public class DataFormCustomItem : DataFormItem
    {
        /// <summary>
        /// Identifies the <see cref="EditorView"/> bindable property.
        /// </summary>
        public static readonly BindableProperty EditorViewProperty =
            BindableProperty.Create(nameof(EditorView), typeof(View), typeof(DataFormCustomItem), null);

        /// <summary>
        /// Gets or sets the view shown as the item's editor.
        /// </summary>
        public View? EditorView
        {
            get => (View?)this.GetValue(EditorViewProperty);
            set => this.SetValue(EditorViewProperty, value);
        }

        internal override DataFormEditorType EditorType => DataFormEditorType.Custom;

        internal override View CreateEditor() => this.EditorView ?? new ContentView();
    }

    /// <summary>
    /// A radio group that holds the value of the button checked in it.
    /// </summary>
    internal class DataFormRadioGroupView : SfRadioGroup
    {
        internal static readonly BindableProperty ValueProperty =
            BindableProperty.Create("Value", typeof(object), typeof(DataFormRadioGroupView), null, propertyChanged: OnValueChanged);

        private readonly Dictionary<SfRadioButton, object> values = new();

        internal DataFormRadioGroupView(Array values)
        {
            foreach (object value in values)
            {
                var button = new SfRadioButton { Text = value.ToString()! };
                this.values[button] = value;
                this.Children.Add(button);
            }

            this.CheckedChanged += (sender, e) => this.SetValue(ValueProperty, this.values[e.CurrentItem]);
        }

        private static void OnValueChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var group = (DataFormRadioGroupView)bindable;
            foreach (var (button, value) in group.values)
            {
                button.IsChecked = value.Equals(newValue);
            }
        }
    }
}
