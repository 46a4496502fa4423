// Stand-in for Syncfusion.Maui.Inputs: an autocomplete entry. It keeps its items, selection and look
// as set; several selected items show as tokens styled by its token style. Nothing is drawn.
using Syncfusion.Maui.Inputs.DropDownControls;

namespace Syncfusion.Maui.Inputs
{
    /// <summary>
    /// An entry that suggests items from a list as text is typed.
    /// </summary>
    public class SfAutocomplete : DropDownListBase
    {
        /// <summary>Identifies the <see cref="TokensWrapMode"/> bindable property.</summary>
        public static readonly BindableProperty TokensWrapModeProperty =
            BindableProperty.Create(nameof(TokensWrapMode), typeof(TokensWrapMode), typeof(SfAutocomplete), TokensWrapMode.None);

        /// <summary>Identifies the <see cref="MultiSelectionDisplayMode"/> bindable property.</summary>
        public static readonly BindableProperty MultiSelectionDisplayModeProperty =
            BindableProperty.Create(nameof(MultiSelectionDisplayMode), typeof(MultiSelectionDisplayMode), typeof(SfAutocomplete), MultiSelectionDisplayMode.Delimiter);

        /// <summary>Identifies the <see cref="TokenItemStyle"/> bindable property.</summary>
        public static readonly BindableProperty TokenItemStyleProperty =
            BindableProperty.Create(nameof(TokenItemStyle), typeof(Style), typeof(SfAutocomplete), null);

        /// <summary>Identifies the <see cref="DropDownItemHeight"/> bindable property.</summary>
        public static readonly BindableProperty DropDownItemHeightProperty =
            BindableProperty.Create(nameof(DropDownItemHeight), typeof(double), typeof(SfAutocomplete), 48d);

        /// <summary>Identifies the <see cref="NoResultsFoundTemplate"/> bindable property.</summary>
        public static readonly BindableProperty NoResultsFoundTemplateProperty =
            BindableProperty.Create(nameof(NoResultsFoundTemplate), typeof(DataTemplate), typeof(SfAutocomplete), null);

        /// <summary>Gets or sets the height of a suggestion.</summary>
        public double DropDownItemHeight
        {
            get => (double)this.GetValue(DropDownItemHeightProperty);
            set => this.SetValue(DropDownItemHeightProperty, value);
        }

        /// <summary>Gets or sets the view shown when no suggestion matches the text.</summary>
        public DataTemplate? NoResultsFoundTemplate
        {
            get => (DataTemplate?)this.GetValue(NoResultsFoundTemplateProperty);
            set => this.SetValue(NoResultsFoundTemplateProperty, value);
        }

        /// <summary>Gets or sets whether tokens wrap onto more lines.</summary>
        public TokensWrapMode TokensWrapMode
        {
            get => (TokensWrapMode)this.GetValue(TokensWrapModeProperty);
            set => this.SetValue(TokensWrapModeProperty, value);
        }

        /// <summary>Gets or sets how several selected items show.</summary>
        public MultiSelectionDisplayMode MultiSelectionDisplayMode
        {
            get => (MultiSelectionDisplayMode)this.GetValue(MultiSelectionDisplayModeProperty);
            set => this.SetValue(MultiSelectionDisplayModeProperty, value);
        }

        /// <summary>Gets or sets the style of the tokens.</summary>
        public Style? TokenItemStyle
        {
            get => (Style?)this.GetValue(TokenItemStyleProperty);
            set => this.SetValue(TokenItemStyleProperty, value);
        }
    }
}
