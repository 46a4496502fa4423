namespace Syncfusion.Maui.Maps
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Linq;
    using Microsoft.Maui.Controls;
    using Microsoft.Maui.Graphics;

    /// <summary>
    /// Represents a shape of a shape layer: its path on the map, its attributes from the shape
    /// source, the data item mapped to it, and its look.
    /// </summary>
    internal sealed class MapSegment
    {
        internal int Index { get; set; }

        internal PathF Path { get; set; } = new PathF();

        internal DBFValues Fields { get; set; } = new DBFValues();

        internal object? Data { get; set; }

        internal object? ShapeColorValue { get; set; }

        internal Brush ShapeFill { get; set; } = Brush.Transparent;

        internal Brush ShapeStroke { get; set; } = Brush.Transparent;

        internal Brush OldShapeFill { get; set; } = Brush.Transparent;

        internal Brush OldShapeStroke { get; set; } = Brush.Transparent;

        internal double ShapeStrokeThickness { get; set; }

        internal bool IsSelected { get; set; }

        internal bool IsHovered { get; set; }

        internal string DataLabelText { get; set; } = string.Empty;

        internal string SourceDataLabelText { get; set; } = string.Empty;

        internal Color? LabelColor { get; set; }

        /// <summary>
        /// Gets the value of an attribute of the shape, or null when it has none of that name.
        /// </summary>
        /// <param name="name">The attribute's name.</param>
        /// <returns>The value.</returns>
        internal string? GetField(string name)
        {
            return this.Fields.FirstOrDefault(field => string.Equals(field.Key, name, StringComparison.OrdinalIgnoreCase))?.Value;
        }
    }

    /// <summary>
    /// Represents what the shape helper reads from a shape layer or shape sublayer.
    /// </summary>
    internal interface IShapeLayer
    {
        IMaps? Maps { get; }

        EventHandler<ShapeSelectedEventArgs>? ShapeSelected { get; }

        MapSource? ShapesSource { get; }

        object? DataSource { get; }

        string ShapeDataField { get; }

        string PrimaryValuePath { get; }

        string ShapeColorValuePath { get; }

        ObservableCollection<ColorMapping> ColorMappings { get; }

        Brush? ShapeFill { get; }

        Brush? ShapeStroke { get; }

        double ShapeStrokeThickness { get; }

        Brush? SelectedShapeStroke { get; }

        double SelectedShapeStrokeThickness { get; }

        Brush? ShapeHoverStroke { get; }

        double ShapeHoverStrokeThickness { get; }

        MapSelectionMode SelectionMode { get; }

        ObservableCollection<object> SelectedItems { get; }

        bool ShowDataLabels { get; }

        MapDataLabelSettings DataLabelSettings { get; }

        bool ShowBubbles { get; }

        MapBubbleSettings BubbleSettings { get; }

        bool ShowShapeTooltip { get; }

        bool ShowBubbleTooltip { get; }

        DataTemplate? ShapeTooltipTemplate { get; }

        DataTemplate? BubbleTooltipTemplate { get; }

        MapTooltipSettings ShapeTooltipSettings { get; }

        MapTooltipSettings BubbleTooltipSettings { get; }

        Brush? GetSegmentFill(MapSegment segment);

        void CustomizeSegmentAppearance(MapSegment segment);
    }

    /// <summary>
    /// Represents the color and dash helpers of the map's drawing.
    /// </summary>
    internal static class Utility
    {
        /// <summary>
        /// Blends two colors: 0 gives the first, 1 the second.
        /// </summary>
        internal static Color ColorLerp(Color from, Color to, float amount)
        {
            return new Color(
                from.Red + ((to.Red - from.Red) * amount),
                from.Green + ((to.Green - from.Green) * amount),
                from.Blue + ((to.Blue - from.Blue) * amount),
                from.Alpha + ((to.Alpha - from.Alpha) * amount));
        }

        /// <summary>
        /// Gets the single color of a brush: a solid brush's color, a gradient's first stop, or
        /// transparent for none.
        /// </summary>
        internal static Color ToColor(this Brush? brush)
        {
            return ((Paint?)brush)?.ToColor() ?? Colors.Transparent;
        }

        /// <summary>
        /// Gets a value indicating whether a point lies inside a closed path, by the even-odd rule
        /// over the path's figures.
        /// </summary>
        internal static bool Contains(this PathF path, Point point)
        {
            var inside = false;
            var figure = new List<PointF>();
            var index = 0;
            foreach (var operation in path.SegmentTypes.Append(PathOperation.Move))
            {
                if (operation == PathOperation.Move || operation == PathOperation.Close)
                {
                    for (int i = 0, j = figure.Count - 1; i < figure.Count; j = i++)
                    {
                        if ((figure[i].Y > point.Y) != (figure[j].Y > point.Y)
                            && point.X < ((figure[j].X - figure[i].X) * (point.Y - figure[i].Y) / (figure[j].Y - figure[i].Y)) + figure[i].X)
                        {
                            inside = !inside;
                        }
                    }

                    figure.Clear();
                }

                var count = operation switch { PathOperation.Move or PathOperation.Line => 1, PathOperation.Quad => 2, PathOperation.Cubic => 3, PathOperation.Arc => 2, _ => 0 };
                for (var i = 0; i < count && index < path.Count; i++)
                {
                    figure.Add(path[index++]);
                }
            }

            return inside;
        }

        /// <summary>
        /// Gets a dash pattern as the canvas takes it.
        /// </summary>
        internal static float[]? ToFloatArray(this DoubleCollection? collection)
        {
            return collection?.Select(value => (float)value).ToArray();
        }
    }
}
