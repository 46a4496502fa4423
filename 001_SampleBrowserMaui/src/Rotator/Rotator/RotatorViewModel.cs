namespace SampleBrowser.Maui.Rotator.ViewModel
{
    /// <summary>
    /// A picture that the rotator shows.
    /// </summary>
    public class Model
    {
        /// <summary>
        /// Gets or sets the picture's file name.
        /// </summary>
        public string Image { get; set; } = string.Empty;
    }

    /// <summary>
    /// The pictures of the rotator sample.
    /// </summary>
    public class ViewModel
    {
        /// <summary>
        /// Gets the pictures, in the order the rotator shows them.
        /// </summary>
        public List<Model> ImageCollection { get; } = Enumerable.Range(1, 5).Select(number => new Model { Image = $"rotator_image{number}.png" }).ToList();
    }
}
