using System.Collections.ObjectModel;

namespace SampleBrowser.Maui.DockLayout.SfDockLayout;

/// <summary>
/// A mail of the mailbox.
/// </summary>
/// <param name="From">Who sent it.</param>
/// <param name="Subject">Its subject.</param>
/// <param name="Received">When it came.</param>
public record Mail(string From, string Subject, DateTime Received);

/// <summary>
/// The mails that the mailbox sample lists.
/// </summary>
public class MailBoxViewModel
{
    /// <summary>
    /// Gets the mails of the inbox, newest first.
    /// </summary>
    public ObservableCollection<Mail> Mails { get; } = new ObservableCollection<Mail>
    {
        new Mail("Maria Jensen", "Quarterly report", new DateTime(2025, 1, 10, 9, 30, 0)),
        new Mail("Alex Sample", "Team lunch on Friday", new DateTime(2025, 1, 9, 16, 5, 0)),
        new Mail("Jordan Example", "Invoice 1042", new DateTime(2025, 1, 8, 11, 45, 0)),
        new Mail("Sam Taylor", "Design review notes", new DateTime(2025, 1, 7, 14, 20, 0)),
    };
}
