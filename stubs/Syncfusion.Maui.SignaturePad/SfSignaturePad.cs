// Stand-in for Syncfusion.Maui.SignaturePad: the signature pad. A touch that the host or a test
// delivers draws a stroke through the points it passes, from its press to its release; the pad keeps
// its strokes and stroke settings, clears them, and gives them as an SVG image. Nothing is drawn.
using System.Globalization;
using System.Text;
using Syncfusion.Maui.Core.Internals;
using PointerEventArgs = Syncfusion.Maui.Core.Internals.PointerEventArgs;

namespace Syncfusion.Maui.SignaturePad
{
    /// <summary>
    /// A pad that a signature is drawn on.
    /// </summary>
    public class SfSignaturePad : View, ITouchListener
    {
        /// <summary>Identifies the <see cref="MinimumStrokeThickness"/> bindable property.</summary>
        public static readonly BindableProperty MinimumStrokeThicknessProperty =
            BindableProperty.Create(nameof(MinimumStrokeThickness), typeof(double), typeof(SfSignaturePad), 0.5d);

        /// <summary>Identifies the <see cref="MaximumStrokeThickness"/> bindable property.</summary>
        public static readonly BindableProperty MaximumStrokeThicknessProperty =
            BindableProperty.Create(nameof(MaximumStrokeThickness), typeof(double), typeof(SfSignaturePad), 2d);

        private readonly List<List<Point>> strokes = new List<List<Point>>();
        private List<Point>? stroke;

        /// <summary>
        /// Initializes a new instance of the <see cref="SfSignaturePad"/> class.
        /// </summary>
        public SfSignaturePad()
        {
            this.AddTouchListener(this);
        }

        /// <summary>Gets or sets the thickness of a stroke where it is drawn fastest.</summary>
        public double MinimumStrokeThickness
        {
            get => (double)this.GetValue(MinimumStrokeThicknessProperty);
            set => this.SetValue(MinimumStrokeThicknessProperty, value);
        }

        /// <summary>Gets or sets the thickness of a stroke where it is drawn slowest.</summary>
        public double MaximumStrokeThickness
        {
            get => (double)this.GetValue(MaximumStrokeThicknessProperty);
            set => this.SetValue(MaximumStrokeThicknessProperty, value);
        }

        /// <summary>
        /// Clears the strokes drawn.
        /// </summary>
        public void Clear()
        {
            this.strokes.Clear();
            this.stroke = null;
        }

        /// <summary>
        /// Gives the signature as an image: an SVG of the pad's size with a line for each stroke.
        /// </summary>
        /// <returns>The image, or null when nothing is drawn.</returns>
        public ImageSource? ToImageSource()
        {
            if (this.strokes.Count == 0)
            {
                return null;
            }

            var svg = new StringBuilder(string.Format(CultureInfo.InvariantCulture, "<svg xmlns=\"http://www.w3.org/2000/svg\" width=\"{0}\" height=\"{1}\">", Math.Max(this.Width, 0), Math.Max(this.Height, 0)));
            foreach (var points in this.strokes)
            {
                svg.AppendFormat(CultureInfo.InvariantCulture, "<polyline fill=\"none\" stroke=\"black\" stroke-width=\"{0}\" points=\"{1}\"/>", this.MaximumStrokeThickness, string.Join(" ", points.Select(point => string.Format(CultureInfo.InvariantCulture, "{0},{1}", point.X, point.Y))));
            }

            var bytes = Encoding.UTF8.GetBytes(svg.Append("</svg>").ToString());
            return ImageSource.FromStream(() => new MemoryStream(bytes));
        }

        /// <inheritdoc/>
        void ITouchListener.OnTouch(PointerEventArgs e)
        {
            if (e.Action == PointerActions.Pressed)
            {
                this.stroke = new List<Point> { e.TouchPoint };
                this.strokes.Add(this.stroke);
            }
            else if (this.stroke != null && e.Action is PointerActions.Moved or PointerActions.Released)
            {
                this.stroke.Add(e.TouchPoint);
            }

            if (e.Action is PointerActions.Released or PointerActions.Cancelled)
            {
                this.stroke = null;
            }
        }
    }
}
