using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using Syncfusion.Maui.Themes;

namespace Syncfusion.Maui.Kanban
{
    /// <summary>
    /// The look of the default card.
    /// </summary>
    public class KanbanCardStyle : Element
    {
        /// <summary>
        /// Identifies the <see cref="CardStrokeBrush"/> bindable property.
        /// </summary>
        public static readonly BindableProperty CardStrokeBrushProperty =
            BindableProperty.Create(nameof(CardStrokeBrush), typeof(Brush), typeof(KanbanCardStyle), null);

        /// <summary>
        /// Identifies the <see cref="CardBackground"/> bindable property.
        /// </summary>
        public static readonly BindableProperty CardBackgroundProperty =
            BindableProperty.Create(nameof(CardBackground), typeof(Brush), typeof(KanbanCardStyle), null);

        /// <summary>
        /// Identifies the <see cref="TitleTextColor"/> bindable property.
        /// </summary>
        public static readonly BindableProperty TitleTextColorProperty =
            BindableProperty.Create(nameof(TitleTextColor), typeof(Color), typeof(KanbanCardStyle), null);

        /// <summary>
        /// Identifies the <see cref="DescriptionTextColor"/> bindable property.
        /// </summary>
        public static readonly BindableProperty DescriptionTextColorProperty =
            BindableProperty.Create(nameof(DescriptionTextColor), typeof(Color), typeof(KanbanCardStyle), null);

        /// <summary>
        /// Identifies the <see cref="TagBackground"/> bindable property.
        /// </summary>
        public static readonly BindableProperty TagBackgroundProperty =
            BindableProperty.Create(nameof(TagBackground), typeof(Brush), typeof(KanbanCardStyle), null);

        /// <summary>
        /// Identifies the <see cref="TagTextColor"/> bindable property.
        /// </summary>
        public static readonly BindableProperty TagTextColorProperty =
            BindableProperty.Create(nameof(TagTextColor), typeof(Color), typeof(KanbanCardStyle), null);

        /// <summary>
        /// Initializes a new instance of the <see cref="KanbanCardStyle"/> class.
        /// </summary>
        public KanbanCardStyle()
        {
            ThemeElement.InitializeThemeResources(this, "SfKanbanTheme");
        }

        /// <summary>
        /// Gets or sets the card's outline.
        /// </summary>
        public Brush CardStrokeBrush
        {
            get { return (Brush)GetValue(CardStrokeBrushProperty); }
            set { SetValue(CardStrokeBrushProperty, value); }
        }

        /// <summary>
        /// Gets or sets the card's background.
        /// </summary>
        public Brush CardBackground
        {
            get { return (Brush)GetValue(CardBackgroundProperty); }
            set { SetValue(CardBackgroundProperty, value); }
        }

        /// <summary>
        /// Gets or sets the colour of the card's title.
        /// </summary>
        public Color TitleTextColor
        {
            get { return (Color)GetValue(TitleTextColorProperty); }
            set { SetValue(TitleTextColorProperty, value); }
        }

        /// <summary>
        /// Gets or sets the colour of the card's description.
        /// </summary>
        public Color DescriptionTextColor
        {
            get { return (Color)GetValue(DescriptionTextColorProperty); }
            set { SetValue(DescriptionTextColorProperty, value); }
        }

        /// <summary>
        /// Gets or sets the background of the card's tags.
        /// </summary>
        public Brush TagBackground
        {
            get { return (Brush)GetValue(TagBackgroundProperty); }
            set { SetValue(TagBackgroundProperty, value); }
        }

        /// <summary>
        /// Gets or sets the colour of the card's tags.
        /// </summary>
        public Color TagTextColor
        {
            get { return (Color)GetValue(TagTextColorProperty); }
            set { SetValue(TagTextColorProperty, value); }
        }
    }
}
