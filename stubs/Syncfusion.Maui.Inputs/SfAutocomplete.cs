// Stand-in for Syncfusion.Maui.Inputs: an autocomplete box. It keeps the text typed into it and
// its look as set.
namespace Syncfusion.Maui.Inputs
{
    /// <summary>
    /// A text box that suggests items as text is typed.
    /// </summary>
    public class SfAutocomplete : View
    {
        /// <summary>Identifies the <see cref="Text"/> bindable property.</summary>
        public static readonly BindableProperty TextProperty = BindableProperty.Create(nameof(Text), typeof(string), typeof(SfAutocomplete), string.Empty, BindingMode.TwoWay);

        /// <summary>Identifies the <see cref="IsClearButtonVisible"/> bindable property.</summary>
        public static readonly BindableProperty IsClearButtonVisibleProperty = BindableProperty.Create(nameof(IsClearButtonVisible), typeof(bool), typeof(SfAutocomplete), true);

        /// <summary>Identifies the <see cref="DropDownItemHeight"/> bindable property.</summary>
        public static readonly BindableProperty DropDownItemHeightProperty = BindableProperty.Create(nameof(DropDownItemHeight), typeof(double), typeof(SfAutocomplete), 48d);

        /// <summary>Identifies the <see cref="NoResultsFoundTemplate"/> bindable property.</summary>
        public static readonly BindableProperty NoResultsFoundTemplateProperty = BindableProperty.Create(nameof(NoResultsFoundTemplate), typeof(DataTemplate), typeof(SfAutocomplete), null);

        /// <summary>Gets or sets the text in the box.</summary>
        public string Text
        {
            get => (string)this.GetValue(TextProperty);
            set => this.SetValue(TextProperty, value);
        }

        /// <summary>Gets or sets a value indicating whether the box shows a button that clears its text.</summary>
        public bool IsClearButtonVisible
        {
            get => (bool)this.GetValue(IsClearButtonVisibleProperty);
            set => this.SetValue(IsClearButtonVisibleProperty, value);
        }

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
    }
}
