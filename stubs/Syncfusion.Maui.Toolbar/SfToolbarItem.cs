// Stand-in for Syncfusion.Maui.Toolbar: a toolbar item that shows a view. It keeps its name, view,
// placement and enabled state; the toolbar raises Tapped when its view is tapped.
namespace Syncfusion.Maui.Toolbar
{
    /// <summary>
    /// A toolbar item shown by its view.
    /// </summary>
    public class SfToolbarItem : BaseToolbarItem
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

        /// <summary>Gets or sets the item's name.</summary>
        public string Name { get; set; } = string.Empty;

        /// <summary>Gets or sets where the item's text goes beside its icon.</summary>
        public ToolbarItemTextPosition TextPosition { get; set; }

        /// <summary>Gets or sets which end of the toolbar the item keeps to.</summary>
        public ToolbarItemAlignment Alignment { get; set; }

        /// <summary>Gets or sets a value indicating whether the item can be tapped.</summary>
        public bool IsEnabled { get; set; } = true;

        /// <summary>Gets or sets the toolbar that the item opens over the toolbar.</summary>
        public SfOverlayToolbar? OverlayToolbar { get; set; }
    }
}
