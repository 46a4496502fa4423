using System.Collections.ObjectModel;
using System.Globalization;
using SampleBrowser.Maui.Base;
using Syncfusion.Maui.ListView;

namespace SampleBrowser.Maui.ListView.SfListView
{
    /// <summary>
    /// An album of photos.
    /// </summary>
    public class ListViewGalleryInfo : NotificationObject
    {
        private bool isFavorite;

        /// <summary>Gets or sets the album's title.</summary>
        public string? ImageTitle { get; set; }

        /// <summary>Gets or sets the album's cover image.</summary>
        public string? Image { get; set; }

        /// <summary>Gets or sets how many photos the album holds, as shown.</summary>
        public string? ImageCount { get; set; }

        /// <summary>Gets or sets a value indicating whether the album is a favourite.</summary>
        public bool IsFavorite
        {
            get => this.isFavorite;
            set => this.SetProperty(ref this.isFavorite, value);
        }
    }

    /// <summary>
    /// The albums of the grid layout sample.
    /// </summary>
    public class GridLayoutViewModel : NotificationObject
    {
        private double imageHeightRequest = 160;

        /// <summary>
        /// Initializes a new instance of the <see cref="GridLayoutViewModel"/> class.
        /// </summary>
        public GridLayoutViewModel()
        {
            this.FavoriteImageCommand = new Command<ListViewGalleryInfo>(info => info.IsFavorite = !info.IsFavorite);
            string[] titles = ["Nature", "Cities", "Animals", "Food", "Travel", "Family", "Sports", "Cars"];
            this.Gallerynfo = new ObservableCollection<ListViewGalleryInfo>(titles.Select((title, index) => new ListViewGalleryInfo
            {
                ImageTitle = title,
                Image = "gallery" + (index + 1) + ".png",
                ImageCount = (12 + (index * 7)) + " Photos",
            }));
        }

        /// <summary>Gets the albums.</summary>
        public ObservableCollection<ListViewGalleryInfo> Gallerynfo { get; }

        /// <summary>Gets the command that marks an album as a favourite or not.</summary>
        public Command<ListViewGalleryInfo> FavoriteImageCommand { get; }

        /// <summary>Gets or sets the height of an album's cover.</summary>
        public double ImageHeightRequest
        {
            get => this.imageHeightRequest;
            set => this.SetProperty(ref this.imageHeightRequest, value);
        }
    }

    /// <summary>
    /// Fits the albums' columns and cover height to the sample's width: a column for every 200 units, at least two.
    /// </summary>
    public class SfListViewGridLayoutBehavior : Behavior<SampleView>
    {
        private Syncfusion.Maui.ListView.SfListView? listView;

        /// <inheritdoc/>
        protected override void OnAttachedTo(SampleView bindable)
        {
            this.listView = bindable.FindByName<Syncfusion.Maui.ListView.SfListView>("listView");
            bindable.SizeChanged += this.OnSizeChanged;
            base.OnAttachedTo(bindable);
        }

        /// <inheritdoc/>
        protected override void OnDetachingFrom(SampleView bindable)
        {
            bindable.SizeChanged -= this.OnSizeChanged;
            this.listView = null;
            base.OnDetachingFrom(bindable);
        }

        private void OnSizeChanged(object? sender, EventArgs e)
        {
            var sample = (SampleView)sender!;
            if (this.listView?.ItemsLayout is Syncfusion.Maui.ListView.GridLayout layout && sample.Width > 0)
            {
                layout.SpanCount = Math.Max(2, (int)(sample.Width / 200));
                sample.FindByName<GridLayoutViewModel>("viewModel").ImageHeightRequest = (sample.Width / layout.SpanCount) - 40;
            }
        }
    }

    /// <summary>
    /// Shows a filled favourite icon for a favourite, an outlined one otherwise.
    /// </summary>
    public class FavoriteIconConverter : IValueConverter
    {
        /// <inheritdoc/>
        public object? Convert(object? value, Type targetType, object? parameter, CultureInfo culture) => value is true ? "\ue7a1" : "\ue7a2";

        /// <inheritdoc/>
        public object? ConvertBack(object? value, Type targetType, object? parameter, CultureInfo culture) => value;
    }

    /// <summary>
    /// Colours a favourite's heart red, others in the theme's icon colour.
    /// </summary>
    public class FavoriteIconColorConverter : IValueConverter
    {
        /// <inheritdoc/>
        public object? Convert(object? value, Type targetType, object? parameter, CultureInfo culture)
        {
            return value is true ? Color.FromArgb("#E14040") : Application.Current?.RequestedTheme == AppTheme.Dark ? Color.FromArgb("#E6E1E5") : Color.FromArgb("#49454F");
        }

        /// <inheritdoc/>
        public object? ConvertBack(object? value, Type targetType, object? parameter, CultureInfo culture) => value;
    }
}
