// Stand-in for Syncfusion.Maui.Popup: a popup. It keeps its header, footer and style settings;
// showing it builds its content from its content template and marks it open. While it is open, its
// footer, built from its footer template, is shown below its content. Nothing is drawn.
namespace Syncfusion.Maui.Popup
{
    /// <summary>
    /// A view shown over the page, with an optional header and footer.
    /// </summary>
    public class SfPopup : ContentView
    {
        /// <summary>Identifies the <see cref="IsOpen"/> bindable property.</summary>
        public static readonly BindableProperty IsOpenProperty =
            BindableProperty.Create(nameof(IsOpen), typeof(bool), typeof(SfPopup), false, BindingMode.TwoWay, propertyChanged: OnIsOpenChanged);

        /// <summary>Identifies the <see cref="ContentTemplate"/> bindable property.</summary>
        public static readonly BindableProperty ContentTemplateProperty =
            BindableProperty.Create(nameof(ContentTemplate), typeof(DataTemplate), typeof(SfPopup), null);

        /// <summary>Identifies the <see cref="ShowHeader"/> bindable property.</summary>
        public static readonly BindableProperty ShowHeaderProperty =
            BindableProperty.Create(nameof(ShowHeader), typeof(bool), typeof(SfPopup), true);

        /// <summary>Identifies the <see cref="ShowFooter"/> bindable property.</summary>
        public static readonly BindableProperty ShowFooterProperty =
            BindableProperty.Create(nameof(ShowFooter), typeof(bool), typeof(SfPopup), false);

        /// <summary>Identifies the <see cref="FooterHeight"/> bindable property.</summary>
        public static readonly BindableProperty FooterHeightProperty =
            BindableProperty.Create(nameof(FooterHeight), typeof(double), typeof(SfPopup), 88d);

        /// <summary>Identifies the <see cref="FooterTemplate"/> bindable property.</summary>
        public static readonly BindableProperty FooterTemplateProperty =
            BindableProperty.Create(nameof(FooterTemplate), typeof(DataTemplate), typeof(SfPopup), null);

        /// <summary>Identifies the <see cref="HeaderTitle"/> bindable property.</summary>
        public static readonly BindableProperty HeaderTitleProperty =
            BindableProperty.Create(nameof(HeaderTitle), typeof(string), typeof(SfPopup), string.Empty);

        /// <summary>Identifies the <see cref="IsFullScreen"/> bindable property.</summary>
        public static readonly BindableProperty IsFullScreenProperty =
            BindableProperty.Create(nameof(IsFullScreen), typeof(bool), typeof(SfPopup), false);

        /// <summary>Identifies the <see cref="OverlayMode"/> bindable property.</summary>
        public static readonly BindableProperty OverlayModeProperty =
            BindableProperty.Create(nameof(OverlayMode), typeof(PopupOverlayMode), typeof(SfPopup), PopupOverlayMode.Transparent);

        /// <summary>Identifies the <see cref="PopupStyle"/> bindable property.</summary>
        public static readonly BindableProperty PopupStyleProperty =
            BindableProperty.Create(nameof(PopupStyle), typeof(PopupStyle), typeof(SfPopup), null, defaultValueCreator: bindable => new PopupStyle());

        private readonly ContentView footer = new ContentView();

        /// <summary>
        /// Initializes a new instance of the <see cref="SfPopup"/> class.
        /// </summary>
        public SfPopup()
        {
            this.ControlTemplate = new ControlTemplate(() => new VerticalStackLayout { new ContentPresenter(), this.footer });
        }

        /// <summary>Gets or sets a value indicating whether the popup is shown.</summary>
        public bool IsOpen
        {
            get => (bool)this.GetValue(IsOpenProperty);
            set => this.SetValue(IsOpenProperty, value);
        }

        /// <summary>Gets or sets the template of the popup's content.</summary>
        public DataTemplate? ContentTemplate
        {
            get => (DataTemplate?)this.GetValue(ContentTemplateProperty);
            set => this.SetValue(ContentTemplateProperty, value);
        }

        /// <summary>Gets or sets a value indicating whether the header is shown.</summary>
        public bool ShowHeader
        {
            get => (bool)this.GetValue(ShowHeaderProperty);
            set => this.SetValue(ShowHeaderProperty, value);
        }

        /// <summary>Gets or sets a value indicating whether the footer is shown.</summary>
        public bool ShowFooter
        {
            get => (bool)this.GetValue(ShowFooterProperty);
            set => this.SetValue(ShowFooterProperty, value);
        }

        /// <summary>Gets or sets the footer's height.</summary>
        public double FooterHeight
        {
            get => (double)this.GetValue(FooterHeightProperty);
            set => this.SetValue(FooterHeightProperty, value);
        }

        /// <summary>Gets or sets the template of the popup's footer.</summary>
        public DataTemplate? FooterTemplate
        {
            get => (DataTemplate?)this.GetValue(FooterTemplateProperty);
            set => this.SetValue(FooterTemplateProperty, value);
        }

        /// <summary>Gets or sets the header's title.</summary>
        public string HeaderTitle
        {
            get => (string)this.GetValue(HeaderTitleProperty);
            set => this.SetValue(HeaderTitleProperty, value);
        }

        /// <summary>Gets or sets a value indicating whether the popup fills the page.</summary>
        public bool IsFullScreen
        {
            get => (bool)this.GetValue(IsFullScreenProperty);
            set => this.SetValue(IsFullScreenProperty, value);
        }

        /// <summary>Gets or sets how the page behind the open popup is shown.</summary>
        public PopupOverlayMode OverlayMode
        {
            get => (PopupOverlayMode)this.GetValue(OverlayModeProperty);
            set => this.SetValue(OverlayModeProperty, value);
        }

        /// <summary>Gets or sets the popup's look.</summary>
        public PopupStyle PopupStyle
        {
            get => (PopupStyle)this.GetValue(PopupStyleProperty);
            set => this.SetValue(PopupStyleProperty, value);
        }

        /// <summary>
        /// Shows the popup with content built from the current content template.
        /// </summary>
        public void Show()
        {
            this.Content = this.ContentTemplate?.CreateContent() as View;
            this.IsOpen = true;
        }

        // Opening builds the footer from the current template; closing lets it go.
        private static void OnIsOpenChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var popup = (SfPopup)bindable;
            popup.footer.Content = (bool)newValue && popup.ShowFooter ? popup.FooterTemplate?.CreateContent() as View : null;
        }
    }
}
