/*
 * Sample view whose constructor only builds the page declared in its XAML.
 */
using SampleBrowser.Maui.Base;
using Syncfusion.Maui.Cards;

namespace SampleBrowser.Maui.Cards.SfCards
{
    public partial class CardManager : SampleView
    {
        public CardManager()
        {
            InitializeComponent();
        }
    }
}
