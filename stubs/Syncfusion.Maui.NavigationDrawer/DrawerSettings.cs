// Stand-in for Syncfusion.Maui.NavigationDrawer: the drawer's width, shadow and views, kept as set.
namespace Syncfusion.Maui.NavigationDrawer
{
    /// <summary>
    /// The look and views of a navigation drawer's drawer.
    /// </summary>
    public class DrawerSettings : BindableObject
    {
        /// <summary>Identifies the <see cref="DrawerWidth"/> bindable property.</summary>
        public static readonly BindableProperty DrawerWidthProperty =
            BindableProperty.Create(nameof(DrawerWidth), typeof(double), typeof(DrawerSettings), 200d);

        /// <summary>Identifies the <see cref="DrawerShadowColor"/> bindable property.</summary>
        public static readonly BindableProperty DrawerShadowColorProperty =
            BindableProperty.Create(nameof(DrawerShadowColor), typeof(Color), typeof(DrawerSettings), null);

        /// <summary>Identifies the <see cref="DrawerHeaderView"/> bindable property.</summary>
        public static readonly BindableProperty DrawerHeaderViewProperty =
            BindableProperty.Create(nameof(DrawerHeaderView), typeof(View), typeof(DrawerSettings), null);

        /// <summary>Identifies the <see cref="DrawerContentView"/> bindable property.</summary>
        public static readonly BindableProperty DrawerContentViewProperty =
            BindableProperty.Create(nameof(DrawerContentView), typeof(View), typeof(DrawerSettings), null);

        /// <summary>Gets or sets the drawer's width.</summary>
        public double DrawerWidth
        {
            get => (double)this.GetValue(DrawerWidthProperty);
            set => this.SetValue(DrawerWidthProperty, value);
        }

        /// <summary>Gets or sets the colour of the drawer's shadow.</summary>
        public Color? DrawerShadowColor
        {
            get => (Color?)this.GetValue(DrawerShadowColorProperty);
            set => this.SetValue(DrawerShadowColorProperty, value);
        }

        /// <summary>Gets or sets the view at the drawer's top.</summary>
        public View? DrawerHeaderView
        {
            get => (View?)this.GetValue(DrawerHeaderViewProperty);
            set => this.SetValue(DrawerHeaderViewProperty, value);
        }

        /// <summary>Gets or sets the view below the drawer's header.</summary>
        public View? DrawerContentView
        {
            get => (View?)this.GetValue(DrawerContentViewProperty);
            set => this.SetValue(DrawerContentViewProperty, value);
        }
    }
}
