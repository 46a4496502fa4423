// Stand-in for Syncfusion.Maui.Inputs: the colours of a rating's rated and unrated items. Nothing is drawn.
namespace Syncfusion.Maui.Inputs
{
    /// <summary>
    /// The look of a rating's items.
    /// </summary>
    public class RatingSettings : BindableObject
    {
        /// <summary>Identifies the <see cref="RatedFill"/> bindable property.</summary>
        public static readonly BindableProperty RatedFillProperty =
            BindableProperty.Create(nameof(RatedFill), typeof(Brush), typeof(RatingSettings), null);

        /// <summary>Identifies the <see cref="RatedStroke"/> bindable property.</summary>
        public static readonly BindableProperty RatedStrokeProperty =
            BindableProperty.Create(nameof(RatedStroke), typeof(Color), typeof(RatingSettings), null);

        /// <summary>Identifies the <see cref="RatedStrokeThickness"/> bindable property.</summary>
        public static readonly BindableProperty RatedStrokeThicknessProperty =
            BindableProperty.Create(nameof(RatedStrokeThickness), typeof(double), typeof(RatingSettings), 1d);

        /// <summary>Identifies the <see cref="UnratedFill"/> bindable property.</summary>
        public static readonly BindableProperty UnratedFillProperty =
            BindableProperty.Create(nameof(UnratedFill), typeof(Brush), typeof(RatingSettings), null);

        /// <summary>Identifies the <see cref="UnratedStroke"/> bindable property.</summary>
        public static readonly BindableProperty UnratedStrokeProperty =
            BindableProperty.Create(nameof(UnratedStroke), typeof(Color), typeof(RatingSettings), null);

        /// <summary>Gets or sets the fill of rated items.</summary>
        public Brush RatedFill
        {
            get => (Brush)this.GetValue(RatedFillProperty);
            set => this.SetValue(RatedFillProperty, value);
        }

        /// <summary>Gets or sets the outline colour of rated items.</summary>
        public Color RatedStroke
        {
            get => (Color)this.GetValue(RatedStrokeProperty);
            set => this.SetValue(RatedStrokeProperty, value);
        }

        /// <summary>Gets or sets the outline thickness of rated items.</summary>
        public double RatedStrokeThickness
        {
            get => (double)this.GetValue(RatedStrokeThicknessProperty);
            set => this.SetValue(RatedStrokeThicknessProperty, value);
        }

        /// <summary>Gets or sets the fill of unrated items.</summary>
        public Brush UnratedFill
        {
            get => (Brush)this.GetValue(UnratedFillProperty);
            set => this.SetValue(UnratedFillProperty, value);
        }

        /// <summary>Gets or sets the outline colour of unrated items.</summary>
        public Color UnratedStroke
        {
            get => (Color)this.GetValue(UnratedStrokeProperty);
            set => this.SetValue(UnratedStrokeProperty, value);
        }
    }
}
