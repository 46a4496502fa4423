// Stand-in for Syncfusion.Maui.Picker: the row of column names above a picker's columns, shown when it has a height. Nothing is drawn.
namespace Syncfusion.Maui.Picker
{
    /// <summary>
    /// The row of column names above a picker's columns.
    /// </summary>
    public class PickerColumnHeaderView : BindableObject
    {
        /// <summary>Identifies the <see cref="Height"/> bindable property.</summary>
        public static readonly BindableProperty HeightProperty =
            BindableProperty.Create(nameof(Height), typeof(double), typeof(PickerColumnHeaderView), 0d);

        /// <summary>Gets or sets the height; 0 hides it.</summary>
        public double Height
        {
            get => (double)this.GetValue(HeightProperty);
            set => this.SetValue(HeightProperty, value);
        }
    }
}
