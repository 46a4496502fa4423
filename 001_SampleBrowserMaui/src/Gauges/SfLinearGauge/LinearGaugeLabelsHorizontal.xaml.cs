/*
 * Code-behind whose two LabelCreated handlers rewrite gauge label text as each label is created:
 * one adds a currency prefix, the other names order stages.
 */
using Syncfusion.Maui.Gauges;

namespace SampleBrowser.Maui.Gauges.SfLinearGauge
{
    public partial class LinearGaugeLabelsHorizontal : ContentView
    {
		public LinearGaugeLabelsHorizontal()
		{
			InitializeComponent();
		}

        private void SfLinearGauge_LabelCreated(object sender, LabelCreatedEventArgs e)
        {
            // For example, a label of 50 becomes $50.
            e.Text = "$" + e.Text;
        }

        private void SfLinearGauge_LabelCreated_1(object sender, LabelCreatedEventArgs e)
        {
            // Labels are compared as exact strings, so only 5, 10, 15 and 20 are renamed; any
            // other label, such as 0 or 25, keeps its number.
            if(e.Text == "5")
            {
                e.Text = "Ordered";
            }
            else if (e.Text == "10")
            {
                e.Text = "Packed";
            }
            else if (e.Text == "15")
            {
                e.Text = "Shipped";
            }
            else if (e.Text == "20")
            {
                e.Text = "Delivered";
            }
        }
    }
}
