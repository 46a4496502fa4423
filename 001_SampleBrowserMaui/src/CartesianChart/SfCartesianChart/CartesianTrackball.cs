using Microsoft.Maui.Controls;
using SampleBrowser.Maui.Base;
using Syncfusion.Maui.Charts;
using System;

namespace SampleBrowser.Maui.CartesianChart.SfCartesianChart
{
    /// <summary>
    /// Represents the CartesianTrackball.
    /// </summary>
    public partial class CartesianTrackball : SampleView
    {
         /// <summary>
        /// Initializes a new instance of the <see cref="CartesianTrackball"/> class .
        /// </summary>
        public CartesianTrackball()
        {
            this.InitializeComponent();
        }

        public override void OnDisappearing()
        {
            base.OnDisappearing();
            // Disconnecting the handler when the page goes away releases the native chart view
            // along with the subscriptions it holds.
            trackballChart.Handler?.DisconnectHandler();
        }

        /// <summary>
        /// Switch Toggled event to change label template for the series in the chart.
        /// </summary>
        /// <param name="sender">Sender is an object that generally represents the object that raise the event.</param>
        /// <param name="e">the e is an instance of EventArgs which holds no event data.</param>
        private void Switch_Toggled(object? sender, Syncfusion.Maui.Buttons.SwitchStateChangedEventArgs e)
        {
            if (e.NewValue == true)
            {
                foreach (ChartSeries item in trackballChart.Series)
                {
                    // Only cartesian series carry a trackball label template, so other series
                    // types are skipped.
                    CartesianSeries? series = item as CartesianSeries;
                    if (series != null)
                    {
                        // The template is applied only when the chart resource exists and is a
                        // DataTemplate, so a missing key leaves the current template in place.
                        if (trackballChart.Resources["trackballLabelTemplate"] as DataTemplate != null)
                        {
                            series.TrackballLabelTemplate = trackballChart.Resources["trackballLabelTemplate"] as DataTemplate;
                        }
                    }
                }
            }
            else
            {
                foreach (ChartSeries item in trackballChart.Series)
                {
                    CartesianSeries? series = item as CartesianSeries;
                    if (series != null)
                    {
                        series.TrackballLabelTemplate = null;
                    }
                }
            }
        }

        /// <summary>            
        /// Event raised while the TrackballElement is created.            
        /// </summary>            
        /// <param name="sender">Sender is an object that generally represents the object that raise the event.</param>            
        /// <param name="e">e is an instance of TrackballEventArgs which holds the data of the TrackballElement.</param>            
        private void trackballChart_TrackballCreated(object? sender, TrackballEventArgs e)
        {
            foreach (var arg in e.TrackballPointsInfo)
            {
                if (this.trackball.DisplayMode == LabelDisplayMode.GroupAllPoints)
                {
                    // Empty labels are left untouched so they do not turn into a bare name or "M".
                    if (!string.IsNullOrEmpty(arg.Label))
                    {
                        // Grouped mode shows every series in one label, so each value is prefixed
                        // with its series name to tell them apart; the "M" suffix matches the axis
                        // unit of millions.
                        arg.Label = arg.Series.Label + " :  " + arg.Label + "M";
                    }
                }
                else if (trackball.DisplayMode != LabelDisplayMode.GroupAllPoints && arg.Series.TrackballLabelTemplate == null && !string.IsNullOrEmpty(arg.Label))
                {
                    arg.Label = arg.Label + "M";
                }
            }
        }

        /// <summary>
        /// Event raised when selection changes. 
        /// </summary>
        /// <param name="sender">Sender is an object that generally represents the object that raise the event.</param>            
        /// <param name="e">e is an argument of SelectionChangedEventArgs events.</param>            
        private void ComboBox_SelectionChanged(object sender, Syncfusion.Maui.Inputs.SelectionChangedEventArgs e)
        {
            int index = ((Syncfusion.Maui.Inputs.SfComboBox)sender).SelectedIndex;
            // Indexes follow the order of the DisplayMode items in the view model; any other index
            // leaves the mode unchanged.
            if (index == 0)
            {
                this.trackball.DisplayMode = LabelDisplayMode.FloatAllPoints;
                this.TemplateSwitch.IsEnabled = true;
                this.label.IsEnabled = true;
                this.label.Opacity = 1;
            }
            else if (index == 1)
            {
                this.trackball.DisplayMode = LabelDisplayMode.NearestPoint;
                this.TemplateSwitch.IsEnabled = true;
                this.label.IsEnabled = true;
                this.label.Opacity = 1;
            }
            else if (index == 2)
            {
                this.trackball.DisplayMode = LabelDisplayMode.GroupAllPoints;
                // Grouped mode disables the template switch, and the labels are composed in the
                // TrackballCreated handler instead.
                this.TemplateSwitch.IsEnabled = false;
                this.label.IsEnabled = false;
                this.label.Opacity = 0.5;
            }
        }
    }
}
