using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using Syncfusion.Maui.Themes;

namespace Syncfusion.Maui.Kanban
{
    /// <summary>
    /// The look of a collapsed column: its background and the colours of its title and count.
    /// </summary>
    public class CollapsedViewStyle : Element
    {
        /// <summary>
        /// Identifies the <see cref="CollapseViewBackground"/> bindable property.
        /// </summary>
        public static readonly BindableProperty CollapseViewBackgroundProperty =
            BindableProperty.Create(nameof(CollapseViewBackground), typeof(Brush), typeof(CollapsedViewStyle), null);

        /// <summary>
        /// Identifies the <see cref="TitleTextColor"/> bindable property.
        /// </summary>
        public static readonly BindableProperty TitleTextColorProperty =
            BindableProperty.Create(nameof(TitleTextColor), typeof(Color), typeof(CollapsedViewStyle), Colors.Black);

        /// <summary>
        /// Identifies the <see cref="InfoTextColor"/> bindable property.
        /// </summary>
        public static readonly BindableProperty InfoTextColorProperty =
            BindableProperty.Create(nameof(InfoTextColor), typeof(Color), typeof(CollapsedViewStyle), Colors.Black);

        /// <summary>
        /// Initializes a new instance of the <see cref="CollapsedViewStyle"/> class.
        /// </summary>
        public CollapsedViewStyle()
        {
            ThemeElement.InitializeThemeResources(this, "SfKanbanTheme");
        }

        /// <summary>
        /// Gets or sets the background of a collapsed column.
        /// </summary>
        public Brush CollapseViewBackground
        {
            get { return (Brush)GetValue(CollapseViewBackgroundProperty); }
            set { SetValue(CollapseViewBackgroundProperty, value); }
        }

        /// <summary>
        /// Gets or sets the colour of a collapsed column's title.
        /// </summary>
        public Color TitleTextColor
        {
            get { return (Color)GetValue(TitleTextColorProperty); }
            set { SetValue(TitleTextColorProperty, value); }
        }

        /// <summary>
        /// Gets or sets the colour of a collapsed column's card count.
        /// </summary>
        public Color InfoTextColor
        {
            get { return (Color)GetValue(InfoTextColorProperty); }
            set { SetValue(InfoTextColorProperty, value); }
        }
    }
}
