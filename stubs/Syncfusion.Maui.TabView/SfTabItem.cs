// Stand-in for Syncfusion.Maui.TabView: a tab, with its header and content kept as set.
namespace Syncfusion.Maui.TabView
{
    /// <summary>
    /// A tab of a tab view: a header and the content shown while it is selected.
    /// </summary>
    [ContentProperty(nameof(Content))]
    public class SfTabItem : BindableObject
    {
        /// <summary>Identifies the <see cref="Header"/> bindable property.</summary>
        public static readonly BindableProperty HeaderProperty =
            BindableProperty.Create(nameof(Header), typeof(string), typeof(SfTabItem), string.Empty);

        /// <summary>Identifies the <see cref="Content"/> bindable property.</summary>
        public static readonly BindableProperty ContentProperty =
            BindableProperty.Create(nameof(Content), typeof(View), typeof(SfTabItem), null);

        /// <summary>Gets or sets the header's text.</summary>
        public string Header
        {
            get => (string)this.GetValue(HeaderProperty);
            set => this.SetValue(HeaderProperty, value);
        }

        /// <summary>Gets or sets the view shown while the tab is selected.</summary>
        public View? Content
        {
            get => (View?)this.GetValue(ContentProperty);
            set => this.SetValue(ContentProperty, value);
        }
    }
}
