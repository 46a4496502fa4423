using Syncfusion.Maui.AIAssistView.Helpers;

namespace Syncfusion.Maui.AIAssistView.Internals
{
    /// <summary>
    /// The buttons of a card, one view each from the item template.
    /// </summary>
    internal sealed class CardButtonStack : StackLayout
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CardButtonStack"/> class.
        /// </summary>
        public CardButtonStack()
        {
            this.SetBinding(BindableLayout.ItemsSourceProperty, nameof(Card.Buttons));
        }

        /// <summary>
        /// Gets or sets the template of a button's view.
        /// </summary>
        public DataTemplate? ItemTemplate
        {
            get => BindableLayout.GetItemTemplate(this);
            set => BindableLayout.SetItemTemplate(this, value);
        }
    }

    /// <summary>
    /// The title of a linked page.
    /// </summary>
    internal sealed class HyperlinkTitleLabel : SfLabel
    {
    }

    /// <summary>
    /// The description of a linked page.
    /// </summary>
    internal sealed class HyperlinkContentLabel : SfLabel
    {
    }

    /// <summary>
    /// The address of a link item.
    /// </summary>
    internal sealed class HyperlinkUrlLabel : SfLabel
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="HyperlinkUrlLabel"/> class.
        /// </summary>
        public HyperlinkUrlLabel()
        {
            this.TextDecorations = TextDecorations.Underline;
            this.SetBinding(TextProperty, nameof(AssistHyperlinkItem.Url));
        }

        /// <summary>
        /// Has the details frame show the title, description and image of the linked page.
        /// </summary>
        /// <param name="detailsFrame">The frame beneath the address.</param>
        internal void GetDetailsFrame(HyperLinkDetailsViewFrame detailsFrame)
        {
            if (this.BindingContext is AssistHyperlinkItem item && !string.IsNullOrEmpty(item.Url))
            {
                _ = detailsFrame.GetMetaTagValuesAsync(item);
            }
        }
    }

    /// <summary>
    /// Holds the address of a link request.
    /// </summary>
    internal sealed class RequestHyperlinkUrlLableView : ContentView
    {
    }

    /// <summary>
    /// Holds the address of a link response.
    /// </summary>
    internal sealed class ResponseHyperlinkUrlLableView : ContentView
    {
    }

    /// <summary>
    /// Holds the details frame of a link request.
    /// </summary>
    internal sealed class RequestHyperLinkDetailsViewFrameView : ContentView
    {
    }

    /// <summary>
    /// Holds the details frame of a link response.
    /// </summary>
    internal sealed class ResponseHyperLinkDetailsViewFrameView : ContentView
    {
    }

    /// <summary>
    /// The image of an image item; a tap on it raises the assist view's image tapped event.
    /// </summary>
    internal class AssistImageView : GestureListenerExt
    {
        private SfAIAssistView? assistView;

        /// <summary>
        /// Initializes a new instance of the <see cref="AssistImageView"/> class.
        /// </summary>
        public AssistImageView()
        {
            var image = new SfImage { Aspect = Aspect.AspectFill };
            image.SetBinding(Image.SourceProperty, nameof(AssistImageItem.Source));
            image.SetBinding(WidthRequestProperty, new Binding(".", converter: new ImageWidthConverter()));
            image.SetBinding(HeightRequestProperty, new Binding(".", converter: new ImageHeightConverter()));
            this.Content = image;
        }

        /// <summary>
        /// Sets the assist view whose image tapped event a tap raises.
        /// </summary>
        /// <param name="assistView">The assist view.</param>
        internal void SetProperties(SfAIAssistView assistView)
        {
            this.assistView = assistView;
        }

        /// <inheritdoc/>
        internal override void OnTapped()
        {
            if (this.BindingContext is AssistImageItem item)
            {
                this.assistView?.RaiseImageTapped(item);
            }
        }
    }

    /// <summary>
    /// The image of an image request.
    /// </summary>
    internal sealed class RequestAssistImageView : AssistImageView
    {
    }

    /// <summary>
    /// The image of an image response.
    /// </summary>
    internal sealed class ResponseAssistImageView : AssistImageView
    {
    }
}
