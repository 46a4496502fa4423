using Syncfusion.Maui.AIAssistView.Helpers;

namespace Syncfusion.Maui.AIAssistView.Internals
{
    /// <summary>
    /// Picks the template of an item of the conversation: the loader while a response is awaited,
    /// a request template for a request and a response template for a response, by the item's
    /// kind (text, image, link or cards). The assist view's own request and response item
    /// templates, when set, take the place of the text templates.
    /// </summary>
    internal sealed class AssistItemTemplateSelector : DataTemplateSelector
    {
        private readonly SfAIAssistView assistView;

        private readonly DataTemplate loaderTemplate;

        private readonly DataTemplate requestTemplate;

        private readonly DataTemplate requestImageTemplate;

        private readonly DataTemplate requestHyperlinkTemplate;

        private readonly DataTemplate responseTemplate;

        private readonly DataTemplate responseImageTemplate;

        private readonly DataTemplate responseHyperlinkTemplate;

        private readonly DataTemplate responseCardTemplate;

        /// <summary>
        /// Initializes a new instance of the <see cref="AssistItemTemplateSelector"/> class.
        /// </summary>
        /// <param name="assistView">The assist view whose items are shown.</param>
        internal AssistItemTemplateSelector(SfAIAssistView assistView)
        {
            this.assistView = assistView;
            this.loaderTemplate = new DataTemplate(() => new ResponseLoaderView { IsVisible = assistView.ShowResponseLoader, Content = new ActivityIndicator { IsRunning = true } });
            this.requestTemplate = this.Create(() => new RequestItemTemplate());
            this.requestImageTemplate = this.Create(() => new RequestImageItemTemplate());
            this.requestHyperlinkTemplate = this.Create(() => new RequestHyperlinkItemTemplate());
            this.responseTemplate = this.Create(() => new ResponseItemTemplate());
            this.responseImageTemplate = this.Create(() => new ResponseImageItemTemplate());
            this.responseHyperlinkTemplate = this.Create(() => new ResponseHyperlinkItemTemplate());
            this.responseCardTemplate = this.Create(() => new ResponseCardItemTemplate());
        }

        /// <inheritdoc/>
        protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
        {
            if (item is AssistShimmerItem)
            {
                return this.loaderTemplate;
            }

            if (item is IAssistItem { IsRequested: true })
            {
                return item switch
                {
                    AssistImageItem => this.requestImageTemplate,
                    AssistHyperlinkItem => this.requestHyperlinkTemplate,
                    _ => this.assistView.RequestItemTemplate ?? this.requestTemplate,
                };
            }

            return item switch
            {
                AssistImageItem => this.responseImageTemplate,
                AssistHyperlinkItem => this.responseHyperlinkTemplate,
                AssistCardItem => this.responseCardTemplate,
                _ => this.assistView.ResponseItemTemplate ?? this.responseTemplate,
            };
        }

        /// <summary>
        /// Makes a template whose views are styled by the assist view.
        /// </summary>
        private DataTemplate Create(Func<SfGrid> create)
        {
            return new DataTemplate(() =>
            {
                var view = create();
                view.SetValue(SfGrid.AssistViewProperty, this.assistView);
                return view;
            });
        }
    }
}
