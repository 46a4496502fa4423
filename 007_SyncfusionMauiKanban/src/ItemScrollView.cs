namespace Syncfusion.Maui.Kanban
{
    /// <summary>
    /// Represents the class for the scrollable container that contains the card item layout in the Kanban view.
    /// </summary>
    internal class ItemScrollView : Microsoft.Maui.Controls.ScrollView
    {
        /// <summary>
        /// Holds the reference to the card item layout.
        /// </summary>
        private CardItemLayout? cardItemLayout;

        /// <summary>
        /// Holds the reference to the placeholder view.
        /// </summary>
        private KanbanPlaceholderView? placeholderView;

        /// <summary>
        /// Holds the reference to the kanban info.
        /// </summary>
        private WeakReference<IKanbanInfo>? kanbanInfo;
        /// <summary>
        /// Gets or sets the items for the card items views.
        /// </summary>
        public ObservableCollection<object> ItemsSource
        {
            get { return (ObservableCollection<object>)GetValue(ItemsSourceProperty); }
            set { SetValue(ItemsSourceProperty, value); }
        }

        /// <summary>
        /// Gets or sets the column background for the Kanban columns.
        /// </summary>
        public Brush ColumnBackground
        {
            get { return (Brush)GetValue(ColumnBackgroundProperty); }
            set { SetValue(ColumnBackgroundProperty, value); }
        }

        /// <summary>
        /// Gets or sets the text color for the no items found message.
        /// </summary>
        public Color NoItemTextColor
        {
            get { return (Color)GetValue(NoItemTextColorProperty); }
            set { SetValue(NoItemTextColorProperty, value); }
        }

        /// <summary>
        /// Identifies the <see cref="ItemsSource"/> dependency property.
        /// </summary>
        public static readonly BindableProperty ItemsSourceProperty =
            BindableProperty.Create(
                nameof(ItemsSource),
                typeof(ObservableCollection<object>),
                typeof(ItemScrollView),
                defaultValueCreator: (bindable) => { return new ObservableCollection<object>(); },
                propertyChanged: OnItemsSourcePropertyChanged,
                defaultBindingMode: BindingMode.OneWay);

        /// <summary>
        /// Identifies the <see cref="ColumnBackground"/> dependency property.
        /// </summary>
        internal static readonly BindableProperty ColumnBackgroundProperty =
            BindableProperty.Create(
                nameof(ColumnBackground),
                typeof(Brush),
                typeof(ItemScrollView),
                defaultValueCreator: ColumnBackgroundDefaultValueCreator);

        /// <summary>
        /// Identifies the <see cref="NoItemTextColor"/> dependency property.
        /// </summary>
        internal static readonly BindableProperty NoItemTextColorProperty =
            BindableProperty.Create(
                nameof(NoItemTextColor),
                typeof(Color),
                typeof(ItemScrollView),
                defaultValueCreator: NoItemTextColorDefaultValueCreator);

        /// <summary>
        /// Gets or sets the card item layout.
        /// </summary>
        internal CardItemLayout? CardItemLayout
        {
            get { return cardItemLayout; }
            set
            {
                if (cardItemLayout != value)
                {
                    cardItemLayout = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the kanban info.
        /// </summary>
        internal IKanbanInfo? KanbanInfo
        {
            get
            {
                if (kanbanInfo != null && kanbanInfo.TryGetTarget(out var target))
                {
                    return target;
                }

                return null;
            }

            set
            {
                kanbanInfo = value == null
                    ? null
                    : new WeakReference<IKanbanInfo>(value);
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ItemScrollView"/> class.
        /// </summary>
        internal ItemScrollView(IKanbanInfo kanbanInfo)
        {
            // The theme is set up before anything else, so the background binding and the dynamic
            // resources exist before the card layout is created.
            InitializeTheme();

            KanbanInfo = kanbanInfo;
            Padding = new Thickness(12);
            // The layout starts with the ItemsSource collection produced by the default value
            // creator; a later change of ItemsSource reaches it through UpdateItemSource.
            CardItemLayout = new CardItemLayout(kanbanInfo, ItemsSource ?? new ObservableCollection<object>());
            CardItemLayout.IgnoreSafeArea = true;
            Content = CardItemLayout;
        }

        /// <summary>
        /// Updates the item collection in the card item layout.
        /// </summary>
        internal void UpdateItemSource()
        {
            CardItemLayout?.UpdateItemSource(ItemsSource);
        }

        /// <summary>
        /// Updates the card item at the specified index within the card collection.
        /// </summary>
        internal void UpdateCardItemView(object cardDetails, bool isDragged, int newIndex = -1)
        {
            CardItemLayout?.UpdateCardItemView(cardDetails, isDragged, newIndex);
        }

        /// <summary>
        /// Clears all the card item views within the card collection.
        /// </summary>
        internal void ClearCardItemViews()
        {
            // With no children there is no attached layout to clear, so the call is skipped.
            if (CardItemLayout == null || ((IVisualTreeElement)this).GetVisualChildren().Count == 0)
            {
                return;
            }
            CardItemLayout.ClearCardItemViews();
        }

        /// <summary>
        /// Gets the actual child position with respect to the drag event arguments.
        /// </summary>
        internal Point? GetActualChildPosition(DragEventArgs e)
        {
            // The position is taken relative to this scroll view, so callers receive coordinates
            // in the lane's own space.
            var point = e.GetPosition(this);

            if (point.HasValue)
            {
                return new Point(point.Value.X, point.Value.Y);
            }

            return null;
        }

        /// <summary>
        /// Gets the child position with respect to the drag starting event arguments.
        /// </summary>
        internal Point? GetActualChildPosition(DragStartingEventArgs e)
        {
            var point = e.GetPosition(this);

            if (point.HasValue)
            {
                return new Point(point.Value.X, point.Value.Y);
            }

            return null;
        }

        /// <summary>
        /// Removes a card item view from the card item collection.
        /// </summary>
        internal void RemoveCardView(CardItemView view, Point position, bool isDragged)
        {
            CardItemLayout?.RemoveCardItemView(view, position, isDragged);
        }

        /// <summary>
        /// Removes the dragged card item view from the card item collection.
        /// </summary>
        internal void RemoveDraggedCardView(CardItemView view)
        {
            CardItemLayout?.RemoveDraggedCardView(view);
        }

        /// <summary>
        /// Removes the placeholder view from the card item collection.
        /// </summary>
        internal void RemovePlaceholderView()
        {
            CardItemLayout?.RemovePlaceholderView();

            UpdateItemScrollableContentView();
        }

        /// <summary>
        /// Adds a card view into the card item collection.
        /// </summary>
        internal void AddCardView(CardItemView view, Point position, bool isDragged)
        {
            CardItemLayout?.AddCardItemView(view, position, isDragged);
        }

        /// <summary>
        /// Resets the card view in the card item collection.
        /// </summary>
        internal void ResetCardItemView(CardItemView dragView, int position)
        {
            CardItemLayout?.ResetCardItemView(dragView, position);
        }

        /// <summary>
        /// Gets the card views count in the card item collection.
        /// </summary>
        internal int GetItemViewsCount()
        {
            return CardItemLayout?.GetCardItemsCount() ?? 0;
        }

        /// <summary>
        /// Updates the no cards count message in the no card item view.
        /// </summary>
        internal void UpdateNoCardsCountText(int count)
        {
            CardItemLayout?.UpdateNoCardsCountText(count);
        }

        /// <summary>
        /// Updates the no card template view in the card item layout.
        /// </summary>
        internal void UpdateNoCardTemplateView(DataTemplate? noCardTemplate, object? noCardViewModel)
        {
            CardItemLayout?.UpdateNoCardTemplateView(noCardTemplate, noCardViewModel);
        }

        /// <summary>
        /// Resets the existing card item view based on the provided active information, not involving restoring animation.
        /// </summary>
        internal void ResetCardItemView(CardItemView dragView, bool canAnimate)
        {
            CardItemLayout?.ResetCardItemView(dragView, canAnimate);
        }

        /// <summary>
        /// Computes the current card index based on the provided drag event arguments and placeholder card availability.
        /// </summary>
        internal int GetCurrentCardIndex(Point position)
        {
            // The true argument tells the layout to take the placeholder card into account; -1
            // means there is no layout.
            return CardItemLayout?.GetCurrentCardIndex(position, true) ?? -1;
        }

        /// <summary>
        /// Returns the tapped card index.
        /// </summary>
        internal int GetTappedCardIndex(object cardDetails)
        {
            return CardItemLayout?.GetTappedCardIndex(cardDetails) ?? -1;
        }

        /// <summary>
        /// Updates the multi category placeholder.
        /// </summary>
        internal void UpdateMultiCategoryPlaceholderView(KanbanColumn column, bool canShow)
        {
            // The layout's placeholder is refreshed for the column before deciding which content
            // the scroll view shows.
            CardItemLayout?.UpdatePlaceholderView(column);

            if (canShow)
            {
                // The placeholder view is created once and reused while it stays visible; hiding
                // it drops the reference, so the next show builds a fresh one for the current
                // column.
                placeholderView ??= new KanbanPlaceholderView(KanbanInfo, canShow)
                {
                    ActualColumn = column
                };

                // When PageView is scrolled to new page, the children of view gets cleared.
                if (!((IVisualTreeElement)this).GetVisualChildren().Contains(placeholderView))
                {
                    // Showing the placeholder replaces the card layout as Content;
                    // UpdateItemScrollableContentView puts the layout back.
                    Content = placeholderView;
                }
            }
            else
            {
                // The card layout has to be restored as Content before the placeholder reference
                // is dropped.
                UpdateItemScrollableContentView();
                placeholderView = null;
            }
        }

        /// <summary>
        /// Updates the card item views in the card item layout.
        /// </summary>
        internal void UpdateCardItemViews()
        {
            if (((IVisualTreeElement)this).GetVisualChildren().Count == 0)
            {
                return;
            }

            // Only CardItemLayout children are refreshed; when the placeholder is the content,
            // nothing is refreshed.
            foreach (var child in ((IVisualTreeElement)this).GetVisualChildren())
            {
                if (child is CardItemLayout cardLayout)
                {
                    cardLayout.UpdateCardItemViews();
                }
            }
        }

        /// <summary>
        /// Disposes the resources used in the <see cref="ItemScrollView"/> class.
        /// </summary>
        internal void Dispose()
        {
            // Content may be the placeholder rather than the card layout, so its handler is
            // disconnected on its own.
            var cardLayout = Content;
            if (cardLayout != null)
            {
                cardLayout.Handler?.DisconnectHandler();
            }

            if (CardItemLayout != null)
            {
                // The layout is disposed before its handler is disconnected and the reference
                // cleared.
                CardItemLayout.Dispose();
                CardItemLayout.Handler?.DisconnectHandler();
                CardItemLayout = null;
            }

            if (placeholderView != null)
            {
                placeholderView.Handler?.DisconnectHandler();
                placeholderView = null;
            }

            if (ItemsSource != null)
            {
                // Clearing the items empties the collection object itself, so any other holder of
                // the same instance sees it emptied too.
                ItemsSource.Clear();
            }

            if (KanbanInfo != null)
            {
                KanbanInfo = null;
            }
        }

        /// <summary>
        /// Initializes the theme for the layout.
        /// </summary>
        private void InitializeTheme()
        {
            // The background is bound to ColumnBackground, which takes the theme resource until a
            // value is assigned.
            SetBinding(BackgroundProperty, new Binding(nameof(ColumnBackground)) { Source = this });
            SetDynamicResource(ColumnBackgroundProperty, "SfKanbanColumnBackgroundColor");
            SetDynamicResource(NoItemTextColorProperty, "SfKanbanNoItemTextColor");
        }

        /// <summary>
        /// Updates the item scrollable view based on the content.
        /// </summary>
        private void UpdateItemScrollableContentView()
        {
            // Content is reassigned only when the card layout is not already a child, so the
            // layout is not re-attached needlessly.
            if (((IVisualTreeElement)this).GetVisualChildren().Contains(this.CardItemLayout))
            {
                return;
            }

            Content = this.CardItemLayout;
        }

        /// <summary>
        /// Handles property changes for the <see cref="ItemsSourceProperty"/> property.
        /// </summary>
        private static void OnItemsSourcePropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            (bindable as ItemScrollView)?.UpdateItemSource();
        }

        /// <summary>
        /// Default value creator for the ColumnBackground property.
        /// </summary>
        private static object? ColumnBackgroundDefaultValueCreator(BindableObject bindable)
        {
            return new SolidColorBrush(Color.FromArgb("#F7F2FB"));
        }

        /// <summary>
        /// Default value creator for the NoItemTextColor property.
        /// </summary>
        private static object? NoItemTextColorDefaultValueCreator(BindableObject bindable)
        {
            return Color.FromArgb("#49454F");
        }
    }
}
