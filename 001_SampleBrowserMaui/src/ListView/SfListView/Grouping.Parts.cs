using System.Collections.ObjectModel;
using System.ComponentModel;
using Syncfusion.Maui.DataSource;

namespace SampleBrowser.Maui.ListView.SfListView
{
    /// <summary>
    /// A contact.
    /// </summary>
    public class ListViewContactsInfo
    {
        /// <summary>Gets or sets the contact's name.</summary>
        public string ContactName { get; set; } = string.Empty;

        /// <summary>Gets or sets the contact's picture.</summary>
        public string? ContactImage { get; set; }
    }

    /// <summary>
    /// The contacts of the grouping sample.
    /// </summary>
    public class ListViewGroupingViewModel
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ListViewGroupingViewModel"/> class.
        /// </summary>
        public ListViewGroupingViewModel()
        {
            string[] names = ["Kyle", "Gina", "Irene", "Katie", "Michael", "Oscar", "Ralph", "Torrey", "William", "Bill", "Daniel", "Frank", "Brenda", "Danielle", "Fiona", "Lila", "Jack", "Larry", "Holly", "Jennifer", "Liz", "Pete", "Steve", "Vince", "Zeke", "Aiden", "Jackson", "Mason", "Liam", "Jacob"];
            this.ContactsInfo = new ObservableCollection<ListViewContactsInfo>(names.Select((name, index) => new ListViewContactsInfo { ContactName = name, ContactImage = "people_circle" + (index % 20) + ".png" }));
        }

        /// <summary>Gets the contacts.</summary>
        public ObservableCollection<ListViewContactsInfo> ContactsInfo { get; }
    }

    /// <summary>
    /// Sorts the contacts by name and groups them by their name's first letter.
    /// </summary>
    public class SfListViewGroupingBehavior : Behavior<Syncfusion.Maui.ListView.SfListView>
    {
        /// <inheritdoc/>
        protected override void OnAttachedTo(Syncfusion.Maui.ListView.SfListView bindable)
        {
            bindable.DataSource.SortDescriptions.Add(new SortDescription { PropertyName = nameof(ListViewContactsInfo.ContactName), Direction = ListSortDirection.Ascending });
            bindable.DataSource.GroupDescriptions.Add(new GroupDescription
            {
                PropertyName = nameof(ListViewContactsInfo.ContactName),
                KeySelector = item => ((ListViewContactsInfo)item).ContactName[0].ToString(),
            });
            base.OnAttachedTo(bindable);
        }
    }
}
