using System.Collections.ObjectModel;
using System.Collections.Specialized;
using SampleBrowser.Maui.Base;
using Syncfusion.Maui.DataGrid.DataPager;

namespace SampleBrowser.Maui.ListView.SfListView
{
    /// <summary>
    /// A place to visit.
    /// </summary>
    public class PlaceInfo
    {
        /// <summary>Gets or sets the place's name.</summary>
        public string? Name { get; set; }

        /// <summary>Gets or sets what the place is.</summary>
        public string? Description { get; set; }

        /// <summary>Gets or sets the place's picture.</summary>
        public string? Image { get; set; }
    }

    /// <summary>
    /// The places of the paging sample.
    /// </summary>
    public class PagingViewModel
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PagingViewModel"/> class.
        /// </summary>
        public PagingViewModel()
        {
            string[] names = ["Eiffel Tower", "Colosseum", "Taj Mahal", "Great Wall", "Machu Picchu", "Petra", "Christ the Redeemer", "Chichen Itza", "Angkor Wat", "Stonehenge", "Acropolis", "Sydney Opera House", "Golden Gate Bridge", "Mount Fuji", "Niagara Falls", "Grand Canyon", "Santorini", "Louvre", "Big Ben", "Alhambra", "Neuschwanstein", "Table Mountain", "Burj Khalifa", "Statue of Liberty", "Sagrada Familia"];
            this.Places = new ObservableCollection<PlaceInfo>(names.Select((name, index) => new PlaceInfo { Name = name, Description = name + " is one of the world's most visited sights.", Image = "place" + ((index % 10) + 1) + ".png" }));
        }

        /// <summary>Gets the places.</summary>
        public ObservableCollection<PlaceInfo> Places { get; }
    }

    /// <summary>
    /// Pages the places through the data pager and shows the current page in the list.
    /// </summary>
    public class SfListViewPagingBehavior : Behavior<SampleView>
    {
        private Syncfusion.Maui.ListView.SfListView? listView;

        private SfDataPager? dataPager;

        /// <inheritdoc/>
        protected override void OnAttachedTo(SampleView bindable)
        {
            this.listView = bindable.FindByName<Syncfusion.Maui.ListView.SfListView>("verticalListView");
            this.dataPager = bindable.FindByName<SfDataPager>("dataPager");
            bindable.BindingContextChanged += this.OnBindingContextChanged;
            base.OnAttachedTo(bindable);
        }

        /// <inheritdoc/>
        protected override void OnDetachingFrom(SampleView bindable)
        {
            bindable.BindingContextChanged -= this.OnBindingContextChanged;
            base.OnDetachingFrom(bindable);
        }

        private void OnBindingContextChanged(object? sender, EventArgs e)
        {
            if (((SampleView)sender!).BindingContext is PagingViewModel viewModel)
            {
                this.dataPager!.Source = viewModel.Places;
                this.dataPager.PagedSource.CollectionChanged += this.OnPageChanged;
                this.OnPageChanged(this.dataPager.PagedSource, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
            }
        }

        private void OnPageChanged(object? sender, NotifyCollectionChangedEventArgs e)
        {
            this.listView!.ItemsSource = this.dataPager!.PagedSource.Records.Select(record => record.Data).ToList();
        }
    }
}
