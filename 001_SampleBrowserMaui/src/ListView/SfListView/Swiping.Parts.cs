using System.Collections.ObjectModel;
using System.Globalization;
using SampleBrowser.Maui.Base;

namespace SampleBrowser.Maui.ListView.SfListView
{
    /// <summary>
    /// A mail of the swiping sample's inbox.
    /// </summary>
    public class ListViewInboxInfo : NotificationObject
    {
        private bool isOpened;

        private bool isFavorite;

        /// <summary>Gets or sets the sender's initial.</summary>
        public string? ProfileName { get; set; }

        /// <summary>Gets or sets the sender's picture.</summary>
        public string? Image { get; set; }

        /// <summary>Gets or sets the mail's subject.</summary>
        public string? Subject { get; set; }

        /// <summary>Gets or sets the start of the mail's text.</summary>
        public string? Description { get; set; }

        /// <summary>Gets or sets when the mail came, as shown.</summary>
        public string? Date { get; set; }

        /// <summary>Gets or sets a value indicating whether the mail has an image attached.</summary>
        public bool IsAttached { get; set; }

        /// <summary>Gets or sets a value indicating whether the mail was opened.</summary>
        public bool IsOpened
        {
            get => this.isOpened;
            set => this.SetProperty(ref this.isOpened, value);
        }

        /// <summary>Gets or sets a value indicating whether the mail is marked as a favourite.</summary>
        public bool IsFavorite
        {
            get => this.isFavorite;
            set => this.SetProperty(ref this.isFavorite, value);
        }
    }

    /// <summary>
    /// The inbox of the swiping sample: a swiped mail is deleted or archived, which can be undone.
    /// </summary>
    public class ListViewSwipingViewModel : NotificationObject
    {
        private bool isDeleted;

        private string? popUpText;

        private ListViewInboxInfo? removedItem;

        private int removedIndex;

        /// <summary>
        /// Initializes a new instance of the <see cref="ListViewSwipingViewModel"/> class.
        /// </summary>
        public ListViewSwipingViewModel()
        {
            (string Subject, string Description)[] mails = [("Team lunch on Friday", "Let us meet at noon at the usual place."), ("Quarterly report", "The report for the last quarter is attached."), ("Design review", "The new screens are ready for your review."), ("Travel plans", "The tickets for the conference are booked."), ("Happy birthday!", "Wishing you a wonderful day."), ("Server maintenance", "The servers will be down on Sunday morning."), ("Invoice #2041", "Your invoice for this month is ready."), ("Weekend hike", "Are you joining us this weekend?")];
            this.InboxInfo = new ObservableCollection<ListViewInboxInfo>(mails.Select((mail, index) => new ListViewInboxInfo
            {
                ProfileName = mail.Subject[..1],
                Subject = mail.Subject,
                Description = mail.Description,
                Date = DateTime.Today.AddDays(-index).ToString("MMM dd", CultureInfo.InvariantCulture),
                IsAttached = index % 3 == 1,
                IsOpened = index > 2,
            }));
            this.DeleteImageCommand = new Command<ListViewInboxInfo>(item => this.Remove(item, "Deleted"));
            this.ArchiveCommand = new Command<ListViewInboxInfo>(item => this.Remove(item, "Archived"));
            this.FavoritesImageCommand = new Command<ListViewInboxInfo>(item => item.IsFavorite = !item.IsFavorite);
            this.UndoCommand = new Command(this.Undo);
        }

        /// <summary>Gets the mails.</summary>
        public ObservableCollection<ListViewInboxInfo> InboxInfo { get; }

        /// <summary>Gets the command that deletes a mail.</summary>
        public Command<ListViewInboxInfo> DeleteImageCommand { get; }

        /// <summary>Gets the command that archives a mail.</summary>
        public Command<ListViewInboxInfo> ArchiveCommand { get; }

        /// <summary>Gets the command that marks a mail as a favourite or not.</summary>
        public Command<ListViewInboxInfo> FavoritesImageCommand { get; }

        /// <summary>Gets the command that brings the last deleted or archived mail back.</summary>
        public Command UndoCommand { get; }

        /// <summary>Gets or sets a value indicating whether a mail was just deleted or archived, which shows the undo bar.</summary>
        public bool IsDeleted
        {
            get => this.isDeleted;
            set => this.SetProperty(ref this.isDeleted, value);
        }

        /// <summary>Gets or sets what the undo bar says.</summary>
        public string? PopUpText
        {
            get => this.popUpText;
            set => this.SetProperty(ref this.popUpText, value);
        }

        private void Remove(ListViewInboxInfo item, string action)
        {
            this.removedIndex = this.InboxInfo.IndexOf(item);
            if (this.removedIndex >= 0)
            {
                this.removedItem = item;
                this.InboxInfo.RemoveAt(this.removedIndex);
                this.PopUpText = action;
                this.IsDeleted = true;
            }
        }

        private void Undo()
        {
            if (this.removedItem != null)
            {
                this.InboxInfo.Insert(this.removedIndex, this.removedItem);
                this.removedItem = null;
            }

            this.IsDeleted = false;
        }
    }

    /// <summary>
    /// Opens a tapped mail and closes the swiped one.
    /// </summary>
    public class ListViewSwipingBehavior : Behavior<SampleView>
    {
        private Syncfusion.Maui.ListView.SfListView? listView;

        /// <inheritdoc/>
        protected override void OnAttachedTo(SampleView bindable)
        {
            this.listView = bindable.FindByName<Syncfusion.Maui.ListView.SfListView>("listView");
            this.listView.ItemTapped += this.OnItemTapped;
            base.OnAttachedTo(bindable);
        }

        /// <inheritdoc/>
        protected override void OnDetachingFrom(SampleView bindable)
        {
            this.listView!.ItemTapped -= this.OnItemTapped;
            base.OnDetachingFrom(bindable);
        }

        private void OnItemTapped(object? sender, Syncfusion.Maui.ListView.ItemTappedEventArgs e)
        {
            this.listView!.ResetSwipeItem();
            if (e.DataItem is ListViewInboxInfo mail)
            {
                mail.IsOpened = true;
            }
        }
    }

    /// <summary>
    /// Shows a filled star for a favourite mail, an outlined one otherwise.
    /// </summary>
    public class FavoriteConverter : FavoriteIconConverter
    {
    }

    /// <summary>
    /// Colours a favourite mail's star.
    /// </summary>
    public class FavoriteColorConverter : IValueConverter
    {
        /// <inheritdoc/>
        public object? Convert(object? value, Type targetType, object? parameter, CultureInfo culture)
        {
            return value is true ? Color.FromArgb("#FFB400") : Application.Current?.RequestedTheme == AppTheme.Dark ? Color.FromArgb("#E6E1E5") : Color.FromArgb("#49454F");
        }

        /// <inheritdoc/>
        public object? ConvertBack(object? value, Type targetType, object? parameter, CultureInfo culture) => value;
    }
}
