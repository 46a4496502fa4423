using Microsoft.Maui.Graphics;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Devices;
using Microsoft.Maui.Graphics;
namespace Syncfusion.Maui.RichTextEditor
{
    /// <summary>
    /// Custom graphics view for displaying color items in pickers.
    /// </summary>
    internal class ColorView : GraphicsView, IDrawable
    {
        /// <summary>
        /// The selected color.
        /// </summary>
        private Color _selectedColor = Color.FromArgb("#6750A4");
        
        /// <summary>
        /// The color item background.
        /// </summary>
        private Color _colorItemBackground = Colors.Transparent;
        
        /// <summary>
        /// Indicates whether this item is selected.
        /// </summary>
        private bool _isSelected;

        /// <summary>
        /// The normal (unselected) color.
        /// </summary>
        private Color _normalColor = Color.FromArgb("#79747E");
        
        /// <summary>
        /// Indicates whether this is a "no color" option.
        /// </summary>
        private readonly bool _isNoColor;

        /// <summary>
        /// Indicates whether this color view is used for text color picker.
        /// </summary>
        internal bool isTextColorPicker;

        /// <summary>
        /// Gets or sets a value indicating whether this item is selected.
        /// </summary>
        internal bool IsSelected
        {
            get => _isSelected;
            set
            {
                // Equal values return early so that reassigning the current state never triggers a
                // redraw.
                if (_isSelected == value)
                    return;

                _isSelected = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Gets or sets the color item background color.
        /// </summary>
        internal Color ColorItemBackground
        {
            get => _colorItemBackground;
            set
            {
                // An unchanged background is ignored, which avoids a needless Invalidate call.
                if (_colorItemBackground == value)
                    return;

                _colorItemBackground = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Gets or sets the selected border color.
        /// </summary>
        internal Color SelectedColor
        {
            get => _selectedColor;
            set
            {
                // Invalidate is called only when the border colour actually changes.
                if (_selectedColor == value)
                    return;

                _selectedColor = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Gets or sets the normal (unselected) border color.
        /// </summary>
        internal Color NormalColor
        {
            get => _normalColor;
            set
            {
                // Setting the same colour again does nothing, so it never redraws.
                if (_normalColor == value)
                    return;

                _normalColor = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ColorView"/> class.
        /// </summary>
        /// <param name="backgroundColor">The background color.</param>
        /// <param name="selectedColor">The selected color.</param>
        /// <param name="normalColor">The normal/unselected color.</param>
        /// <param name="isTextColorPicker">Whether this is a text color picker.</param>
        /// <param name="isNoColor">Whether this is a "no color" option.</param>
        internal ColorView(Color backgroundColor, Color selectedColor, Color normalColor, bool isTextColorPicker = false, bool isNoColor = false)
        {
            // The background goes straight into the field, skipping the setter and its Invalidate,
            // because nothing has been drawn yet.
            _colorItemBackground = backgroundColor;
            this.isTextColorPicker = isTextColorPicker;
            // These go through the setters, and their equality checks compare against the field
            // defaults before the values are stored.
            SelectedColor = selectedColor;
            NormalColor = normalColor;
            _isNoColor = isNoColor;
            
            // The view draws itself, so Draw below is the only rendering path.
            Drawable = this;
            BackgroundColor = Colors.Transparent;
            VerticalOptions = LayoutOptions.Center;
            HorizontalOptions = LayoutOptions.Center;
            // At 42 by 42 the view has room for the 40-unit selected outline plus its 2-unit
            // stroke around the centre.
            HeightRequest = 42;
            WidthRequest = 42;
        }

        /// <summary>
        /// Draws the color item with its border.
        /// </summary>
        /// <param name="canvas">The canvas to draw on.</param>
        /// <param name="dirtyRect">The dirty rectangle to draw within.</param>
        public void Draw(ICanvas canvas, RectF dirtyRect)
        {
            // A selected fill shrinks from 38 to 36 while its outline grows from 38 to 40, which
            // opens a 2-unit gap between fill and border. Unselected, both are 38, so the border
            // sits on the fill's edge.
            var colorCircleRadius = IsSelected ? 36 : 38;
            
            var centerX = dirtyRect.Center.X;
            var centerY = dirtyRect.Center.Y;

            // Calculate color circle position
            var x = centerX - colorCircleRadius / 2;
            // Integer division halves the size. In a 42-wide rect centred at 21, a selected fill
            // starts at 21 - 18 = 3.
            var y = centerY - colorCircleRadius / 2;

            var strokeSize = IsSelected ? 2 : 1;
            var colorCircleRadiusFromPadding = IsSelected ? 40 : 38;
            var borderRadius = 4;

            // Adjust positions
            var adjustedX = dirtyRect.Center.X - 12;
            var adjustedXFromPadding = centerX - colorCircleRadiusFromPadding / 2;
            var adjustedYFromPadding = centerY - colorCircleRadiusFromPadding / 2;

            // Set background color and fill the rounded rectangle
            canvas.FillColor = _colorItemBackground;
            // The fill is drawn before the border so the outline stays visible on top of it.
            canvas.FillRoundedRectangle(x, y, colorCircleRadius, colorCircleRadius, borderRadius);

            // Set border color to selected/normal color and stroke the border
            canvas.StrokeColor = IsSelected ? _selectedColor : _normalColor;
            canvas.StrokeSize = strokeSize;
            // Example: selected gives 21 - 20 = 1 as the outline origin, with width 40 and stroke
            // 2.
            canvas.DrawRoundedRectangle(adjustedXFromPadding, adjustedYFromPadding, colorCircleRadiusFromPadding, colorCircleRadiusFromPadding, borderRadius);
            
            // Draw red slash for "no color" option
            if (_isNoColor)
            {
                canvas.StrokeColor = Colors.Red;
                canvas.StrokeSize = 1;
                var centerXX = adjustedX + 12;
                // The Y coordinate is also taken from adjustedX, so the circle is centred
                // vertically only while the rect is square with its origin at zero.
                var centerYX = adjustedX + 12;
                // A radius of 11 gives a 22-unit circle, which fits inside the 36-unit selected
                // fill.
                canvas.DrawCircle(centerXX, centerYX, 11);

                // Draw diagonal slash
                var path = new PathF();
                // The slash runs 7 units each way from the centre, top-left to bottom-right, and
                // stays inside the radius-11 circle.
                path.MoveTo(centerXX - 7, centerYX - 7);
                path.LineTo(centerXX + 7, centerYX + 7);
                canvas.DrawPath(path);
            }
        }
    }
}
