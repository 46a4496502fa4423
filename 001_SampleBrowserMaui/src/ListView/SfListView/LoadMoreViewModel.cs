/*
 * Supplies a list of product reviews that grows in fixed batches when asked, capped at 200
 * entries. The constructor fills the first batch, then exposes a command that appends further
 * batches through the same routine. A shared counter records how many reviews were added, and
 * every add checks it against the cap. Property changes raise PropertyChanged only when a value
 * actually differs.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Runtime.CompilerServices;


using Syncfusion.Maui.ListView;

using Syncfusion.Maui.Inputs;


namespace SampleBrowser.Maui.ListView.SfListView
{
public class LoadMoreViewModel : INotifyPropertyChanged
{
#region Constructor


public LoadMoreViewModel()
{
// The collection is created before any data is added, so the initial load appends into an empty
// list.
this.ReviewInfo = new ObservableCollection<ListViewProductReviewInfo>();
count = 0;
GetListViewData();
// The command is assigned after the first batch has loaded. Each invocation ignores its argument
// and only appends more data.
LoadMoreItemsCommand = new Command<object>((arg) =>
{
GetMoreData();
});
}

public Command<object>? LoadMoreItemsCommand { get => loadMoreItemsCommand; set => SetProperty(ref loadMoreItemsCommand, value); }

#endregion

#region Methods

private void GetListViewData()
{
// On the constructor's call the collection is empty, so the rating loop does nothing and only the
// first batch is added.
if (count < 200)
{
foreach (var item in this.ReviewInfo)
{
item.Rating = random.Next(1, 6);
}
this.GetMoreData();
}
}

private void GetMoreData()
{
// Each pass adds ten reviews and raises the count by ten, so one call adds up to 100. From 0, the
// first call reaches 100, the second reaches 200, and any later call adds nothing.
for (var i = 0; i < 10; i++)
{
if (count < 200)
{
this.ReviewInfo.Add(new ListViewProductReviewInfo("Mathias Fullmer", "Sometimes the best thing that could happen in our lives is …", "GridProductImages/grid_author8.png", random.Next(1, 6)));
this.ReviewInfo.Add(new ListViewProductReviewInfo("Fontaine", "The true question is what human nature can become in promoting…", "GridProductImages/grid_author7.png", random.Next(1, 6)));
this.ReviewInfo.Add(new ListViewProductReviewInfo("Zelda Morrison", "A thoroughbred knows no master… There isn’t anything Mother Nature…", "GridProductImages/grid_author6.png", random.Next(1, 6)));
this.ReviewInfo.Add(new ListViewProductReviewInfo("Harry Blanton", "Jealousy … is our love sufficient if the beloved is capable of ….", "GridProductImages/grid_author5.png", random.Next(1, 6)));
this.ReviewInfo.Add(new ListViewProductReviewInfo("Alethea Richards", "Never judge a book by its movie", "GridProductImages/grid_author4.png", random.Next(1, 6)));
this.ReviewInfo.Add(new ListViewProductReviewInfo("Benson DeLuna", "Think like the wisest, speak like the most ignorant, love like the…", "GridProductImages/grid_author3.png", random.Next(1, 6)));
this.ReviewInfo.Add(new ListViewProductReviewInfo("Brytton Carlson", "I intend to live forever - or die trying.", "GridProductImages/grid_author2.png", random.Next(1, 6)));
this.ReviewInfo.Add(new ListViewProductReviewInfo("Foster Creekmore", "Weather forecast for tonight: dark.", "GridProductImages/grid_author1.png", random.Next(1, 6)));
this.ReviewInfo.Add(new ListViewProductReviewInfo("Foster Creekmore", "Say something novel, it’s possible…you have a good mind…", "GridProductImages/grid_author9.png", random.Next(1, 6)));
this.ReviewInfo.Add(new ListViewProductReviewInfo("Foster Creekmore", "There is no difference between time and space.", "GridProductImages/grid_author10.png", random.Next(1, 6)));
count += 10;
}
else
{
// Once the count reaches 200, the remaining passes are skipped.
break;
}
}
}

#endregion

#region Private Members
private Random random = new Random();
/// <summary>
/// Counts reviews added so far, not the collection's size. Replacing ReviewInfo does not reset it.
/// </summary>
private int count = 0;
private Command<object>? loadMoreItemsCommand;
private ObservableCollection<ListViewProductReviewInfo> reviewInfo = new ObservableCollection<ListViewProductReviewInfo>();

/// <summary>
/// Gets or sets the value of ReviewInfo.
/// </summary>
public ObservableCollection<ListViewProductReviewInfo> ReviewInfo { get => reviewInfo; set => SetProperty(ref this.reviewInfo, value); }

#endregion


#region INotifyPropertyChanged

public event PropertyChangedEventHandler? PropertyChanged;
/// <summary>
/// Stores the value and notifies only when it differs from the current one, returning whether a
/// change happened. The property name is filled in from the calling setter.
/// </summary>
protected virtual bool SetProperty<T>(ref T storage, T value, [CallerMemberName] String? propertyName = null)
{
if (!EqualityComparer<T>.Default.Equals(storage, value))
{
storage = value;
OnPropertyChanged(propertyName!);
return true;
}
return false;
}

protected virtual void OnPropertyChanged(string? propertyName)
{
PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
}
#endregion
}
}
