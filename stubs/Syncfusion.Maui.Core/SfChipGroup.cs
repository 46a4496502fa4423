// Stand-in for Syncfusion.Maui.Core: the chip group. It makes a chip for each item of its items
// source (from its item template, or showing the item's text), again whenever the source changes,
// in its chip layout, with its input view after them for input chips, and keeps its look as set
// (for example as the token style of an autocomplete entry). A tap that the host or a test delivers
// to a chip selects it (choice), adds it to or takes it from the selected items (filter), or runs
// the group's command with its item (action), and raises ChipClicked; a change of selection raises
// SelectionChanged. Nothing is drawn.
using System.Collections;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Windows.Input;
using SelectionChangedEventArgs = Syncfusion.Maui.Core.Chips.SelectionChangedEventArgs;

namespace Syncfusion.Maui.Core
{
    /// <summary>
    /// How many chips of a choice group can be chosen.
    /// </summary>
    public enum ChoiceMode
    {
        /// <summary>One chip.</summary>
        Single,
    }

    /// <summary>
    /// A group of chips made from a source of items.
    /// </summary>
    public class SfChipGroup : SfContentView
    {
        /// <summary>Identifies the <see cref="ItemsSource"/> bindable property.</summary>
        public static readonly BindableProperty ItemsSourceProperty =
            BindableProperty.Create(nameof(ItemsSource), typeof(IEnumerable), typeof(SfChipGroup), null, propertyChanged: OnItemsSourceChanged);

        /// <summary>Identifies the <see cref="ItemTemplate"/> bindable property.</summary>
        public static readonly BindableProperty ItemTemplateProperty =
            BindableProperty.Create(nameof(ItemTemplate), typeof(DataTemplate), typeof(SfChipGroup), null, propertyChanged: OnChipsChanged);

        /// <summary>Identifies the <see cref="ChipLayout"/> bindable property.</summary>
        public static readonly BindableProperty ChipLayoutProperty =
            BindableProperty.Create(nameof(ChipLayout), typeof(Layout), typeof(SfChipGroup), null, propertyChanged: OnChipLayoutChanged);

        /// <summary>Identifies the <see cref="DisplayMemberPath"/> bindable property.</summary>
        public static readonly BindableProperty DisplayMemberPathProperty =
            BindableProperty.Create(nameof(DisplayMemberPath), typeof(string), typeof(SfChipGroup), string.Empty, propertyChanged: OnChipsChanged);

        /// <summary>Identifies the <see cref="ImageMemberPath"/> bindable property.</summary>
        public static readonly BindableProperty ImageMemberPathProperty =
            BindableProperty.Create(nameof(ImageMemberPath), typeof(string), typeof(SfChipGroup), string.Empty);

        /// <summary>Identifies the <see cref="ShowIcon"/> bindable property.</summary>
        public static readonly BindableProperty ShowIconProperty =
            BindableProperty.Create(nameof(ShowIcon), typeof(bool), typeof(SfChipGroup), false);

        /// <summary>Identifies the <see cref="ChipTextSize"/> bindable property.</summary>
        public static readonly BindableProperty ChipTextSizeProperty =
            BindableProperty.Create(nameof(ChipTextSize), typeof(double), typeof(SfChipGroup), 14d);

        /// <summary>Identifies the <see cref="SelectedItem"/> bindable property.</summary>
        public static readonly BindableProperty SelectedItemProperty =
            BindableProperty.Create(nameof(SelectedItem), typeof(object), typeof(SfChipGroup), null, BindingMode.TwoWay, propertyChanged: (bindable, oldValue, newValue) => ((SfChipGroup)bindable).UpdateSelection());

        /// <summary>Identifies the <see cref="ChipType"/> bindable property.</summary>
        public static readonly BindableProperty ChipTypeProperty =
            BindableProperty.Create(nameof(ChipType), typeof(SfChipsType), typeof(SfChipGroup), SfChipsType.Input, propertyChanged: OnChipsChanged);

        /// <summary>Identifies the <see cref="Command"/> bindable property.</summary>
        public static readonly BindableProperty CommandProperty =
            BindableProperty.Create(nameof(Command), typeof(ICommand), typeof(SfChipGroup), null);

        /// <summary>Identifies the <see cref="InputView"/> bindable property.</summary>
        public static readonly BindableProperty InputViewProperty =
            BindableProperty.Create(nameof(InputView), typeof(View), typeof(SfChipGroup), null, propertyChanged: OnChipsChanged);

        /// <summary>Identifies the <see cref="ChoiceMode"/> bindable property.</summary>
        public static readonly BindableProperty ChoiceModeProperty =
            BindableProperty.Create(nameof(ChoiceMode), typeof(ChoiceMode), typeof(SfChipGroup), ChoiceMode.Single);

        /// <summary>Identifies the <see cref="ChipStroke"/> bindable property.</summary>
        public static readonly BindableProperty ChipStrokeProperty =
            BindableProperty.Create(nameof(ChipStroke), typeof(Brush), typeof(SfChipGroup), null);

        /// <summary>Identifies the <see cref="ChipStrokeThickness"/> bindable property.</summary>
        public static readonly BindableProperty ChipStrokeThicknessProperty =
            BindableProperty.Create(nameof(ChipStrokeThickness), typeof(double), typeof(SfChipGroup), 1d);

        /// <summary>Identifies the <see cref="ChipCornerRadius"/> bindable property.</summary>
        public static readonly BindableProperty ChipCornerRadiusProperty =
            BindableProperty.Create(nameof(ChipCornerRadius), typeof(CornerRadius), typeof(SfChipGroup), new CornerRadius(8));

        /// <summary>Identifies the <see cref="ChipPadding"/> bindable property.</summary>
        public static readonly BindableProperty ChipPaddingProperty =
            BindableProperty.Create(nameof(ChipPadding), typeof(Thickness), typeof(SfChipGroup), default(Thickness));

        /// <summary>Identifies the <see cref="ChipFontFamily"/> bindable property.</summary>
        public static readonly BindableProperty ChipFontFamilyProperty =
            BindableProperty.Create(nameof(ChipFontFamily), typeof(string), typeof(SfChipGroup), null);

        /// <summary>Identifies the <see cref="ItemHeight"/> bindable property.</summary>
        public static readonly BindableProperty ItemHeightProperty =
            BindableProperty.Create(nameof(ItemHeight), typeof(double), typeof(SfChipGroup), 32d);

        /// <summary>Identifies the <see cref="ChipTextColor"/> bindable property.</summary>
        public static readonly BindableProperty ChipTextColorProperty =
            BindableProperty.Create(nameof(ChipTextColor), typeof(Color), typeof(SfChipGroup), null);

        /// <summary>Identifies the <see cref="SelectedChipTextColor"/> bindable property.</summary>
        public static readonly BindableProperty SelectedChipTextColorProperty =
            BindableProperty.Create(nameof(SelectedChipTextColor), typeof(Color), typeof(SfChipGroup), null);

        /// <summary>Identifies the <see cref="SelectedChipBackground"/> bindable property.</summary>
        public static readonly BindableProperty SelectedChipBackgroundProperty =
            BindableProperty.Create(nameof(SelectedChipBackground), typeof(Brush), typeof(SfChipGroup), null);

        /// <summary>
        /// Occurs when a chip of the group is tapped.
        /// </summary>
        public event EventHandler<EventArgs>? ChipClicked;

        /// <summary>
        /// Occurs when a tap selects or deselects a chip.
        /// </summary>
        public event EventHandler<SelectionChangedEventArgs>? SelectionChanged;

        /// <summary>Gets or sets the items the chips are made from.</summary>
        public IEnumerable? ItemsSource
        {
            get => (IEnumerable?)this.GetValue(ItemsSourceProperty);
            set => this.SetValue(ItemsSourceProperty, value);
        }

        /// <summary>Gets or sets the template of a chip's content.</summary>
        public DataTemplate? ItemTemplate
        {
            get => (DataTemplate?)this.GetValue(ItemTemplateProperty);
            set => this.SetValue(ItemTemplateProperty, value);
        }

        /// <summary>Gets or sets the layout the chips are placed in.</summary>
        public Layout? ChipLayout
        {
            get => (Layout?)this.GetValue(ChipLayoutProperty);
            set => this.SetValue(ChipLayoutProperty, value);
        }

        /// <summary>Gets or sets the path of the item property a chip shows.</summary>
        public string? DisplayMemberPath
        {
            get => (string?)this.GetValue(DisplayMemberPathProperty);
            set => this.SetValue(DisplayMemberPathProperty, value);
        }

        /// <summary>Gets or sets the path of the item's property that names a chip's image.</summary>
        public string ImageMemberPath
        {
            get => (string)this.GetValue(ImageMemberPathProperty);
            set => this.SetValue(ImageMemberPathProperty, value);
        }

        /// <summary>Gets or sets a value indicating whether the chips show their icons.</summary>
        public bool ShowIcon
        {
            get => (bool)this.GetValue(ShowIconProperty);
            set => this.SetValue(ShowIconProperty, value);
        }

        /// <summary>Gets or sets the size of the chips' text.</summary>
        public double ChipTextSize
        {
            get => (double)this.GetValue(ChipTextSizeProperty);
            set => this.SetValue(ChipTextSizeProperty, value);
        }

        /// <summary>
        /// Gets or sets the selected item (choice chips), or the list of selected items (filter chips).
        /// </summary>
        public object? SelectedItem
        {
            get => this.GetValue(SelectedItemProperty);
            set => this.SetValue(SelectedItemProperty, value);
        }

        /// <summary>Gets or sets what the chips do when tapped.</summary>
        public SfChipsType ChipType
        {
            get => (SfChipsType)this.GetValue(ChipTypeProperty);
            set => this.SetValue(ChipTypeProperty, value);
        }

        /// <summary>Gets or sets the command that action chips run with their item.</summary>
        public ICommand? Command
        {
            get => (ICommand?)this.GetValue(CommandProperty);
            set => this.SetValue(CommandProperty, value);
        }

        /// <summary>Gets or sets the view, after the input chips, through which new ones are entered.</summary>
        public View? InputView
        {
            get => (View?)this.GetValue(InputViewProperty);
            set => this.SetValue(InputViewProperty, value);
        }

        /// <summary>Gets or sets how many chips can be chosen.</summary>
        public ChoiceMode ChoiceMode
        {
            get => (ChoiceMode)this.GetValue(ChoiceModeProperty);
            set => this.SetValue(ChoiceModeProperty, value);
        }

        /// <summary>Gets or sets the chips' outline.</summary>
        public Brush? ChipStroke
        {
            get => (Brush?)this.GetValue(ChipStrokeProperty);
            set => this.SetValue(ChipStrokeProperty, value);
        }

        /// <summary>Gets or sets the width of the chips' outline.</summary>
        public double ChipStrokeThickness
        {
            get => (double)this.GetValue(ChipStrokeThicknessProperty);
            set => this.SetValue(ChipStrokeThicknessProperty, value);
        }

        /// <summary>Gets or sets the radius of the chips' corners.</summary>
        public CornerRadius ChipCornerRadius
        {
            get => (CornerRadius)this.GetValue(ChipCornerRadiusProperty);
            set => this.SetValue(ChipCornerRadiusProperty, value);
        }

        /// <summary>Gets or sets the space inside each chip.</summary>
        public Thickness ChipPadding
        {
            get => (Thickness)this.GetValue(ChipPaddingProperty);
            set => this.SetValue(ChipPaddingProperty, value);
        }

        /// <summary>Gets or sets the chips' font family.</summary>
        public string? ChipFontFamily
        {
            get => (string?)this.GetValue(ChipFontFamilyProperty);
            set => this.SetValue(ChipFontFamilyProperty, value);
        }

        /// <summary>Gets or sets the height of each chip.</summary>
        public double ItemHeight
        {
            get => (double)this.GetValue(ItemHeightProperty);
            set => this.SetValue(ItemHeightProperty, value);
        }

        /// <summary>Gets or sets the chips' text colour.</summary>
        public Color? ChipTextColor
        {
            get => (Color?)this.GetValue(ChipTextColorProperty);
            set => this.SetValue(ChipTextColorProperty, value);
        }

        /// <summary>Gets or sets the chosen chip's text colour.</summary>
        public Color? SelectedChipTextColor
        {
            get => (Color?)this.GetValue(SelectedChipTextColorProperty);
            set => this.SetValue(SelectedChipTextColorProperty, value);
        }

        /// <summary>Gets or sets the chosen chip's background.</summary>
        public Brush? SelectedChipBackground
        {
            get => (Brush?)this.GetValue(SelectedChipBackgroundProperty);
            set => this.SetValue(SelectedChipBackgroundProperty, value);
        }

        /// <summary>
        /// Does what a tap on one of the group's chips does, by the group's chip type, and says the
        /// chip was tapped.
        /// </summary>
        /// <param name="chip">The chip tapped.</param>
        internal void OnChipTapped(SfChip chip)
        {
            var item = chip.Item;
            if (this.ChipType == SfChipsType.Choice && !Equals(this.SelectedItem, item))
            {
                var removed = this.SelectedItem;
                this.SelectedItem = item;
                this.SelectionChanged?.Invoke(this, new SelectionChangedEventArgs(item, removed));
            }
            else if (this.ChipType == SfChipsType.Filter)
            {
                if (this.SelectedItem is not IList selected)
                {
                    selected = new ObservableCollection<object>();
                    this.SelectedItem = selected;
                }

                var wasSelected = selected.Contains(item);
                if (wasSelected)
                {
                    selected.Remove(item);
                }
                else
                {
                    selected.Add(item);
                }

                this.UpdateSelection();
                this.SelectionChanged?.Invoke(this, wasSelected ? new SelectionChangedEventArgs(null, item) : new SelectionChangedEventArgs(item, null));
            }
            else if (this.ChipType == SfChipsType.Action && this.Command?.CanExecute(item) == true)
            {
                this.Command.Execute(item);
            }

            this.ChipClicked?.Invoke(chip, EventArgs.Empty);
        }

        private static void OnItemsSourceChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var group = (SfChipGroup)bindable;
            if (oldValue is INotifyCollectionChanged oldItems)
            {
                oldItems.CollectionChanged -= group.OnItemsCollectionChanged;
            }

            if (newValue is INotifyCollectionChanged newItems)
            {
                newItems.CollectionChanged += group.OnItemsCollectionChanged;
            }

            group.MakeChips();
        }

        private static void OnChipsChanged(BindableObject bindable, object oldValue, object newValue) => ((SfChipGroup)bindable).MakeChips();

        private static void OnChipLayoutChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var group = (SfChipGroup)bindable;
            group.Content = (View?)newValue;
            group.MakeChips();
        }

        private void OnItemsCollectionChanged(object? sender, NotifyCollectionChangedEventArgs e) => this.MakeChips();

        private void MakeChips()
        {
            if (this.ChipLayout == null)
            {
                this.ChipLayout = new FlexLayout { Wrap = Microsoft.Maui.Layouts.FlexWrap.Wrap };
                return;
            }

            this.ChipLayout.Children.Clear();
            foreach (var item in this.ItemsSource ?? Array.Empty<object>())
            {
                var chip = new SfChip { Group = this, Item = item, BindingContext = item };
                if (this.ItemTemplate?.CreateContent() is View view)
                {
                    chip.Content = view;
                }
                else
                {
                    chip.Text = this.DisplayMemberPath is string path && item?.GetType().GetProperty(path) is { } property
                        ? Convert.ToString(property.GetValue(item)) ?? string.Empty
                        : Convert.ToString(item) ?? string.Empty;
                }

                this.ChipLayout.Children.Add(chip);
            }

            if (this.ChipType == SfChipsType.Input && this.InputView != null)
            {
                this.ChipLayout.Children.Add(this.InputView);
            }

            this.UpdateSelection();
        }

        private void UpdateSelection()
        {
            foreach (var chip in this.ChipLayout?.Children.OfType<SfChip>() ?? Enumerable.Empty<SfChip>())
            {
                chip.IsSelected = this.ChipType switch
                {
                    SfChipsType.Choice => Equals(this.SelectedItem, chip.Item),
                    SfChipsType.Filter => this.SelectedItem is IList selected && selected.Contains(chip.Item),
                    _ => false,
                };
            }
        }
    }
}
