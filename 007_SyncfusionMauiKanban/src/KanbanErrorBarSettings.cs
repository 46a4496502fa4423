using Microsoft.Maui.Controls;

namespace Syncfusion.Maui.Kanban
{
    /// <summary>
    /// The bar drawn along the bottom of a column header.
    /// </summary>
    public class KanbanErrorBarSettings : Element
    {
        /// <summary>
        /// Identifies the <see cref="Fill"/> bindable property.
        /// </summary>
        public static readonly BindableProperty FillProperty =
            BindableProperty.Create(nameof(Fill), typeof(Brush), typeof(KanbanErrorBarSettings), null);

        /// <summary>
        /// Identifies the <see cref="Height"/> bindable property.
        /// </summary>
        public static readonly BindableProperty HeightProperty =
            BindableProperty.Create(nameof(Height), typeof(double), typeof(KanbanErrorBarSettings), 4d);

        /// <summary>
        /// Gets or sets the brush that fills the bar.
        /// </summary>
        public Brush Fill
        {
            get { return (Brush)GetValue(FillProperty); }
            set { SetValue(FillProperty, value); }
        }

        /// <summary>
        /// Gets or sets the bar's height. The default value is 4.
        /// </summary>
        public double Height
        {
            get { return (double)GetValue(HeightProperty); }
            set { SetValue(HeightProperty, value); }
        }
    }
}
