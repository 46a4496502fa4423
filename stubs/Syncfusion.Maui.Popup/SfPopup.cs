// Stand-in for Syncfusion.Maui.Popup: a popup. It keeps its header, footer and style settings;
// showing it builds its content from its content template and marks it open, among the popups
// open over the page; while it is open, its footer, built from its footer template, is shown below
// its content; a tap on the footer's accept or decline button that a test delivers runs that
// button's command and closes it. Nothing is drawn.
using System.Windows.Input;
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

        private static readonly List<SfPopup> Open = new List<SfPopup>();

        private readonly ContentView footer = new ContentView();

        /// <summary>
        /// Initializes a new instance of the <see cref="SfPopup"/> class.
        /// </summary>
        public SfPopup()
        {
            this.ControlTemplate = new ControlTemplate(() => new VerticalStackLayout { new ContentPresenter(), this.footer });
        }

        /// <summary>Occurs when the popup is opened.</summary>
        public event EventHandler? Opened;

        /// <summary>Gets the popups open over the page now, the last opened last.</summary>
        public static IReadOnlyList<SfPopup> OpenPopups => Open.ToList();

        /// <summary>Gets or sets the header's height.</summary>
        public double HeaderHeight { get; set; } = 72;

        /// <summary>Gets or sets a value indicating whether the header shows a close button.</summary>
        public bool ShowCloseButton { get; set; }

        /// <summary>Gets or sets the text of the footer's accept button.</summary>
        public string AcceptButtonText { get; set; } = "ACCEPT";

        /// <summary>Gets or sets the text of the footer's decline button.</summary>
        public string DeclineButtonText { get; set; } = "DECLINE";

        /// <summary>Gets or sets how many buttons the footer shows.</summary>
        public PopupButtonAppearanceMode AppearanceMode { get; set; }

        /// <summary>Gets or sets the command run by the accept button.</summary>
        public ICommand? AcceptCommand { get; set; }

        /// <summary>Gets or sets the command run by the decline button.</summary>
        public ICommand? DeclineCommand { get; set; }

        /// <summary>Gets or sets how the popup sizes itself to its content.</summary>
        public PopupAutoSizeMode AutoSizeMode { get; set; }

        /// <summary>Gets or sets the view the popup is placed by when it opens.</summary>
        public View? RelativeView { get; set; }

        /// <summary>Gets or sets which side of its relative view the popup is placed on.</summary>
        public PopupRelativePosition RelativePosition { get; set; }

        /// <summary>Gets or sets a value indicating whether the page is dimmed even when the popup is placed relative to a view.</summary>
        public bool ShowOverlayAlways { get; set; } = true;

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

        /// <summary>
        /// Shows the popup beside a view.
        /// </summary>
        /// <param name="relative">The view it is placed by.</param>
        /// <param name="position">Which side of the view.</param>
        /// <param name="absoluteX">A further horizontal offset.</param>
        /// <param name="absoluteY">A further vertical offset.</param>
        public void ShowRelativeToView(View relative, PopupRelativePosition position, double absoluteX = 0, double absoluteY = 0)
        {
            this.Show();
        }

        /// <summary>
        /// Delivers a tap on the footer's accept button: its command runs and the popup closes.
        /// </summary>
        public void SendAccept()
        {
            this.IsOpen = false;
            if (this.AcceptCommand?.CanExecute(null) == true)
            {
                this.AcceptCommand.Execute(null);
            }
        }

        /// <summary>
        /// Delivers a tap on the footer's decline button: its command runs and the popup closes.
        /// </summary>
        public void SendDecline()
        {
            this.IsOpen = false;
            if (this.DeclineCommand?.CanExecute(null) == true)
            {
                this.DeclineCommand.Execute(null);
            }
        }

        private static void OnIsOpenChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var popup = (SfPopup)bindable;
            Open.Remove(popup);
            popup.footer.Content = null;
            if ((bool)newValue)
            {
                popup.Content ??= popup.ContentTemplate?.CreateContent() as View;
                popup.footer.Content = popup.ShowFooter ? popup.FooterTemplate?.CreateContent() as View : null;
                Open.Add(popup);
                popup.Opened?.Invoke(popup, EventArgs.Empty);
            }
        }
    }
}
