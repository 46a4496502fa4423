using Microsoft.Maui.Controls;
using Syncfusion.Maui.Themes;

namespace Syncfusion.Maui.Kanban
{
    /// <summary>
    /// The look of the placeholder that shows where a dragged card would land, and of the category
    /// choice shown over a column that holds more than one category.
    /// </summary>
    public class KanbanPlaceholderStyle : Element
    {
        /// <summary>
        /// Identifies the <see cref="Background"/> bindable property.
        /// </summary>
        public static readonly BindableProperty BackgroundProperty =
            BindableProperty.Create(nameof(Background), typeof(Brush), typeof(KanbanPlaceholderStyle), null);

        /// <summary>
        /// Identifies the <see cref="SelectionIndicatorBackground"/> bindable property.
        /// </summary>
        public static readonly BindableProperty SelectionIndicatorBackgroundProperty =
            BindableProperty.Create(nameof(SelectionIndicatorBackground), typeof(Brush), typeof(KanbanPlaceholderStyle), null);

        /// <summary>
        /// Identifies the <see cref="SelectionIndicatorStroke"/> bindable property.
        /// </summary>
        public static readonly BindableProperty SelectionIndicatorStrokeProperty =
            BindableProperty.Create(nameof(SelectionIndicatorStroke), typeof(Brush), typeof(KanbanPlaceholderStyle), null);

        /// <summary>
        /// Identifies the <see cref="TextStyle"/> bindable property.
        /// </summary>
        public static readonly BindableProperty TextStyleProperty =
            BindableProperty.Create(nameof(TextStyle), typeof(KanbanTextStyle), typeof(KanbanPlaceholderStyle), null, defaultValueCreator: bindable => new KanbanTextStyle());

        /// <summary>
        /// Identifies the <see cref="SelectionIndicatorTextStyle"/> bindable property.
        /// </summary>
        public static readonly BindableProperty SelectionIndicatorTextStyleProperty =
            BindableProperty.Create(nameof(SelectionIndicatorTextStyle), typeof(KanbanTextStyle), typeof(KanbanPlaceholderStyle), null, defaultValueCreator: bindable => new KanbanTextStyle());

        /// <summary>
        /// Initializes a new instance of the <see cref="KanbanPlaceholderStyle"/> class.
        /// </summary>
        public KanbanPlaceholderStyle()
        {
            ThemeElement.InitializeThemeResources(this, "SfKanbanTheme");
        }

        /// <summary>
        /// Gets or sets the placeholder's background.
        /// </summary>
        public Brush Background
        {
            get { return (Brush)GetValue(BackgroundProperty); }
            set { SetValue(BackgroundProperty, value); }
        }

        /// <summary>
        /// Gets or sets the background of a category in the category choice.
        /// </summary>
        public Brush SelectionIndicatorBackground
        {
            get { return (Brush)GetValue(SelectionIndicatorBackgroundProperty); }
            set { SetValue(SelectionIndicatorBackgroundProperty, value); }
        }

        /// <summary>
        /// Gets or sets the dashed outline of the placeholder and of each category in the choice.
        /// </summary>
        public Brush SelectionIndicatorStroke
        {
            get { return (Brush)GetValue(SelectionIndicatorStrokeProperty); }
            set { SetValue(SelectionIndicatorStrokeProperty, value); }
        }

        /// <summary>
        /// Gets or sets the style of the placeholder's text, such as the text of an empty column.
        /// </summary>
        public KanbanTextStyle? TextStyle
        {
            get { return (KanbanTextStyle?)GetValue(TextStyleProperty); }
            set { SetValue(TextStyleProperty, value); }
        }

        /// <summary>
        /// Gets or sets the style of the category names in the category choice.
        /// </summary>
        public KanbanTextStyle? SelectionIndicatorTextStyle
        {
            get { return (KanbanTextStyle?)GetValue(SelectionIndicatorTextStyleProperty); }
            set { SetValue(SelectionIndicatorTextStyleProperty, value); }
        }
    }
}
