namespace Syncfusion.Maui.AIAssistView
{
    /// <summary>
    /// Who made a request or gave a response: a name and a picture.
    /// </summary>
    public class Profile
    {
        /// <summary>
        /// Gets or sets the name shown above the item.
        /// </summary>
        public string Name { get; set; } = string.Empty;

        /// <summary>
        /// Gets or sets the picture shown beside the item.
        /// </summary>
        public ImageSource? Avatar { get; set; }
    }
}
