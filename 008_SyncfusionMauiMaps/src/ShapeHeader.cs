namespace Syncfusion.Maui.Maps
{
    using System;
    using System.Text;

    /// <summary>
    /// Header fields of a binary shape file. For JSON input only BoundingBox is set, and FileCode,
    /// FileLength and Version stay 0.
    /// </summary>
    internal sealed class ShapeHeader
    {
        public ShapeHeader()
        {
            // The box is created here so the reader can assign its bounds without a null check.
            BoundingBox = new BoundingBox();
        }

        /// <summary>
        /// Gets or sets the bounding box.
        /// </summary>
        /// <value>A bounding box to hold MinX, MinY, MaxX and MaxY coordinates of the shapes as a whole.</value>
        public BoundingBox BoundingBox { get; internal set; }

        /// <summary>
        /// Gets or sets a value of the file code.
        /// </summary>
        internal int FileCode { get; set; }

        /// <summary>
        /// Gets or sets the legth of file.
        /// </summary>
        internal int FileLength { get; set; }

        /// <summary>
        /// Gets or sets the version of shape file.
        /// </summary>
        internal int Version { get; set; }

        /// <summary>
        /// Gets or sets the shape type.
        /// </summary>
        internal MapShapeType ShapeType { get; set; }

        /// <summary>
        /// Returns a string that represents the current object.
        /// </summary>
        /// <returns>
        /// A string that represents the current object.
        /// </returns>
        public override string ToString()
        {
            StringBuilder builder = new StringBuilder();
            builder.AppendFormat("ShapeFileHeader: FileCode={0}, FileLength={1}, Version={2}, ShapeType={3}", FileCode, FileLength, Version, ShapeType);
            return builder.ToString();
        }
    }
}
