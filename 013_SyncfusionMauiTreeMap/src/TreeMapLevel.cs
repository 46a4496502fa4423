using System.Runtime.CompilerServices;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using Syncfusion.Maui.Themes;

namespace Syncfusion.Maui.TreeMap
{
    /// <summary>
    /// Represents a level of grouping in the <see cref="SfTreeMap"/>: the items are grouped by the
    /// value of the data field that <see cref="GroupPath"/> names, and each group is shown as an
    /// item with a header that holds the next level's groups or the leaf items.
    /// </summary>
    public class TreeMapLevel : Element, IThemeElement
    {
        /// <summary>
        /// Identifies the <see cref="GroupPath"/> dependency property.
        /// </summary>
        public static readonly BindableProperty GroupPathProperty =
            BindableProperty.Create(nameof(GroupPath), typeof(string), typeof(TreeMapLevel), null, BindingMode.TwoWay, null, null, null, null, (bindable) => { return string.Empty; });

        /// <summary>
        /// Identifies the <see cref="Spacing"/> dependency property.
        /// </summary>
        public static readonly BindableProperty SpacingProperty =
            BindableProperty.Create(nameof(Spacing), typeof(double), typeof(TreeMapLevel), null, BindingMode.TwoWay, null, null, null, null, (bindable) => { return 2d; });

        /// <summary>
        /// Identifies the <see cref="HeaderHeight"/> dependency property.
        /// </summary>
        public static readonly BindableProperty HeaderHeightProperty =
            BindableProperty.Create(nameof(HeaderHeight), typeof(double), typeof(TreeMapLevel), null, BindingMode.TwoWay, null, null, null, null, (bindable) => { return 20d; });

        /// <summary>
        /// Identifies the <see cref="Stroke"/> dependency property.
        /// </summary>
        public static readonly BindableProperty StrokeProperty =
            BindableProperty.Create(nameof(Stroke), typeof(Brush), typeof(TreeMapLevel), null, BindingMode.TwoWay, null, null, null, null, (bindable) => { return Brush.Transparent; });

        /// <summary>
        /// Identifies the <see cref="StrokeWidth"/> dependency property.
        /// </summary>
        public static readonly BindableProperty StrokeWidthProperty =
            BindableProperty.Create(nameof(StrokeWidth), typeof(double), typeof(TreeMapLevel), null, BindingMode.TwoWay, null, null, null, null, (bindable) => { return 1d; });

        /// <summary>
        /// Identifies the <see cref="Background"/> dependency property.
        /// </summary>
        public static readonly BindableProperty BackgroundProperty =
            BindableProperty.Create(nameof(Background), typeof(Brush), typeof(TreeMapLevel), null, BindingMode.TwoWay, null, null, null, null, (bindable) => { return Brush.Transparent; });

        /// <summary>
        /// Identifies the <see cref="TextStyle"/> dependency property.
        /// </summary>
        public static readonly BindableProperty TextStyleProperty =
            BindableProperty.Create(nameof(TextStyle), typeof(TreeMapTextStyle), typeof(TreeMapLevel), null, BindingMode.TwoWay, null, null, null, null, (bindable) => { return new TreeMapTextStyle(); });

        /// <summary>
        /// Initializes a new instance of the <see cref="TreeMapLevel"/> class.
        /// </summary>
        public TreeMapLevel()
        {
            ThemeElement.InitializeThemeResources(this, "SfTreeMapTheme");
        }

        /// <summary>
        /// Gets or sets the name of the data field whose value groups the items at this level.
        /// </summary>
        public string GroupPath
        {
            get { return (string)GetValue(GroupPathProperty); }
            set { SetValue(GroupPathProperty, value); }
        }

        /// <summary>
        /// Gets or sets the space between the groups of this level.
        /// </summary>
        public double Spacing
        {
            get { return (double)GetValue(SpacingProperty); }
            set { SetValue(SpacingProperty, value); }
        }

        /// <summary>
        /// Gets or sets the height of the header of this level's groups.
        /// </summary>
        public double HeaderHeight
        {
            get { return (double)GetValue(HeaderHeightProperty); }
            set { SetValue(HeaderHeightProperty, value); }
        }

        /// <summary>
        /// Gets or sets the border color of this level's groups.
        /// </summary>
        public Brush Stroke
        {
            get { return (Brush)GetValue(StrokeProperty); }
            set { SetValue(StrokeProperty, value); }
        }

        /// <summary>
        /// Gets or sets the border width of this level's groups.
        /// </summary>
        public double StrokeWidth
        {
            get { return (double)GetValue(StrokeWidthProperty); }
            set { SetValue(StrokeWidthProperty, value); }
        }

        /// <summary>
        /// Gets or sets the background of this level's groups.
        /// </summary>
        public Brush Background
        {
            get { return (Brush)GetValue(BackgroundProperty); }
            set { SetValue(BackgroundProperty, value); }
        }

        /// <summary>
        /// Gets or sets the text style of this level's group headers.
        /// </summary>
        public TreeMapTextStyle TextStyle
        {
            get { return (TreeMapTextStyle)GetValue(TextStyleProperty); }
            set { SetValue(TextStyleProperty, value); }
        }

        /// <inheritdoc/>
        void IThemeElement.OnControlThemeChanged(string oldTheme, string newTheme)
        {
        }

        /// <inheritdoc/>
        void IThemeElement.OnCommonThemeChanged(string oldTheme, string newTheme)
        {
        }

        /// <summary>
        /// Tells the tree map that a property of the level changed, so it redraws or lays its
        /// items out again.
        /// </summary>
        /// <param name="propertyName">The property's name.</param>
        protected override void OnPropertyChanged([CallerMemberName] string? propertyName = null)
        {
            base.OnPropertyChanged(propertyName);
            if (propertyName != null)
            {
                (this.Parent as ITreeMapItemInfo)?.UpdateLevelsPropertyChange(propertyName);
            }
        }
    }
}
