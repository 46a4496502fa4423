// Stand-in for Syncfusion.Maui.Core: the chip group. It makes a chip for each item of its items
// source, again whenever the source changes, in its chip layout where one is given, with its input
// view after them for input chips. A tap that the host or a test delivers to a chip selects it
// (choice), adds it to or takes it from the selected items (filter), or runs the group's command
// with its item (action); a change of selection raises SelectionChanged. Its chips' look is kept as
// set (for example as the token style of an autocomplete entry). Nothing is drawn.
using System.Collections;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Windows.Input;
using SelectionChangedEventArgs = Syncfusion.Maui.Core.Chips.SelectionChangedEventArgs;

namespace Syncfusion.Maui.Core
{
    /// <summary>
    /// A group of chips made from items.
    /// </summary>
    public class SfChipGroup : SfView
    {
        /// <summary>Identifies the <see cref="ItemsSource"/> bindable property.</summary>
        public static readonly BindableProperty ItemsSourceProperty =
            BindableProperty.Create(nameof(ItemsSource), typeof(IEnumerable), typeof(SfChipGroup), null, propertyChanged: OnItemsSourceChanged);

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

        /// <summary>Identifies the <see cref="ChipLayout"/> bindable property.</summary>
        public static readonly BindableProperty ChipLayoutProperty =
            BindableProperty.Create(nameof(ChipLayout), typeof(Layout), typeof(SfChipGroup), null, propertyChanged: OnChipsChanged);

        /// <summary>Identifies the <see cref="ChipPadding"/> bindable property.</summary>
        public static readonly BindableProperty ChipPaddingProperty =
            BindableProperty.Create(nameof(ChipPadding), typeof(Thickness), typeof(SfChipGroup), Thickness.Zero);

        /// <summary>Identifies the <see cref="ChipStrokeThickness"/> bindable property.</summary>
        public static readonly BindableProperty ChipStrokeThicknessProperty =
            BindableProperty.Create(nameof(ChipStrokeThickness), typeof(double), typeof(SfChipGroup), 1d);

        /// <summary>Identifies the <see cref="ShowIcon"/> bindable property.</summary>
        public static readonly BindableProperty ShowIconProperty =
            BindableProperty.Create(nameof(ShowIcon), typeof(bool), typeof(SfChipGroup), false);

        /// <summary>Identifies the <see cref="ChipTextSize"/> bindable property.</summary>
        public static readonly BindableProperty ChipTextSizeProperty =
            BindableProperty.Create(nameof(ChipTextSize), typeof(double), typeof(SfChipGroup), 14d);

        /// <summary>Identifies the <see cref="ChipTextColor"/> bindable property.</summary>
        public static readonly BindableProperty ChipTextColorProperty =
            BindableProperty.Create(nameof(ChipTextColor), typeof(Color), typeof(SfChipGroup), null);

        /// <summary>Identifies the <see cref="ChipCornerRadius"/> bindable property.</summary>
        public static readonly BindableProperty ChipCornerRadiusProperty =
            BindableProperty.Create(nameof(ChipCornerRadius), typeof(CornerRadius), typeof(SfChipGroup), new CornerRadius(8));

        /// <summary>Identifies the <see cref="DisplayMemberPath"/> bindable property.</summary>
        public static readonly BindableProperty DisplayMemberPathProperty =
            BindableProperty.Create(nameof(DisplayMemberPath), typeof(string), typeof(SfChipGroup), string.Empty);

        /// <summary>Identifies the <see cref="ImageMemberPath"/> bindable property.</summary>
        public static readonly BindableProperty ImageMemberPathProperty =
            BindableProperty.Create(nameof(ImageMemberPath), typeof(string), typeof(SfChipGroup), string.Empty);

        private readonly Layout defaultLayout = new FlexLayout { Wrap = Microsoft.Maui.Layouts.FlexWrap.Wrap };

        /// <summary>
        /// Occurs when a tap selects or deselects a chip.
        /// </summary>
        public event EventHandler<SelectionChangedEventArgs>? SelectionChanged;

        /// <summary>Gets or sets the items that the chips show.</summary>
        public IEnumerable ItemsSource
        {
            get => (IEnumerable)this.GetValue(ItemsSourceProperty);
            set => this.SetValue(ItemsSourceProperty, value);
        }

        /// <summary>
        /// Gets or sets the selected item (choice chips), or the list of selected items (filter chips).
        /// </summary>
        public object SelectedItem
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
        public ICommand Command
        {
            get => (ICommand)this.GetValue(CommandProperty);
            set => this.SetValue(CommandProperty, value);
        }

        /// <summary>Gets or sets the view, after the input chips, through which new ones are entered.</summary>
        public View InputView
        {
            get => (View)this.GetValue(InputViewProperty);
            set => this.SetValue(InputViewProperty, value);
        }

        /// <summary>Gets or sets the layout that holds the chips.</summary>
        public Layout ChipLayout
        {
            get => (Layout)this.GetValue(ChipLayoutProperty);
            set => this.SetValue(ChipLayoutProperty, value);
        }

        /// <summary>Gets or sets the space around each chip.</summary>
        public Thickness ChipPadding
        {
            get => (Thickness)this.GetValue(ChipPaddingProperty);
            set => this.SetValue(ChipPaddingProperty, value);
        }

        /// <summary>Gets or sets the thickness of each chip's border.</summary>
        public double ChipStrokeThickness
        {
            get => (double)this.GetValue(ChipStrokeThicknessProperty);
            set => this.SetValue(ChipStrokeThicknessProperty, value);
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

        /// <summary>Gets or sets the colour of the chips' text.</summary>
        public Color ChipTextColor
        {
            get => (Color)this.GetValue(ChipTextColorProperty);
            set => this.SetValue(ChipTextColorProperty, value);
        }

        /// <summary>Gets or sets the radius of the chips' corners.</summary>
        public CornerRadius ChipCornerRadius
        {
            get => (CornerRadius)this.GetValue(ChipCornerRadiusProperty);
            set => this.SetValue(ChipCornerRadiusProperty, value);
        }

        /// <summary>Gets or sets the path of the item's property shown on a chip.</summary>
        public string DisplayMemberPath
        {
            get => (string)this.GetValue(DisplayMemberPathProperty);
            set => this.SetValue(DisplayMemberPathProperty, value);
        }

        /// <summary>Gets or sets the path of the item's property that names a chip's image.</summary>
        public string ImageMemberPath
        {
            get => (string)this.GetValue(ImageMemberPathProperty);
            set => this.SetValue(ImageMemberPathProperty, value);
        }

        /// <summary>
        /// Does what a tap on one of the group's chips does, by the group's chip type.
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
        }

        private static void OnItemsSourceChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var group = (SfChipGroup)bindable;
            if (oldValue is INotifyCollectionChanged oldItems)
            {
                oldItems.CollectionChanged -= group.OnItemsChanged;
            }

            if (newValue is INotifyCollectionChanged newItems)
            {
                newItems.CollectionChanged += group.OnItemsChanged;
            }

            group.MakeChips();
        }

        private static void OnChipsChanged(BindableObject bindable, object oldValue, object newValue)
        {
            ((SfChipGroup)bindable).MakeChips();
        }

        private void OnItemsChanged(object? sender, NotifyCollectionChangedEventArgs e) => this.MakeChips();

        private void MakeChips()
        {
            var layout = this.ChipLayout ?? this.defaultLayout;
            foreach (var old in this.Children.OfType<Layout>().Where(old => old != layout).ToList())
            {
                old.Clear();
                this.Remove(old);
            }

            layout.Clear();
            foreach (var item in this.ItemsSource?.Cast<object>() ?? Enumerable.Empty<object>())
            {
                layout.Add(new SfChip { Text = item?.ToString() ?? string.Empty, Group = this, Item = item });
            }

            if (this.ChipType == SfChipsType.Input && this.InputView != null)
            {
                layout.Add(this.InputView);
            }

            if (!this.Children.Contains(layout))
            {
                this.Add(layout);
            }

            this.UpdateSelection();
        }

        private void UpdateSelection()
        {
            foreach (var chip in (this.ChipLayout ?? this.defaultLayout).OfType<SfChip>())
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
