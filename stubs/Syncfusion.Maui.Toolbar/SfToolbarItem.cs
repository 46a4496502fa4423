// Stand-in for Syncfusion.Maui.Toolbar: a toolbar item, which keeps the view it hosts.
namespace Syncfusion.Maui.Toolbar
{
    /// <summary>
    /// An item of a toolbar.
    /// </summary>
    public class SfToolbarItem : Element
    {
        /// <summary>
        /// Identifies the <see cref="View"/> bindable property.
        /// </summary>
        public static readonly BindableProperty ViewProperty =
            BindableProperty.Create(nameof(View), typeof(View), typeof(SfToolbarItem), null);

        /// <summary>
        /// Gets or sets the view the item hosts.
        /// </summary>
        public View? View
        {
            get => (View?)this.GetValue(ViewProperty);
            set => this.SetValue(ViewProperty, value);
        }
    }
}
