/*
 * Builds a card-manager sample page and the view model it binds to. The constructor sets the view
 * model as binding context and, on Android or iOS when the display is not in portrait, replaces
 * the root page of the first window's ContainerPage with a CardManagerMobile page. It then loads
 * the XAML. The view model creates three fixed transaction cards and exposes them both one by one
 * and as a list in first-to-third order.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Devices;
using Microsoft.Maui.Graphics;
using SampleBrowser.Maui.Base;

namespace SampleBrowser.Maui.Cards.SfCards
{
    public partial class CardManager : SampleView
	{

		public CardManager()
		{
            // The binding context is assigned before InitializeComponent, so the XAML bindings can
            // resolve against this view model as soon as they load.
            BindingContext = new CardManagerViewModel();
            //Maintaining portrait Mode in Mobile devices only.
            if(OperatingSystem.IsAndroid() || OperatingSystem.IsIOS())
            {
                var disPlayInfo = DeviceDisplay.MainDisplayInfo;
                // Orientation is read only once, at construction. Any value other than Portrait
                // triggers the swap, including landscape and unknown.
                if(disPlayInfo.Orientation is not DisplayOrientation.Portrait)
                {
                    (Application.Current.Windows.FirstOrDefault().Page as ContainerPage).RootPage = new CardManagerMobile();
                }
            }
			// This still runs after the root page has been swapped, so this page finishes loading
			// even when it is no longer the one shown.
			InitializeComponent();
		}
	}

    #region ViewModel
    public class CardManagerViewModel : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        public CardManagerViewModel()
        {


            // The list must exist before the Add calls at the end of the constructor.
            this.TransactionDetails = new List<TransactionDetails>();
            // Every amount is a preformatted display string, not a number. The status brush is
            // green for the first and third cards and red for the second.
            this.FirstCardTransaction = new TransactionDetails()
            {
                StatusColor = new SolidColorBrush(Color.FromArgb("#07BA5B")),
                FirstTransaction = "Pay & Manage",
                FirstTransactionType = "Paid",
                FirstTransactionAmount = "$50.00",
                SecondTransaction = "Due date 12 May",
                SecondTransactionType = "Amount due",
                SecondTransactionAmount = "$221.00",
                ThirdTransaction = "Stock purchase",
                ThirdTransactionType = "Paid on 25 Apr",
                ThirdTransactionAmount = "$113.00",
                FourthTransaction = "Buy & Trade stocks",
                FourthTransactionType = "Over due of $200",
                FourthTransactionAmount = "$2,000.00"
            };
            this.SecondCardTransaction = new TransactionDetails()
            {
                StatusColor = new SolidColorBrush(Color.FromArgb("#FF313E")),
                FirstTransaction = "I've spent this month",
                FirstTransactionType = "Total spent",
                FirstTransactionAmount = "$200.00",
                SecondTransaction = "Due date 12 May",
                SecondTransactionType = "Amount due",
                SecondTransactionAmount = "$221.00",
                ThirdTransaction = "Grocery",
                ThirdTransactionType = "Due date is 12 May",
                ThirdTransactionAmount = "$113.00",
                FourthTransaction = "Trip to paris",
                FourthTransactionType = "Due date is 30 May",
                FourthTransactionAmount = "$150.00"
            };
            this.ThirdCardTransaction = new TransactionDetails()
            {
                StatusColor = new SolidColorBrush(Color.FromArgb("#07BA5B")),
                FirstTransaction = "I've earned this month",
                FirstTransactionType = "Total income",
                FirstTransactionAmount = "$7,000",
                SecondTransaction = "5% extra profits",
                SecondTransactionType = "Earned all profits",
                SecondTransactionAmount = "$350",
                ThirdTransaction = "Cash back",
                ThirdTransactionType = "Add the cash back",
                ThirdTransactionAmount = "$56.00",
                FourthTransaction = "Planning for Vegas trip",
                FourthTransactionType = "Save upto 50% investment",
                FourthTransactionAmount = "$2,000"
            };
            // The list holds the same instances as the three card properties, so editing a card
            // through either route changes the object both expose.
            this.TransactionDetails.Add(FirstCardTransaction);
            this.TransactionDetails.Add(SecondCardTransaction);
            this.TransactionDetails.Add(ThirdCardTransaction);
        }


        /// <summary>
        /// Replacing this list through its setter leaves the three card properties pointing at the
        /// old objects, and no change notification is raised.
        /// </summary>
        public List<TransactionDetails> TransactionDetails { get; set; }

        public TransactionDetails FirstCardTransaction { get; set; }

        public TransactionDetails SecondCardTransaction { get; set; }

        public TransactionDetails ThirdCardTransaction { get; set; }

    }
    #endregion
}
