using System.Globalization;
using SampleBrowser.Maui.Base;
using Syncfusion.Maui.Inputs;
using Syncfusion.Maui.ListView;

namespace SampleBrowser.Maui.ListView.SfListView
{
    /// <summary>
    /// A review of a product.
    /// </summary>
    public class ListViewProductReviewInfo : NotificationObject
    {
        private int rating;

        /// <summary>
        /// Initializes a new instance of the <see cref="ListViewProductReviewInfo"/> class.
        /// </summary>
        /// <param name="authorName">The reviewer's name.</param>
        /// <param name="comments">The review's text.</param>
        /// <param name="authorImage">The reviewer's picture.</param>
        /// <param name="rating">The rating, from 1 to 5.</param>
        public ListViewProductReviewInfo(string authorName, string comments, string authorImage, int rating)
        {
            this.AuthorName = authorName;
            this.Comments = comments;
            this.AuthorImage = authorImage;
            this.rating = rating;
        }

        /// <summary>Gets the reviewer's name.</summary>
        public string AuthorName { get; }

        /// <summary>Gets the review's text.</summary>
        public string Comments { get; }

        /// <summary>Gets the reviewer's picture.</summary>
        public string AuthorImage { get; }

        /// <summary>Gets or sets the rating, from 1 to 5.</summary>
        public int Rating
        {
            get => this.rating;
            set => this.SetProperty(ref this.rating, value);
        }
    }

    /// <summary>
    /// Colours a review's stars by its rating: gold for four or five, orange for three, grey below.
    /// </summary>
    public class ListViewRatingColorConverter : IValueConverter
    {
        /// <inheritdoc/>
        public object? Convert(object? value, Type targetType, object? parameter, CultureInfo culture)
        {
            var rating = value is int number ? number : 0;
            return Color.FromArgb(rating >= 4 ? "#FFB400" : rating == 3 ? "#FF7A00" : "#9E9E9E");
        }

        /// <inheritdoc/>
        public object? ConvertBack(object? value, Type targetType, object? parameter, CultureInfo culture) => value;
    }

    /// <summary>
    /// Sets the list's load-more option to the one chosen in the options' combo box.
    /// </summary>
    public class SfListViewLoadMoreBehavior : Behavior<SampleView>
    {
        private Syncfusion.Maui.ListView.SfListView? listView;

        private SfComboBox? comboBox;

        /// <inheritdoc/>
        protected override void OnAttachedTo(SampleView bindable)
        {
            this.listView = bindable.FindByName<Syncfusion.Maui.ListView.SfListView>("listView");
            this.comboBox = bindable.FindByName<SfComboBox>("comboBox");
            this.listView.LoadMoreOption = LoadMoreOption.AutoOnScroll;
            this.comboBox.SelectionChanged += this.OnSelectionChanged;
            base.OnAttachedTo(bindable);
        }

        /// <inheritdoc/>
        protected override void OnDetachingFrom(SampleView bindable)
        {
            this.comboBox!.SelectionChanged -= this.OnSelectionChanged;
            base.OnDetachingFrom(bindable);
        }

        private void OnSelectionChanged(object? sender, Syncfusion.Maui.Inputs.SelectionChangedEventArgs e)
        {
            if (this.comboBox!.SelectedItem is string option)
            {
                this.listView!.LoadMoreOption = Enum.Parse<LoadMoreOption>(option);
            }
        }
    }
}
