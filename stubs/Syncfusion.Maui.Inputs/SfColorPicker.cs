// Stand-in for Syncfusion.Maui.Inputs: a colour picker. It keeps its palette, templates and look as
// set; a colour selected (set by code, or by a test as a user would pick it) raises ColorChanged.
// Nothing is drawn.
namespace Syncfusion.Maui.Inputs
{
    /// <summary>
    /// A button that shows the selected colour and opens a palette to pick another.
    /// </summary>
    public class SfColorPicker : View
    {
        /// <summary>Identifies the <see cref="SelectedColor"/> bindable property.</summary>
        public static readonly BindableProperty SelectedColorProperty =
            BindableProperty.Create(nameof(SelectedColor), typeof(Color), typeof(SfColorPicker), Colors.Black, BindingMode.TwoWay, propertyChanged: OnSelectedColorChanged);

        /// <summary>Identifies the <see cref="DisplayViewBackground"/> bindable property.</summary>
        public static readonly BindableProperty DisplayViewBackgroundProperty =
            BindableProperty.Create(nameof(DisplayViewBackground), typeof(Brush), typeof(SfColorPicker), null);

        /// <summary>Identifies the <see cref="SelectedColorButtonHovered"/> bindable property.</summary>
        public static readonly BindableProperty SelectedColorButtonHoveredProperty =
            BindableProperty.Create(nameof(SelectedColorButtonHovered), typeof(Brush), typeof(SfColorPicker), null);

        /// <summary>Identifies the <see cref="SelectedColorButtonPressed"/> bindable property.</summary>
        public static readonly BindableProperty SelectedColorButtonPressedProperty =
            BindableProperty.Create(nameof(SelectedColorButtonPressed), typeof(Brush), typeof(SfColorPicker), null);

        /// <summary>Identifies the <see cref="DropDownButtonHovered"/> bindable property.</summary>
        public static readonly BindableProperty DropDownButtonHoveredProperty =
            BindableProperty.Create(nameof(DropDownButtonHovered), typeof(Brush), typeof(SfColorPicker), null);

        /// <summary>Identifies the <see cref="DropDownButtonPressed"/> bindable property.</summary>
        public static readonly BindableProperty DropDownButtonPressedProperty =
            BindableProperty.Create(nameof(DropDownButtonPressed), typeof(Brush), typeof(SfColorPicker), null);

        /// <summary>Occurs when the selected colour changes.</summary>
        public event EventHandler<ColorChangedEventArgs>? ColorChanged;

        /// <summary>Occurs when a colour is picked and confirmed.</summary>
        public event EventHandler<ColorSelectedEventArgs>? ColorSelected;

        /// <summary>Gets or sets the selected colour.</summary>
        public Color SelectedColor
        {
            get => (Color)this.GetValue(SelectedColorProperty);
            set => this.SetValue(SelectedColorProperty, value);
        }

        /// <summary>Gets or sets the background of the selected colour's view.</summary>
        public Brush? DisplayViewBackground
        {
            get => (Brush?)this.GetValue(DisplayViewBackgroundProperty);
            set => this.SetValue(DisplayViewBackgroundProperty, value);
        }

        /// <summary>Gets or sets the selected colour button's background under the mouse.</summary>
        public Brush? SelectedColorButtonHovered
        {
            get => (Brush?)this.GetValue(SelectedColorButtonHoveredProperty);
            set => this.SetValue(SelectedColorButtonHoveredProperty, value);
        }

        /// <summary>Gets or sets the selected colour button's background while pressed.</summary>
        public Brush? SelectedColorButtonPressed
        {
            get => (Brush?)this.GetValue(SelectedColorButtonPressedProperty);
            set => this.SetValue(SelectedColorButtonPressedProperty, value);
        }

        /// <summary>Gets or sets the drop-down button's background under the mouse.</summary>
        public Brush? DropDownButtonHovered
        {
            get => (Brush?)this.GetValue(DropDownButtonHoveredProperty);
            set => this.SetValue(DropDownButtonHoveredProperty, value);
        }

        /// <summary>Gets or sets the drop-down button's background while pressed.</summary>
        public Brush? DropDownButtonPressed
        {
            get => (Brush?)this.GetValue(DropDownButtonPressedProperty);
            set => this.SetValue(DropDownButtonPressedProperty, value);
        }

        /// <summary>Gets or sets how colours are picked.</summary>
        public ColorPickerMode ColorMode { get; set; }

        /// <summary>Gets or sets the palette's colours.</summary>
        public IList<Color>? PaletteColors { get; set; }

        /// <summary>Gets or sets the size of a palette cell.</summary>
        public double PaletteCellSize { get; set; }

        /// <summary>Gets or sets the palette's number of columns.</summary>
        public int PaletteColumnCount { get; set; }

        /// <summary>Gets or sets the palette's number of rows.</summary>
        public int PaletteRowCount { get; set; }

        /// <summary>Gets or sets the height of the selected colour's view.</summary>
        public double DisplayViewHeight { get; set; }

        /// <summary>Gets or sets the border thickness of the selected colour's view.</summary>
        public double DisplayViewStrokeThickness { get; set; }

        /// <summary>Gets or sets the width of the drop-down button.</summary>
        public double DropDownWidth { get; set; }

        /// <summary>Gets or sets the colour of the mark on the selected cell.</summary>
        public Color? SelectionIndicatorStroke { get; set; }

        /// <summary>Gets or sets a value indicating whether the mode switcher shows.</summary>
        public bool IsColorModeSwitcherVisible { get; set; } = true;

        /// <summary>Gets or sets a value indicating whether the action buttons show.</summary>
        public bool IsActionButtonsVisible { get; set; } = true;

        /// <summary>Gets or sets a value indicating whether recently used colours show.</summary>
        public bool ShowRecentColors { get; set; } = true;

        /// <summary>Gets or sets a value indicating whether the palette offers no colour.</summary>
        public bool ShowNoColor { get; set; }

        /// <summary>Gets or sets the template of the selected colour's view.</summary>
        public DataTemplate? SelectedColorTemplate { get; set; }

        /// <summary>Gets or sets the template of the drop-down button.</summary>
        public DataTemplate? DropDownButtonTemplate { get; set; }

        private static void OnSelectedColorChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var picker = (SfColorPicker)bindable;
            picker.ColorChanged?.Invoke(picker, new ColorChangedEventArgs((Color)newValue, (Color)oldValue));
        }
    }
}
