namespace Syncfusion.Maui.ImageEditor
{
    /// <summary>
    /// The crop shapes that the image editor offers; each set flag adds one crop option.
    /// </summary>
    [Flags]
    public enum ImageCropType
    {
        /// <summary>A crop of any size.</summary>
        Free = 1,

        /// <summary>A crop in the image's own proportions.</summary>
        Original = 2,

        /// <summary>A square crop.</summary>
        Square = 4,

        /// <summary>A crop in a fixed ratio.</summary>
        Ratio = 8,

        /// <summary>A circular crop.</summary>
        Circle = 16,

        /// <summary>An elliptical crop.</summary>
        Ellipse = 32,
    }

    /// <summary>
    /// The effects that the image editor offers; each set flag adds one effect.
    /// </summary>
    [Flags]
    public enum ImageEffect
    {
        /// <summary>The brightness.</summary>
        Brightness = 1,

        /// <summary>The blur.</summary>
        Blur = 2,

        /// <summary>The saturation.</summary>
        Saturation = 4,

        /// <summary>The hue.</summary>
        Hue = 8,

        /// <summary>The opacity.</summary>
        Opacity = 16,

        /// <summary>The sharpness.</summary>
        Sharpen = 32,

        /// <summary>The exposure.</summary>
        Exposure = 64,

        /// <summary>The contrast.</summary>
        Contrast = 128,
    }

    /// <summary>
    /// The annotation shapes that the image editor offers; each set flag adds one shape.
    /// </summary>
    [Flags]
    public enum AnnotationShape
    {
        /// <summary>A rectangle.</summary>
        Rectangle = 1,

        /// <summary>A circle.</summary>
        Circle = 2,

        /// <summary>A line.</summary>
        Line = 4,

        /// <summary>An arrow.</summary>
        Arrow = 8,

        /// <summary>A line with an arrow head at each end.</summary>
        DoubleArrow = 16,

        /// <summary>A dotted line.</summary>
        Dotted = 32,

        /// <summary>A dotted arrow.</summary>
        DottedArrow = 64,

        /// <summary>A dotted line with an arrow head at each end.</summary>
        DottedDoubleArrow = 128,

        /// <summary>A closed polygon.</summary>
        Polygon = 256,

        /// <summary>An open polyline.</summary>
        Polyline = 512,
    }
}
