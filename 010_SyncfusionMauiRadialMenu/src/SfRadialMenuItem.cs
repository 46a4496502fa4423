using Syncfusion.Maui.Core;

namespace Syncfusion.Maui.RadialMenu
{
    /// <summary>
    /// An item of the <see cref="SfRadialMenu"/>: it stands on a segment of the rim and shows its
    /// text; an item with sub-items opens them on the rim when it is tapped.
    /// </summary>
    public class SfRadialMenuItem : SfView
    {
        /// <summary>
        /// Defines the TextProperty.
        /// </summary>
        public static readonly BindableProperty TextProperty =
            BindableProperty.Create(nameof(Text), typeof(string), typeof(SfRadialMenuItem), string.Empty, propertyChanged: OnAppearancePropertyChanged);

        /// <summary>
        /// Defines the TextColorProperty.
        /// </summary>
        public static readonly BindableProperty TextColorProperty =
            BindableProperty.Create(nameof(TextColor), typeof(Color), typeof(SfRadialMenuItem), Color.FromArgb("#49454F"), propertyChanged: OnAppearancePropertyChanged);

        /// <summary>
        /// Defines the FontSizeProperty.
        /// </summary>
        public static readonly BindableProperty FontSizeProperty =
            BindableProperty.Create(nameof(FontSize), typeof(double), typeof(SfRadialMenuItem), 14d, propertyChanged: OnAppearancePropertyChanged);

        /// <summary>
        /// Defines the ItemsProperty.
        /// </summary>
        public static readonly BindableProperty ItemsProperty =
            BindableProperty.Create(nameof(Items), typeof(SubMenuItemsCollection), typeof(SfRadialMenuItem), null, defaultValueCreator: bindable => new SubMenuItemsCollection());

        /// <summary>
        /// Draws the item's text.
        /// </summary>
        private readonly TextDrawingHelper textDrawingHelper = new TextDrawingHelper();

        /// <summary>
        /// Initializes a new instance of the <see cref="SfRadialMenuItem"/> class.
        /// </summary>
        public SfRadialMenuItem()
        {
            this.DrawingOrder = DrawingOrder.AboveContent;
        }

        /// <summary>
        /// Occurs when the item is tapped on the rim.
        /// </summary>
        public event EventHandler<ItemTappedEventArgs> ItemTapped;

        /// <summary>
        /// Gets or sets the Text.
        /// </summary>
        public string Text
        {
            get { return (string)GetValue(TextProperty); }
            set { SetValue(TextProperty, value); }
        }

        /// <summary>
        /// Gets or sets the TextColor.
        /// </summary>
        public Color TextColor
        {
            get { return (Color)GetValue(TextColorProperty); }
            set { SetValue(TextColorProperty, value); }
        }

        /// <summary>
        /// Gets or sets the FontSize.
        /// </summary>
        public double FontSize
        {
            get { return (double)GetValue(FontSizeProperty); }
            set { SetValue(FontSizeProperty, value); }
        }

        /// <summary>
        /// Gets the sub-items, which the rim shows when the item is tapped.
        /// </summary>
        public SubMenuItemsCollection Items
        {
            get { return (SubMenuItemsCollection)GetValue(ItemsProperty); }
        }

        /// <summary>
        /// Raises <see cref="ItemTapped"/>.
        /// </summary>
        internal void OnItemTapped()
        {
            this.ItemTapped?.Invoke(this, new ItemTappedEventArgs());
        }

        /// <inheritdoc/>
        protected override void OnDraw(ICanvas canvas, RectF dirtyRect)
        {
            // An item made from an item template shows the template's view instead of a text.
            if (string.IsNullOrEmpty(this.Text))
            {
                return;
            }

            var properties = this.textDrawingHelper.ApplyTextAttributes(this.Text, this.FontSize, this.TextColor, string.Empty, FontAttributes.None, false);
            var text = this.textDrawingHelper.TrimToWidth(this.Text, dirtyRect.Width, properties);
            this.textDrawingHelper.DrawText(canvas, text, this.textDrawingHelper.GetItemTextPosition(dirtyRect, false, 0), HorizontalAlignment.Center, VerticalAlignment.Center, properties);
        }

        /// <summary>
        /// Redraws the item when its text or its look changes.
        /// </summary>
        private static void OnAppearancePropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            ((SfRadialMenuItem)bindable).InvalidateDrawable();
        }
    }
}
