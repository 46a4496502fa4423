/*
 * Desktop button sample whose checkbox handlers fill kindDropdown with two touch-effect names and
 * select one by index from the checkbox state.
 */
using System.Collections.Generic;
using Syncfusion.Maui.Buttons;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using SampleBrowser.Maui.Base;
namespace SampleBrowser.Maui.Buttons.Button
{
    public partial class GettingStartedDesktop : SampleView
    {
        public GettingStartedDesktop()
        {
            InitializeComponent();
        }
      
        private void DemoEffect_checkBox_Checked(object sender, Syncfusion.Maui.Buttons.StateChangedEventArgs e)
        {
            if (e.IsChecked == true)
            {
                // The list is assigned before SelectedIndex so the index has items to refer to;
                // checked selects index 0, "Ripple".
                kindDropdown.ItemsSource = TouchTypeCollection;
                kindDropdown.SelectedIndex = 0;

            }
            else {
                kindDropdown.ItemsSource = TouchTypeCollection;
                kindDropdown.SelectedIndex = 1;
            }
        }

        /// <summary>
        /// The handlers select by position, so reordering these names changes which effect each
        /// state picks.
        /// </summary>
        List<string> TouchTypeCollection = new List<string>
        {
        "Ripple","Highlight"
        };

        private void DemoEffect_checkBox_Unchecked(object sender, Syncfusion.Maui.Buttons.StateChangedEventArgs e)
        {
            if (e.IsChecked == true)
            {
                // Only the selection moves here, using whatever ItemsSource already holds.
                kindDropdown.SelectedIndex = 1;
            }
            else
            {
                kindDropdown.SelectedIndex = 0;
            }
        }

    }
}
