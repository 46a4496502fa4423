using System.Collections.ObjectModel;

namespace SampleBrowser.Maui.NavigationDrawer.NavigationDrawer
{
    /// <summary>
    /// A mail of the inbox, as a mail row shows it.
    /// </summary>
    public class MailInfo
    {
        /// <summary>Gets or sets the file name of the sender's picture.</summary>
        public string? Image { get; set; }

        /// <summary>Gets or sets the sender's initials, shown over the picture.</summary>
        public string? ProfileName { get; set; }

        /// <summary>Gets or sets the sender's name.</summary>
        public string? Name { get; set; }

        /// <summary>Gets or sets the subject.</summary>
        public string? Subject { get; set; }

        /// <summary>Gets or sets the first words of the mail.</summary>
        public string? Description { get; set; }

        /// <summary>Gets or sets when the mail came.</summary>
        public DateTime Date { get; set; }

        /// <summary>Gets or sets a value indicating whether the mail has attachments.</summary>
        public bool IsAttached { get; set; }

        /// <summary>Gets or sets a value indicating whether the mail is marked important.</summary>
        public bool IsImportant { get; set; }
    }

    /// <summary>
    /// The mails that the navigation drawer samples list in their main view.
    /// </summary>
    public class InboxViewModel
    {
        /// <summary>
        /// Gets the mails of the inbox, newest first.
        /// </summary>
        public ObservableCollection<MailInfo> Mails { get; } = new ObservableCollection<MailInfo>
        {
            new MailInfo { Image = "people_circle1.png", ProfileName = "MJ", Name = "Maria Jensen", Subject = "Quarterly report", Description = "Here are the figures for the last quarter.", Date = new DateTime(2025, 1, 10, 9, 30, 0), IsAttached = true },
            new MailInfo { Image = "people_circle2.png", ProfileName = "AS", Name = "Alex Sample", Subject = "Team lunch on Friday", Description = "Shall we meet at noon?", Date = new DateTime(2025, 1, 9, 16, 5, 0), IsImportant = true },
            new MailInfo { Image = "people_circle3.png", ProfileName = "JE", Name = "Jordan Example", Subject = "Invoice 1042", Description = "Please find the invoice for December.", Date = new DateTime(2025, 1, 8, 11, 45, 0), IsAttached = true, IsImportant = true },
        };
    }
}
