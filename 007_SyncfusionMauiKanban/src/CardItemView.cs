namespace Syncfusion.Maui.Kanban
{
    /// <summary>
    /// Represents the class for a card item in the Kanban view.
    /// </summary>
    internal class CardItemView : SfContentView, ITouchListener, ITapGestureListener
    {
        /// <summary>
        /// Holds the reference to the card view info.
        /// </summary>
        private WeakReference<ICardViewInfo>? cardViewInfo;

        /// <summary>
        /// Holds the last touch position, used when a drag starts.
        /// </summary>
        private Point? cardDragPosition;

        /// <summary>
        /// Gets or sets the card placeholder fill.
        /// </summary>
        public Brush CardPlaceholderFill
        {
            get { return (Brush)GetValue(CardPlaceholderFillProperty); }
            set { SetValue(CardPlaceholderFillProperty, value); }
        }

        /// <summary>
        /// Gets or sets the card placeholder stroke.
        /// </summary>
        public Brush CardPlaceholderStroke
        {
            get { return (Brush)GetValue(CardPlaceholderStrokeProperty); }
            set { SetValue(CardPlaceholderStrokeProperty, value); }
        }


        /// <summary> 
        /// Gets or sets a value indicating whether the placeholder can be shown or not.
        /// </summary>
        public bool CanShowPlaceHolder
        {
            get { return (bool)GetValue(CanShowPlaceHolderProperty); }
            set { SetValue(CanShowPlaceHolderProperty, value); }
        }

        /// <summary>
        /// Gets or sets the card details.
        /// </summary>
        internal object CardDetails { get; set; }

        /// <summary>
        /// Gets or sets the card view info.
        /// </summary>
        internal ICardViewInfo? CardViewInfo
        {
            get
            {
                if (cardViewInfo != null && cardViewInfo.TryGetTarget(out var target))
                {
                    return target;
                }

                return null;
            }

            set
            {
                cardViewInfo = value == null
                    ? null
                    : new WeakReference<ICardViewInfo>(value);
            }
        }

        /// <summary>
        /// Identifies the <see cref="CardPlaceholderFill"/> dependency property.
        /// </summary>
        public static readonly BindableProperty CardPlaceholderFillProperty =
            BindableProperty.Create(
                nameof(CardPlaceholderFill),
                typeof(Brush),
                typeof(CardItemView),
                defaultValueCreator: CardPlaceholderFillDefaultValueCreator);

        /// <summary>
        /// Identifies the <see cref="CardPlaceholderStroke"/> dependency property.
        /// </summary>
        public static readonly BindableProperty CardPlaceholderStrokeProperty =
            BindableProperty.Create(
                nameof(CardPlaceholderStroke),
                typeof(Brush),
                typeof(CardItemView),
                defaultValueCreator: CardPlaceholderStrokeDefaultValueCreator);


        /// <summary>
        /// Identifies the <see cref="CanShowPlaceHolder"/> dependency property.
        /// </summary>
        public static readonly BindableProperty CanShowPlaceHolderProperty =
            BindableProperty.Create(
                nameof(CanShowPlaceHolder),
                typeof(bool),
                typeof(CardItemView),
                false);

        /// <summary>
        /// Initializes a new instance of the <see cref="CardItemView"/> class.
        /// </summary>
        internal CardItemView(ICardViewInfo cardViewInfo, object cardDetails)
        {
            IgnoreSafeArea = true;
            CardDetails = cardDetails;
            // The view keeps only a weak reference, so this card never keeps the board info object
            // alive; every later use must cope with CardViewInfo becoming null.
            CardViewInfo = cardViewInfo;

            // Dynamic resources let a theme dictionary replace the default brushes; when no
            // resource with that key is found, the default value creators stay in effect.
            SetDynamicResource(CardPlaceholderFillProperty, "SfKanbanCardPlaceholder");
            SetDynamicResource(CardPlaceholderStrokeProperty, "SfKanbanCardPlaceholderStroke");

            // A null CardTemplate falls back to the built-in template bound directly to the raw
            // card details, without unwrapping them through KanbanHelper.GetCardData.
            var view = cardViewInfo.CardTemplate != null ?
                GetCardItemTemplateView(cardDetails) :
                new Internals.DefaultCardTemplate { BindingContext = cardDetails };

            Content = view;
            // Registering this view as both touch and gesture listener is needed because OnTouch
            // records the drag start point and OnTap raises the tapped event.
            this.AddTouchListener(this);
            this.AddGestureListener(this);

            // DragGestureRecognizer for card
            DragGestureRecognizer dragGesture = new();
            dragGesture.DragStarting += OnCardDragStarting;
            dragGesture.DropCompleted += OnCardDropCompleted;
            GestureRecognizers.Add(dragGesture);

            // DropGestureRecognizer for card
            DropGestureRecognizer dropGesture = new();
            dropGesture.DragOver += OnCardDragOver;
            dropGesture.Drop += OnCardDrop;
            dropGesture.DragLeave += OnDragLeave;
            // Each card is also a drop target, so dragging over another card reports through this
            // card to the drag controller.
            dropGesture.AllowDrop = true;
            GestureRecognizers.Add(dropGesture);
        }

        void ITouchListener.OnTouch(PointerEventArgs e)
        {
            // Every touch overwrites the stored point, so the position attached at drag start is
            // the last touch seen before the drag began, or null if none arrived.
            cardDragPosition = e.TouchPoint;
        }

        /// <summary>
        /// Event triggerred when tap gesture touch ends on base UI area.
        /// </summary>
        void ITapGestureListener.OnTap(TapEventArgs e)
        {
            // After Dispose both values are cleared, so a late tap on a disposed card is ignored.
            if (CardViewInfo == null || CardDetails == null)
            {
                return;
            }

            // Column and index are resolved by the board info from the card details, not from this
            // view's visual position.
            CardViewInfo.GetTappedCardDetails(CardDetails, out var column, out var index);

            var args = new KanbanCardTappedEventArgs()
            {
                Column = column,
                Index = index,
                Data = KanbanHelper.GetCardData(CardDetails),
            };

            CardViewInfo.RaiseCardTappedEvent(args);
        }

        /// <inheritdoc/>
        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();

            if (BindingContext is KanbanModel kanban)
            {
                // The placeholder flag follows the model only when the binding context is a
                // KanbanModel; for any other context it keeps its last value, false by default.
                this.SetBinding(CanShowPlaceHolderProperty, new Binding(nameof(KanbanModel.CanShowPlaceholder)) { Source = kanban });
            }
        }

        /// <inheritdoc/>
        protected override void OnDraw(ICanvas canvas, RectF dirtyRect)
        {
            // Only the placeholder drawing happens here; ordinary cards draw nothing extra.
            if (!CanShowPlaceHolder)
            {
                return;
            }

            // State is saved so that the fill, stroke and dash settings do not leak into later
            // drawing on the same canvas.
            canvas.SaveState();
            canvas.SetFillPaint(CardPlaceholderFill, dirtyRect);
            canvas.FillRoundedRectangle(dirtyRect, 8);
            // Only a solid stroke brush is applied; a gradient stroke leaves the canvas's current
            // stroke color in place.
            if (CardPlaceholderStroke is SolidColorBrush strokePaint)
            {
                canvas.StrokeColor = strokePaint.Color;
            }

            // A dash of 4 with a gap of 4 gives the dashed placeholder outline, drawn with the
            // same corner radius of 8 as the fill.
            canvas.StrokeDashPattern = new float[] { 4, 4 };
            canvas.DrawRoundedRectangle(dirtyRect, 8);
            canvas.RestoreState();
        }

        /// <summary>
        /// Updates the card item view with the provided details.
        /// </summary>
        internal void UpdateCardItemViews()
        {
            // The content is rebuilt from scratch, so a change of template or template selector
            // shows after this call, and InvalidateMeasure lets the new content size the card.
            var cardTemplate = CardViewInfo?.CardTemplate != null ?
                GetCardItemTemplateView(CardDetails) :
                new Internals.DefaultCardTemplate { BindingContext = CardDetails };

            Content = cardTemplate;

            InvalidateMeasure();
        }

        /// <summary>
        /// Disposes the resources used in the <see cref="CardItemView"/> class.
        /// </summary>
        internal void Dispose()
        {
            // Events are unwired before GestureRecognizers is cleared, because UnWireEvents finds
            // the recognizers through that collection.
            UnWireEvents();

            if (Content != null)
            {
                Content.Handler?.DisconnectHandler();
            }

            if (GestureRecognizers != null)
            {
                GestureRecognizers.Clear();
            }

            if (CardDetails != null)
            {
                CardDetails = null;
            }

            if (CardViewInfo != null)
            {
                CardViewInfo = null;
            }
        }

        /// <summary>
        /// Creates the card item using the specified card details.
        /// </summary>
        private View GetCardItemTemplateView(object cardDetails)
        {
            if (CardViewInfo?.CardTemplate == null)
            {
                return new Internals.DefaultCardTemplate { BindingContext = cardDetails };
            }

            var cardTemplate = CardViewInfo.CardTemplate;
            var isRTL = CardViewInfo.IsRTL;
            // Templates bind to the underlying card data when GetCardData returns one, otherwise
            // to the card details as given.
            cardDetails = KanbanHelper.GetCardData(cardDetails) ?? cardDetails;
            DataTemplateSelector? templateSelector = null;
            if (cardTemplate is DataTemplateSelector selector)
            {
                templateSelector = selector;
            }

            if (templateSelector != null)
            {
                // The selector receives this view as the container and the unwrapped data as the
                // item.
                cardTemplate = templateSelector.SelectTemplate(cardDetails, this);
                return KanbanHelper.CreateTemplateView(cardTemplate, cardDetails, isRTL);
            }

            return KanbanHelper.CreateTemplateView(cardTemplate, cardDetails, isRTL);
        }

        #region Event handling

        /// <summary>
        /// Handles event when drag is started for the cards.
        /// </summary>
        private void OnCardDragStarting(object? sender, DragStartingEventArgs e)
        {
            // Adding the key throws if "Position" is already in the property bag, so it is added
            // once per drag start; the value may be null.
            e.Data.Properties.Add("Position", cardDragPosition);
            CardViewInfo?.DragAndDropController?.ProcessOnDragStarting(this, e);
        }

        /// <summary>
        /// Handles event when drag is ovred for the cards.
        /// </summary>
        private void OnCardDragOver(object? sender, DragEventArgs e)
        {
            CardViewInfo?.DragAndDropController?.ProcessOnDragOver(this, e);
        }

        /// <summary>
        /// Handles event when drag leaves the cards.
        /// </summary>
        private void OnDragLeave(object? sender, DragEventArgs e)
        {
            CardViewInfo?.DragAndDropController?.ProcessOnDragLeave(this, e);
        }

        /// <summary>
        /// Handles event when drop occurs for the cards.
        /// </summary>
        private void OnCardDrop(object? sender, DropEventArgs e)
        {
            CardViewInfo?.DragAndDropController?.ProcessOnDrop(this, e);
        }

        /// <summary>
        /// Handles event when drag and drop is completed for the cards.
        /// </summary>
        private void OnCardDropCompleted(object? sender, DropCompletedEventArgs e)
        {
            CardViewInfo?.DragAndDropController?.ProcessOnDropCompleted(this, e);
            // The stored touch point is cleared so a later drag cannot reuse the position of a
            // finished one.
            cardDragPosition = null;
        }
        #endregion

        /// <summary>
        /// Default value creator for the CardPlaceholderFill property.
        /// </summary>
        private static object? CardPlaceholderFillDefaultValueCreator(BindableObject bindable)
        {
            return new SolidColorBrush(Color.FromArgb("#F3EDF7"));
        }

        /// <summary>
        /// Default value creator for the CardPlaceholderStroke property.
        /// </summary>
        private static object? CardPlaceholderStrokeDefaultValueCreator(BindableObject bindable)
        {
            return new SolidColorBrush(Color.FromArgb("#CAC4D0"));
        }

        private void UnWireEvents()
        {
            this.RemoveTouchListener(this);
            this.RemoveGestureListener(this);

            foreach (var dragGesture in GestureRecognizers.OfType<DragGestureRecognizer>())
            {
                dragGesture.DragStarting -= OnCardDragStarting;
                dragGesture.DropCompleted -= OnCardDropCompleted;
            }

            foreach (var dropGesture in GestureRecognizers.OfType<DropGestureRecognizer>())
            {
                dropGesture.DragOver -= OnCardDragOver;
                dropGesture.Drop -= OnCardDrop;
                dropGesture.DragLeave -= OnDragLeave;
            }
        }
    }
}
