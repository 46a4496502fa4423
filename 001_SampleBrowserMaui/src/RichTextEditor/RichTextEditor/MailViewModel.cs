using System.Collections.ObjectModel;

namespace SampleBrowser.Maui.RichTextEditor.RichTextEditor
{
    /// <summary>
    /// The mail being written in the getting-started sample: the addresses to choose recipients
    /// from, the recipients chosen and the mail's content.
    /// </summary>
    public class MailViewModel
    {
        private const string FollowUpMail =
            "<p>Hi team,</p>" +
            "<p>Thank you for joining yesterday's review of the <b>MAUI app</b>. As agreed, the next steps are:</p>" +
            "<ul><li>Finish the <i>offline sync</i> screens by Friday.</li><li>Run the accessibility checks on Android and iOS.</li>" +
            "<li>Share the release notes draft for comments.</li></ul>" +
            "<p>Please reply with any questions.</p><p>Regards,<br>Project lead</p>";

        /// <summary>
        /// Initializes a new instance of the <see cref="MailViewModel"/> class.
        /// </summary>
        /// <param name="mailContent">The mail's HTML content, or null for the follow-up mail.</param>
        public MailViewModel(string? mailContent)
        {
            MailContent = mailContent ?? FollowUpMail;
            MailAddresses = new ObservableCollection<MailAddress>
            {
                new MailAddress("anne.dodsworth@example.com", "People_Circle1.png"),
                new MailAddress("james.mcbride@example.com", "People_Circle2.png"),
                new MailAddress("kathryn.steele@example.com", "People_Circle3.png"),
                new MailAddress("laura.callahan@example.com", "People_Circle4.png"),
                new MailAddress("robert.king@example.com", "People_Circle5.png"),
            };
            SelectedToAddresses = new ObservableCollection<object> { MailAddresses[0] };
        }

        /// <summary>
        /// Gets the addresses that recipients are chosen from.
        /// </summary>
        public ObservableCollection<MailAddress> MailAddresses { get; }

        /// <summary>
        /// Gets or sets the recipients chosen.
        /// </summary>
        public ObservableCollection<object> SelectedToAddresses { get; set; }

        /// <summary>
        /// Gets or sets the mail's HTML content.
        /// </summary>
        public string MailContent { get; set; }
    }

    /// <summary>
    /// A mail address and the picture of its owner.
    /// </summary>
    /// <param name="MailId">The address.</param>
    /// <param name="ProfileImage">The picture's file name.</param>
    public record MailAddress(string MailId, string ProfileImage);
}
