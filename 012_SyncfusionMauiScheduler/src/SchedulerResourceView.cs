using System.Collections;

namespace Syncfusion.Maui.Scheduler
{
    /// <summary>
    /// The resources of the scheduler and how their headers and columns are shown.
    /// </summary>
    public class SchedulerResourceView : Element
    {
        /// <summary>
        /// Identifies the <see cref="Resources"/> bindable property.
        /// </summary>
        public static readonly BindableProperty ResourcesProperty =
            BindableProperty.Create(nameof(Resources), typeof(IEnumerable), typeof(SchedulerResourceView), null);

        /// <summary>
        /// Identifies the <see cref="Mapping"/> bindable property.
        /// </summary>
        public static readonly BindableProperty MappingProperty =
            BindableProperty.Create(nameof(Mapping), typeof(SchedulerResourceMapping), typeof(SchedulerResourceView), null);

        /// <summary>
        /// Identifies the <see cref="HeaderTemplate"/> bindable property.
        /// </summary>
        public static readonly BindableProperty HeaderTemplateProperty =
            BindableProperty.Create(nameof(HeaderTemplate), typeof(DataTemplate), typeof(SchedulerResourceView), null);

        /// <summary>
        /// Identifies the <see cref="ResourceGroupType"/> bindable property.
        /// </summary>
        public static readonly BindableProperty ResourceGroupTypeProperty =
            BindableProperty.Create(nameof(ResourceGroupType), typeof(SchedulerResourceGroupType), typeof(SchedulerResourceView), SchedulerResourceGroupType.Resource);

        /// <summary>
        /// Identifies the <see cref="VisibleResourceCount"/> bindable property.
        /// </summary>
        public static readonly BindableProperty VisibleResourceCountProperty =
            BindableProperty.Create(nameof(VisibleResourceCount), typeof(int), typeof(SchedulerResourceView), -1);

        /// <summary>
        /// Gets or sets the resources: scheduler resources, or business objects read through
        /// <see cref="Mapping"/>.
        /// </summary>
        public IEnumerable? Resources
        {
            get => (IEnumerable?)this.GetValue(ResourcesProperty);
            set => this.SetValue(ResourcesProperty, value);
        }

        /// <summary>
        /// Gets or sets how business objects give the resources' fields.
        /// </summary>
        public SchedulerResourceMapping? Mapping
        {
            get => (SchedulerResourceMapping?)this.GetValue(MappingProperty);
            set => this.SetValue(MappingProperty, value);
        }

        /// <summary>
        /// Gets or sets the template of a resource's header; its binding context is the
        /// <see cref="SchedulerResource"/>.
        /// </summary>
        public DataTemplate? HeaderTemplate
        {
            get => (DataTemplate?)this.GetValue(HeaderTemplateProperty);
            set => this.SetValue(HeaderTemplateProperty, value);
        }

        /// <summary>
        /// Gets or sets whether resources or dates form the outer groups of columns in a days view.
        /// </summary>
        public SchedulerResourceGroupType ResourceGroupType
        {
            get => (SchedulerResourceGroupType)this.GetValue(ResourceGroupTypeProperty);
            set => this.SetValue(ResourceGroupTypeProperty, value);
        }

        /// <summary>
        /// Gets or sets how many resources fit the view at once; -1 fits them all.
        /// </summary>
        public int VisibleResourceCount
        {
            get => (int)this.GetValue(VisibleResourceCountProperty);
            set => this.SetValue(VisibleResourceCountProperty, value);
        }

        /// <summary>
        /// Makes the scheduler resources from <see cref="Resources"/>.
        /// </summary>
        /// <returns>The resources, in source order.</returns>
        internal List<SchedulerResource> CreateResources()
        {
            var resources = new List<SchedulerResource>();
            foreach (var item in this.Resources ?? Array.Empty<object>())
            {
                resources.Add(item as SchedulerResource ?? (this.Mapping ?? new SchedulerResourceMapping()).CreateResource(item));
            }

            return resources;
        }
    }
}
