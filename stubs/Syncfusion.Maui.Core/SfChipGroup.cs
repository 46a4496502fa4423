// Stand-in for Syncfusion.Maui.Core: a group of chips. It keeps its look as set (for example as the
// token style of an autocomplete entry). Nothing is drawn.
namespace Syncfusion.Maui.Core
{
    /// <summary>
    /// A group of chips, one an item.
    /// </summary>
    public class SfChipGroup : View
    {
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
    }
}
