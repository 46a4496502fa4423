namespace SampleBrowser.Maui.TreeView
{
    /// <summary>
    /// The view of a tree view item: a view on the left, such as an icon, beside the name label.
    /// </summary>
    public class HierarchyItemView : Grid
    {
        /// <summary>
        /// Identifies the <see cref="LeftView"/> bindable property.
        /// </summary>
        public static readonly BindableProperty LeftViewProperty =
            BindableProperty.Create(nameof(LeftView), typeof(View), typeof(HierarchyItemView), null, propertyChanged: OnLeftViewChanged);

        /// <summary>
        /// Identifies the <see cref="NameLabel"/> bindable property.
        /// </summary>
        public static readonly BindableProperty NameLabelProperty =
            BindableProperty.Create(nameof(NameLabel), typeof(View), typeof(HierarchyItemView), null, propertyChanged: OnNameLabelChanged);

        /// <summary>
        /// Initializes a new instance of the <see cref="HierarchyItemView"/> class.
        /// </summary>
        public HierarchyItemView()
        {
            this.ColumnDefinitions.Add(new ColumnDefinition(GridLength.Auto));
            this.ColumnDefinitions.Add(new ColumnDefinition(GridLength.Star));
        }

        /// <summary>
        /// Gets or sets the view on the left.
        /// </summary>
        public View? LeftView
        {
            get => (View?)this.GetValue(LeftViewProperty);
            set => this.SetValue(LeftViewProperty, value);
        }

        /// <summary>
        /// Gets or sets the view that shows the item's name, right of the left view.
        /// </summary>
        public View? NameLabel
        {
            get => (View?)this.GetValue(NameLabelProperty);
            set => this.SetValue(NameLabelProperty, value);
        }

        private static void OnLeftViewChanged(BindableObject bindable, object oldValue, object newValue)
        {
            ((HierarchyItemView)bindable).Place((View?)oldValue, (View?)newValue, 0);
        }

        private static void OnNameLabelChanged(BindableObject bindable, object oldValue, object newValue)
        {
            ((HierarchyItemView)bindable).Place((View?)oldValue, (View?)newValue, 1);
        }

        private void Place(View? oldView, View? newView, int column)
        {
            if (oldView != null)
            {
                this.Remove(oldView);
            }

            if (newView != null)
            {
                this.Add(newView, column, 0);
            }
        }
    }
}
