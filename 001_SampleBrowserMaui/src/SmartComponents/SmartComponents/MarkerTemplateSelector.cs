using SampleBrowser.Maui.SmartComponents.SmartComponents.Model;

namespace SampleBrowser.Maui.SmartComponents.SmartComponents
{
    /// <summary>
    /// Chooses the tooltip of a marker: the place's details when the marker has them, otherwise a
    /// dot colored by whether the place has contact details.
    /// </summary>
    public class MarkerTemplateSelector : DataTemplateSelector
    {
        /// <summary>Gets or sets the template of a place's details.</summary>
        public DataTemplate? DetailTemplate { get; set; }

        /// <summary>Gets or sets the template of a place with contact details.</summary>
        public DataTemplate? NormalTemplate { get; set; }

        /// <summary>Gets or sets the template of a place without contact details.</summary>
        public DataTemplate? OfflineTemplate { get; set; }

        /// <inheritdoc/>
        protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
        {
            return (item is CustomMarker { Colleges: not null } ? this.DetailTemplate : item is CustomMarker { HasData: true } ? this.NormalTemplate : this.OfflineTemplate)!;
        }
    }
}
