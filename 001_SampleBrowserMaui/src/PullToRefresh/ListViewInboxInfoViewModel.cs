using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Microsoft.Maui.Graphics;
using Syncfusion.Maui.Core;

namespace SampleBrowser.Maui.PullToRefresh
{
    /// <summary>
    /// View model for managing inbox information in the Syncfusion MAUI application.
    /// </summary>
    /// <remarks>
    /// This class implements the <see cref="INotifyPropertyChanged"/> interface to notify the UI of changes in the inbox list.
    /// </remarks>
    public class ListViewInboxInfoViewModel : INotifyPropertyChanged
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ListViewInboxInfoViewModel"/> class.
        /// </summary>
        public ListViewInboxInfoViewModel()
        {
            // Starts empty so the list view binds to a non-null source. Items added later show up
            // through collection notifications, but assigning a new collection to InboxInfos
            // raises no change event, so the view would keep the old one.
            InboxInfos = new ObservableCollection<InboxInfo>();
        }

        /// <summary>
        /// Occurs when a property value changes.
        /// </summary>
        public event PropertyChangedEventHandler? PropertyChanged;

        /// <summary>
        /// Gets or sets the collection of inbox information.
        /// </summary>
        /// <value>
        /// An <see cref="ObservableCollection{InboxInfo}"/> representing the collection of inbox information.
        /// </value>
        public ObservableCollection<InboxInfo> InboxInfos { get; set; }
    }

    /// <summary>
    /// Model class for the Inbox app.
    /// </summary>
    /// <remarks>
    /// This class is used to store the individual inbox data from the app.
    /// </remarks>
    public class InboxInfo : INotifyPropertyChanged
    {
        /// <summary>
        /// Each setter below always raises PropertyChanged, even when the value is unchanged.
        /// Setting IsOpened to its current value still re-runs the font and opacity converters
        /// bound to it.
        /// </summary>
        private Color? _avatarBackgroundColor;
        private string? _profileName;
        private Color? _avatarTextColor;
        private string? _name;
        private bool _isOpened;
        private string? _subject;
        private string? _description;
        /// <summary>
        /// Date defaults to DateTime.MinValue until it is set, and the date converter in the item
        /// template formats whatever value it holds.
        /// </summary>
        private DateTime _date;
        private bool _isAttached;
        private bool _isImportant;

        /// <summary>
        /// Occurs when a property value changes.
        /// </summary>
        public event PropertyChangedEventHandler? PropertyChanged;

        /// <summary>
        /// Gets or sets the avatar background color of the sender.
        /// </summary>
        public Color? AvatarBackgroundColor
        {
            get
            {
                return _avatarBackgroundColor;
            }
            set
            {
                _avatarBackgroundColor = value;
                // Drives the Border background behind the initials. A null color leaves that
                // binding without a usable value.
                NotifyPropertyChanged(nameof(AvatarBackgroundColor));
            }
        }

        /// <summary>
        /// Gets or sets the name of the person.
        /// </summary>
        /// <value>
        /// A string representing the name of the person.
        /// </value>
        public string? ProfileName
        {
            get
            {
                return _profileName;
            }
            set
            {
                _profileName = value;
                // Shown as the avatar text inside a 40x40 circle, so longer values are clipped by
                // the border.
                NotifyPropertyChanged(nameof(ProfileName));
            }
        }

        /// <summary>
        /// Gets or sets the avatar text color.
        /// </summary>
        public Color? AvatarTextColor
        {
            get
            {
                return _avatarTextColor;
            }
            set
            {
                _avatarTextColor = value;
                NotifyPropertyChanged(nameof(AvatarTextColor));
            }
        }

        /// <summary>
        /// Gets or sets the name of the sender.
        /// </summary>
        public string? Name
        {
            get
            {
                return _name;
            }
            set
            {
                _name = value;
                NotifyPropertyChanged(nameof(Name));
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the inbox item is opened.
        /// </summary>
        public bool IsOpened
        {
            get
            {
                return _isOpened;
            }
            set
            {
                _isOpened = value;
                // One flag drives both the bold weight of the name and date and the opacity of the
                // subject, so a single change re-styles three labels.
                NotifyPropertyChanged(nameof(IsOpened));
            }
        }

        /// <summary>
        /// Gets or sets the subject of the inbox information.
        /// </summary>
        /// <value>
        /// A string representing the subject of the inbox information.
        /// </value>
        public string? Subject
        {
            get
            {
                return _subject;
            }
            set
            {
                _subject = value;
                NotifyPropertyChanged(nameof(Subject));
            }
        }

        /// <summary>
        /// Gets or sets the description of the inbox item.
        /// </summary>
        public string? Description
        {
            get
            {
                return _description;
            }
            set
            {
                _description = value;
                NotifyPropertyChanged(nameof(Description));
            }
        }

        /// <summary>
        /// Gets or sets the date of the inbox information.
        /// </summary>
        public DateTime Date
        {
            get
            {
                return _date;
            }

            set
            {
                _date = value;
                // Changing Date updates the date label only. The list's date grouping is not
                // redone by this notification alone.
                NotifyPropertyChanged(nameof(Date));
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the inbox item is attached.
        /// </summary>
        public bool IsAttached
        {
            get
            {
                return _isAttached;
            }

            set
            {
                _isAttached = value;
                // Toggles the visibility of the "Attachment" label in the right column. When it is
                // hidden, that row of the right column collapses.
                NotifyPropertyChanged(nameof(IsAttached));
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the inbox is marked as important.
        /// </summary>
        /// <value><c>true</c> if the inbox is important; otherwise, <c>false</c>.</value>
        public bool IsImportant
        {
            get
            {
                return _isImportant;
            }
            set
            {
                _isImportant = value;
                // Toggles the "Important" label in the third row of the right column.
                NotifyPropertyChanged(nameof(IsImportant));
            }
        }

        /// <summary>
        /// Raises the <see cref="PropertyChanged"/> event for the given property.
        /// </summary>
        /// <param name="propertyName">The name of the changed property.</param>
        private void NotifyPropertyChanged(string propertyName)
        {
            // Reads the event once through the null-conditional operator, so raising it with no
            // subscribers does nothing, and a handler removed at the same moment cannot cause a
            // null call.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
