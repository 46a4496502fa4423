/*
 * Recomputes the order total for the chip sample whenever a chip group's selection changes. The
 * handler reads the selected add-ons and delivery option from the group's ChipViewModel binding
 * context. It sets each item's price and sums them into TotalAmount and its "$ " display string.
 * It then copies the total into FinalAmount.
 */
using System;
using Microsoft.Maui.Controls.Xaml;
using Syncfusion.Maui.Core.Chips;
using SampleBrowser.Maui.Base;
using SampleBrowser.Maui.Chips;

namespace SampleBrowser.Maui.Chips.SfChip
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ChipGettingStartedMobile : SampleView
    {
        public ChipGettingStartedMobile()
        {
            InitializeComponent();
        }

        void SfChipGroup_SelectionChanged(object sender, Syncfusion.Maui.Core.Chips.SelectionChangedEventArgs e)
        {
            if (sender != null)
            {
                if ((sender as Syncfusion.Maui.Core.SfChipGroup)?.BindingContext is ChipViewModel && !string.IsNullOrEmpty("SelectedAddOnItems"))
                {
                    ChipViewModel model = (sender as Syncfusion.Maui.Core.SfChipGroup).BindingContext as ChipViewModel;

                    // Each add-on price is set to its fixed amount when that add-on is selected
                    // and reset to zero when it is not, so deselected chips drop out of the sum
                    // below.
                    if (model.SelectedAddOnItems.Contains("Fast Charge"))
                    {
                        model.FastChargePrice = 399;
                    }

                    if (model.SelectedAddOnItems.Contains("512 MB SD Card"))
                    {
                        model.SDCardPrice = 599;
                    }

                    if (model.SelectedAddOnItems.Contains("2 Years Extended Warranty"))
                    {
                        model.WarrentyPrice = 799;
                    }

                    if (!model.SelectedAddOnItems.Contains("Fast Charge"))
                    {
                        model.FastChargePrice = 0;
                    }

                    if (!model.SelectedAddOnItems.Contains("512 MB SD Card"))
                    {
                        model.SDCardPrice = 0;
                    }

                    if (!model.SelectedAddOnItems.Contains("2 Years Extended Warranty"))
                    {
                        model.WarrentyPrice = 0;
                    }

                    // Delivery adds 5 only when the option matches this exact text; any other
                    // delivery option counts as zero.
                    if (model.SelectedDeliveryOption.Equals("+$5 for 1 Day Delivery"))
                    {
                        model.DeliveryPrice = 5;
                    }
                    else
                    {
                        model.DeliveryPrice = 0;
                    }

                    // Example: Fast Charge with one-day delivery gives 399 + 0 + 0 + 5 = 404,
                    // shown as "$ 404".
                    if(model.SelectedAddOnItems.Contains("Fast Charge") || model.SelectedAddOnItems.Contains("512 MB SD Card") || model.SelectedAddOnItems.Contains("2 Years Extended Warranty"))
                    {
                        model.TotalAmount = model.FastChargePrice + model.SDCardPrice + model.WarrentyPrice + model.DeliveryPrice;
                        model.TotalPrice = "$ " + model.TotalAmount.ToString();
                    }
                    else
                    {
                        // With no add-on selected, the total falls back to FinalPrice and the
                        // delivery charge is not added.
                        model.TotalAmount = model.FinalPrice;
                        model.TotalPrice = "$ " + model.TotalAmount.ToString();
                    }
                }
            }
            ((sender as Syncfusion.Maui.Core.SfChipGroup).BindingContext as ChipViewModel).FinalAmount = ((sender as Syncfusion.Maui.Core.SfChipGroup).BindingContext as ChipViewModel).TotalAmount;
        }
    }
}
