using Microsoft.Maui.Controls;
using Syncfusion.Maui.Kanban.Internals;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;

namespace Syncfusion.Maui.Kanban
{
    /// <summary>
    /// Defines a column in the Kanban board.
    /// </summary>
    public class KanbanColumn : Element, INotifyPropertyChanged
    {
        #region Bindable Properties

        /// <summary>
        /// Identifies the <see cref="MinimumLimit"/> dependency property.
        /// </summary>
        public static readonly BindableProperty MinimumLimitProperty =
            BindableProperty.Create(nameof(MinimumLimit), typeof(int), typeof(KanbanColumn), -1);

        /// <summary>
        /// Identifies the <see cref="MaximumLimit"/> dependency property.
        /// </summary>
        public static readonly BindableProperty MaximumLimitProperty =
            BindableProperty.Create(nameof(MaximumLimit), typeof(int), typeof(KanbanColumn), int.MaxValue);

        /// <summary>
        /// Identifies the <see cref="Categories"/> dependency property.
        /// </summary>
        public static readonly BindableProperty CategoriesProperty =
            BindableProperty.Create(nameof(Categories), typeof(List<object>), typeof(KanbanColumn), null);

        /// <summary>
        /// Identifies the <see cref="Title"/> dependency property.
        /// </summary>
        public static readonly BindableProperty TitleProperty =
            BindableProperty.Create(nameof(Title), typeof(string), typeof(KanbanColumn), null);

        /// <summary>
        /// Identifies the <see cref="IsExpanded"/> dependency property.
        /// </summary>
        public static readonly BindableProperty IsExpandedProperty =
            BindableProperty.Create(nameof(IsExpanded), typeof(bool), typeof(KanbanColumn), null, defaultBindingMode: BindingMode.TwoWay, defaultValueCreator: (bindable) =>
            {
                // A creator rather than a plain default keeps the default true without boxing it
                // into the registration; the two-way mode lets a bound source see the column being
                // collapsed or expanded.
                return true;
            });

        /// <summary>
        /// Identifies the <see cref="AllowDrag"/> dependency property.
        /// </summary>
        public static readonly BindableProperty AllowDragProperty =
            BindableProperty.Create(nameof(AllowDrag), typeof(bool), typeof(KanbanColumn), null, defaultBindingMode: BindingMode.TwoWay, defaultValueCreator: (bindable) =>
            {
                return true;
            });

        /// <summary>
        /// Identifies the <see cref="AllowDrop"/> dependency property.
        /// </summary>
        public static readonly BindableProperty AllowDropProperty =
            BindableProperty.Create(nameof(AllowDrop), typeof(bool), typeof(KanbanColumn), null, defaultBindingMode: BindingMode.TwoWay, defaultValueCreator: (bindable) =>
            {
                return true;
            });

        /// <summary>
        /// Identifies the <see cref="ErrorBarSettings"/> dependency property.
        /// </summary>
        public static readonly BindableProperty ErrorBarSettingsProperty =
           BindableProperty.Create(nameof(ErrorBarSettings), typeof(KanbanErrorBarSettings), typeof(KanbanColumn), null, defaultBindingMode: BindingMode.TwoWay, propertyChanged: OnErrorBarSettingsChanged, defaultValueCreator: (bindable) =>
           {
               return null;
           });

        /// <summary>
        /// Identifies the <see cref="PlaceholderStyle"/> dependency property.
        /// </summary>
        public static readonly BindableProperty PlaceholderStyleProperty =
          BindableProperty.Create(nameof(PlaceholderStyle), typeof(KanbanPlaceholderStyle), typeof(KanbanColumn), null, defaultBindingMode: BindingMode.TwoWay, propertyChanged: OnPlaceholderStylePropertyChanged, defaultValueCreator: (bindable) =>
          {
              return null;
          });

        /// <summary>
        /// Identifies the <see cref="Background"/> dependency property.
        /// </summary>
        public static readonly BindableProperty BackgroundProperty =
        BindableProperty.Create(nameof(Background), typeof(Brush), typeof(KanbanColumn), null, defaultBindingMode: BindingMode.TwoWay, defaultValueCreator: (bindable) =>
        {
            return null;
        });

        /// <summary>
        /// Identifies the <see cref="NoCardTemplate"/> dependency property.
        /// </summary>
        public static readonly BindableProperty NoCardTemplateProperty =
        BindableProperty.Create(nameof(NoCardTemplate), typeof(DataTemplate), typeof(KanbanColumn), null, defaultBindingMode: BindingMode.TwoWay);
        #endregion Bindable Properties

        #region Fields

        /// <summary>
        /// Set only by the owning board through the internal Kanban setter, which raises a change
        /// notice on every assignment.
        /// </summary>
        SfKanban? kanban;
        /// <summary>
        /// Backing field for ItemsCount; only the internal setter changes it, so the count is never
        /// set from outside the assembly.
        /// </summary>
        int itemsCount;

        #endregion Fields

        #region Constructor
        /// <summary>
        /// Initializes a new instance of the <see cref="KanbanColumn"/> class.
        /// </summary>
        public KanbanColumn()
        {
            // Each column gets its own list so that columns never share one default collection
            // through the bindable property.
            Categories = new List<object>();
        }

        #endregion Constructor

        #region Properties

        /// <summary>
        /// Gets or sets the minimum limit value of the <see cref="KanbanColumn"/>.
        /// </summary>
        /// <value>It accepts only integer value. Default value of this property is -1</value>
        public int MinimumLimit
        {
            get { return (int)GetValue(MinimumLimitProperty); }
            set { SetValue(MinimumLimitProperty, value); }
        }

        /// <summary>
        /// Gets or sets the maximum limit value of the <see cref="KanbanColumn"/>.
        /// </summary>
        /// <value>It accepts only integer value. Default value of this property is  <see cref="int.MaxValue"/></value>
        public int MaximumLimit
        {
            get { return (int)GetValue(MaximumLimitProperty); }
            set { SetValue(MaximumLimitProperty, value); }
        }

        /// <summary>
        /// Gets the item count of the <see cref="KanbanColumn"/>.
        /// </summary>
        public int ItemsCount
        {
            get => itemsCount;
            internal set {
                // Notifies only on a real change, so repeated updates with the same count raise no
                // PropertyChanged event.
                if (itemsCount != value)
                {
                    itemsCount = value;
                    OnPropertyChanged(nameof(ItemsCount));
                }
            }
        }

        /// <summary>
        /// Gets or sets the collection of categories associated with the <see cref="KanbanColumn"/>.
        /// </summary>
        /// <value>It accepts collection of <see cref="object"/>. Default value of this property is an empty collection.</value>
        [TypeConverter(typeof(CategoryTypeConverter))]
        public List<object> Categories
        {
            get { return (List<object>)GetValue(CategoriesProperty); }
            set { SetValue(CategoriesProperty, value); }
        }

        /// <summary>
        /// Gets or sets the title of the <see cref="KanbanColumn"/>.
        /// </summary>
        /// <value>It accepts any <see cref="string"/> value. Default value of this property is null.</value>
        public string Title
        {
            get { return (string)GetValue(TitleProperty); }
            set { SetValue(TitleProperty, value); }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the <see cref="KanbanColumn"/> UI will be expanded.
        /// </summary>
        /// <value>It accepts only boolean value and the default value of this property is true.</value>
        public bool IsExpanded
        {
            get { return (bool)GetValue(IsExpandedProperty); }
            set { SetValue(IsExpandedProperty, value); }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the <see cref="KanbanColumn"/> can be dragged to another column.
        /// </summary>
        /// <value>It accepts only boolean value. Default value of this property is true.</value>
        public bool AllowDrag
        {
            get { return (bool)GetValue(AllowDragProperty); }
            set { SetValue(AllowDragProperty, value); }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the <see cref="KanbanColumn"/> can drop the <see cref="KanbanCard"/> from another column.
        /// </summary>
        /// <value>It accepts only boolean value. Default value of this property is true.</value>
        public bool AllowDrop
        {
            get { return (bool)GetValue(AllowDropProperty); }
            set { SetValue(AllowDropProperty, value); }
        }

        /// <summary>
        /// Gets or sets the settings to customize the appearance of the <see cref="KanbanErrorBar"/>.
        /// </summary>
        public KanbanErrorBarSettings ErrorBarSettings
        {
            get { return (KanbanErrorBarSettings)GetValue(ErrorBarSettingsProperty); }
            set { SetValue(ErrorBarSettingsProperty, value); }
        }

        /// <summary>
        /// Gets or sets the placeholder style that customizes the appearance of the <see cref="KanbanPlaceholder"/>.
        /// </summary>
        public KanbanPlaceholderStyle PlaceholderStyle
        {
            get { return (KanbanPlaceholderStyle)GetValue(PlaceholderStyleProperty); }
            set { SetValue(PlaceholderStyleProperty, value); }
        }

        /// <summary>
        /// Gets or sets background color of the <see cref="KanbanColumn"/> in the Kanban board.
        /// </summary>
        public Brush Background
        {
            get { return (Brush)GetValue(BackgroundProperty); }
            set { SetValue(BackgroundProperty, value); }
        }

        /// <summary>
        /// Gets or sets the No Card template that displays when the Kanban column has no items.
        /// </summary>
        /// <value>Accepts DataTemplate which displays in the column when it has no cards. Default value of this property is null.</value>
        public DataTemplate NoCardTemplate
        {
            get { return (DataTemplate)GetValue(NoCardTemplateProperty); }
            set { SetValue(NoCardTemplateProperty, value);}
        }

        /// <summary>
        /// Gets the instance of the <see cref="SfKanban"/>.
        /// </summary>
        [Browsable(false)]
        public SfKanban? Kanban
        {
            get
            {
                return kanban;
            }
            internal set
            {
                kanban = value;
                OnPropertyChanged(nameof(Kanban));
            }
        }

        /// <summary>
        /// Gets or sets the KanbanColumnView
        /// </summary>
        internal KanbanColumnView? ColumnView { get; set; }

        #endregion Properties

        #region Methods
        internal void UpdateColumnView(IKanbanInfo info, ObservableCollection<object>? source)
        {
            // The column view is built lazily on first update and reused afterwards; Dispose
            // clears it so the next update builds a fresh one.
            if (ColumnView == null)
            {
                ColumnView = new KanbanColumnView(info, this);
            }

            // A null source leaves the current items in place rather than clearing them.
            if (source != null && ColumnView.ExpandedView != null && ColumnView.ExpandedView.ItemsView != null)
            {
                ColumnView.ExpandedView.ItemsView.ItemsSource = source;
            }

            // A null background is skipped here, so clearing Background after the view exists does
            // not reset the drawn colour through this path.
            if(Background != null)
            {
                ApplyBackground();
            }

            // The empty-column view is refreshed only when a template is set; with none, no
            // template view is created.
            if (NoCardTemplate != null)
            {
                ColumnView?.ExpandedView?.UpdateNoCardTemplateView();
            }
        }

        internal void ApplyBackground()
        {
            ColumnView?.UpdateColumnBackground();
        }

        /// <summary>
        /// Order matters: categories and views are released before the owning board reference is
        /// cleared, and the style and template are cleared last so their change handlers run on a
        /// column that no longer has a view.
        /// </summary>
        internal void Dispose()
        {
            if(Categories != null)
            {
                Categories.Clear();
            }

            if(ColumnView != null)
            {
                ColumnView.Handler?.DisconnectHandler();
                ColumnView = null;
            }

            if(this.Kanban != null)
            {
                // Disconnecting the board's handler here affects the whole board, not just this
                // column.
                this.Kanban.Handler?.DisconnectHandler();
                this.Kanban = null;
            }

            if (PlaceholderStyle != null)
            {
                PlaceholderStyle.Handler?.DisconnectHandler();
                PlaceholderStyle = null;
            }

            if (Background != null)
            {
                Background = null;
            }

            if (NoCardTemplate != null)
            {
                NoCardTemplate = null;
            }
        }

        static void OnErrorBarSettingsChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var view = (KanbanColumn)bindable;
            // The cast throws for a non-column bindable before this check is reached, so the check
            // only covers a null bindable.
            if (view == null)
            {
                return;
            }

            // Only a non-null new settings object inherits the column's binding context; a
            // replaced old one keeps whatever context it had.
            if (newValue is KanbanErrorBarSettings settings)
            {
                BindableObject.SetInheritedBindingContext(settings, view.BindingContext);
            }
        }

        /// <summary>
        /// Keeps the error bar settings and placeholder style bound to the same context as the
        /// column after it changes.
        /// </summary>
        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();
            if (this.ErrorBarSettings != null)
            {
                BindableObject.SetInheritedBindingContext(this.ErrorBarSettings, this.BindingContext);
            }

            if (this.PlaceholderStyle != null)
            {
                BindableObject.SetInheritedBindingContext(this.PlaceholderStyle, this.BindingContext);
            }
        }

        static void OnPlaceholderStylePropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var column = (KanbanColumn)bindable;
            if (column == null)
            {
                return;
            }

            // Mirrors the error bar handler so a newly assigned style binds against the column's
            // current context.
            if (newValue is KanbanPlaceholderStyle placeholderStyle)
            {
                BindableObject.SetInheritedBindingContext(placeholderStyle, column.BindingContext);
            }
        }

        #endregion Methods
    }
}
