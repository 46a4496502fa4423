using SampleBrowser.Maui.Base;

namespace SampleBrowser.Maui.Cards.SfCards
{
    /// <summary>
    /// The card sample's portrait layout for phones: the same cards, bound to their own view model.
    /// </summary>
    public partial class CardManagerMobile : SampleView
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CardManagerMobile"/> class.
        /// </summary>
        public CardManagerMobile()
        {
            BindingContext = new CardManagerViewModel();
            InitializeComponent();
        }
    }
}
