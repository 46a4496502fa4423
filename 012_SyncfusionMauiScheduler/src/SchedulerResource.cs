namespace Syncfusion.Maui.Scheduler
{
    /// <summary>
    /// A resource (a person, a room) that appointments belong to and that the scheduler groups
    /// them by.
    /// </summary>
    public class SchedulerResource
    {
        /// <summary>
        /// Gets or sets the resource's name.
        /// </summary>
        public string Name { get; set; } = string.Empty;

        /// <summary>
        /// Gets or sets the identifier that appointments name the resource by.
        /// </summary>
        public object Id { get; set; } = string.Empty;

        /// <summary>
        /// Gets or sets the brush behind the resource's header.
        /// </summary>
        public Brush Background { get; set; } = Brush.LightGray;

        /// <summary>
        /// Gets or sets the colour of the resource's header text.
        /// </summary>
        public Color Foreground { get; set; } = Colors.Black;

        /// <summary>
        /// Gets the business object the resource was made from, or null when the source holds
        /// scheduler resources.
        /// </summary>
        public object? DataItem { get; internal set; }
    }

    /// <summary>
    /// Names the properties of a business object that give a resource's fields.
    /// </summary>
    public class SchedulerResourceMapping
    {
        /// <summary>Gets or sets the property that gives the name.</summary>
        public string? Name { get; set; }

        /// <summary>Gets or sets the property that gives the identifier.</summary>
        public string? Id { get; set; }

        /// <summary>Gets or sets the property that gives the background brush.</summary>
        public string? Background { get; set; }

        /// <summary>Gets or sets the property that gives the text colour.</summary>
        public string? Foreground { get; set; }

        /// <summary>
        /// Makes the resource that a business object stands for.
        /// </summary>
        /// <param name="item">The business object.</param>
        /// <returns>The resource, with the object as its data item.</returns>
        internal SchedulerResource CreateResource(object item)
        {
            object? Read(string? name) => string.IsNullOrEmpty(name) ? null : item.GetType().GetProperty(name)?.GetValue(item);
            var resource = new SchedulerResource
            {
                DataItem = item,
                Name = Read(this.Name)?.ToString() ?? string.Empty,
                Id = Read(this.Id) ?? item,
            };
            if (Read(this.Background) is Brush brush)
            {
                resource.Background = brush;
            }
            else if (Read(this.Background) is Color background)
            {
                resource.Background = new SolidColorBrush(background);
            }

            if (Read(this.Foreground) is Color foreground)
            {
                resource.Foreground = foreground;
            }

            return resource;
        }
    }
}
