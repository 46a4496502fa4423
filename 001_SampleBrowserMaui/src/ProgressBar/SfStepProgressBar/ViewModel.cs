using System.Collections.ObjectModel;
using Syncfusion.Maui.ProgressBar;

namespace SampleBrowser.Maui.ProgressBar.SfStepProgressBar
{
    /// <summary>
    /// The shipment of the order that the order tracking views follow.
    /// </summary>
    public class ViewModel
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ViewModel"/> class with the order's steps,
        /// from its placing to its delivery.
        /// </summary>
        public ViewModel()
        {
            ShipmentInfoCollection = new ObservableCollection<StepProgressBarItem>
            {
                new StepProgressBarItem { PrimaryText = "Ordered", SecondaryText = "Mon, 6 Jan 2025" },
                new StepProgressBarItem { PrimaryText = "Shipped", SecondaryText = "Tue, 7 Jan 2025" },
                new StepProgressBarItem { PrimaryText = "Out for Delivery", SecondaryText = "Thu, 9 Jan 2025" },
                new StepProgressBarItem { PrimaryText = "Delivered", SecondaryText = "Expected by Fri, 10 Jan 2025" },
            };
        }

        /// <summary>
        /// Gets the order's shipment steps, in order.
        /// </summary>
        public ObservableCollection<StepProgressBarItem> ShipmentInfoCollection { get; }
    }
}
