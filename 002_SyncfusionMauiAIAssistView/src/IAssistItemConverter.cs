namespace Syncfusion.Maui.AIAssistView
{
    /// <summary>
    /// Converts between data objects and assist items.
    /// </summary>
    public interface IAssistItemConverter
    {
        /// <summary>
        /// Converts the data object to an assist item.
        /// </summary>
        /// <param name="data">The data object.</param>
        /// <param name="assistView">The assist view.</param>
        /// <returns>The assist item.</returns>
        IAssistItem ConvertToAssistItem(object data, SfAIAssistView assistView);

        /// <summary>
        /// Converts the assist item to a data object.
        /// </summary>
        /// <param name="item">The assist item.</param>
        /// <param name="assistView">The assist view.</param>
        /// <returns>The data object.</returns>
        object ConvertToData(object item, SfAIAssistView assistView);
    }
}
