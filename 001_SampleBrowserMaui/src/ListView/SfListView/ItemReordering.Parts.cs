using System.Collections.ObjectModel;
using Syncfusion.Maui.Core;

namespace SampleBrowser.Maui.ListView.SfListView
{
    /// <summary>
    /// A music track.
    /// </summary>
    public class ListViewMusicInfo
    {
        /// <summary>Gets or sets the song's title.</summary>
        public string? SongTitle { get; set; }

        /// <summary>Gets or sets the singer's name.</summary>
        public string? SingerName { get; set; }

        /// <summary>Gets or sets the track's cover image.</summary>
        public string? TrackImage { get; set; }
    }

    /// <summary>
    /// The tracks of the item reordering sample.
    /// </summary>
    public class ListViewItemReorderingViewModel
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ListViewItemReorderingViewModel"/> class.
        /// </summary>
        public ListViewItemReorderingViewModel()
        {
            (string Title, string Singer)[] songs = [("Morning Light", "Ana Reyes"), ("City Lights", "The Wanderers"), ("Blue River", "Sam Carter"), ("Summer Rain", "Lina Park"), ("Open Road", "Miles Gray"), ("Starlit Sky", "Nora Bell"), ("Golden Hour", "Eli Stone"), ("Paper Boats", "June Hart")];
            this.SongInfo = new ObservableCollection<ListViewMusicInfo>(songs.Select((song, index) => new ListViewMusicInfo { SongTitle = song.Title, SingerName = song.Singer, TrackImage = "album" + (index + 1) + ".png" }));
        }

        /// <summary>Gets the tracks.</summary>
        public ObservableCollection<ListViewMusicInfo> SongInfo { get; }
    }

    /// <summary>
    /// The effects view of the list view samples' icons: it shows the highlight and ripple of a touch.
    /// </summary>
    public class SfEffectsViewAdv : SfEffectsView
    {
    }

    /// <summary>
    /// The entry of the list view samples' search boxes.
    /// </summary>
    public class SfEntry : Entry
    {
    }
}
