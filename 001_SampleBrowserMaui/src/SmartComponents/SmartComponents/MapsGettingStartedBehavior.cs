using SampleBrowser.Maui.Base;
using SampleBrowser.Maui.SmartComponents.SmartComponents.Model;
using Syncfusion.Maui.Core;
using Syncfusion.Maui.Inputs;
using Syncfusion.Maui.Maps;

namespace SampleBrowser.Maui.SmartComponents.SmartComponents
{
    /// <summary>
    /// Runs the search of the maps sample: when the sample is shown and when the search button is
    /// tapped, it finds the places of the search box's text, shows their markers on the map, and
    /// centers the map on them.
    /// </summary>
    public class MapsGettingStartedBehavior : Behavior<SampleView>
    {
        private SampleView? sample;
        private MapTileLayer? layer;
        private SfAutocomplete? autoComplete;
        private Button? button;
        private SfBusyIndicator? busyIndicator;

        /// <summary>
        /// Finds the places of the search box's text and shows them on the map.
        /// </summary>
        /// <returns>The search.</returns>
        public async Task SearchAsync()
        {
            if (this.sample?.BindingContext is not MapsGettingStartedViewModel viewModel || string.IsNullOrWhiteSpace(this.autoComplete!.Text))
            {
                return;
            }

            this.busyIndicator!.IsVisible = this.busyIndicator.IsRunning = true;
            await viewModel.SearchAsync(this.autoComplete.Text);
            this.layer!.Markers = viewModel.Markers;
            if (viewModel.Markers.Count > 0)
            {
                this.layer.Center = new MapLatLng(viewModel.Markers.Average(marker => marker.Latitude), viewModel.Markers.Average(marker => marker.Longitude));
            }

            this.busyIndicator.IsVisible = this.busyIndicator.IsRunning = false;
        }

        /// <inheritdoc/>
        protected override void OnAttachedTo(SampleView bindable)
        {
            base.OnAttachedTo(bindable);
            this.sample = bindable;
            this.layer = bindable.FindByName<MapTileLayer>("layer");
            this.autoComplete = bindable.FindByName<SfAutocomplete>("autoComplete");
            this.button = bindable.FindByName<Button>("button");
            this.busyIndicator = bindable.FindByName<SfBusyIndicator>("busyIndicator");
            this.button.Clicked += this.OnSearchClicked;
            bindable.Loaded += this.OnSearchClicked;
        }

        /// <inheritdoc/>
        protected override void OnDetachingFrom(SampleView bindable)
        {
            base.OnDetachingFrom(bindable);
            this.button!.Clicked -= this.OnSearchClicked;
            bindable.Loaded -= this.OnSearchClicked;
        }

        private async void OnSearchClicked(object? sender, EventArgs e)
        {
            await this.SearchAsync();
        }
    }
}
