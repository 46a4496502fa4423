using System;
using System.Reflection;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using Microsoft.Maui.Graphics.Platform;
using Syncfusion.Maui.Core;

namespace Syncfusion.Maui.TreeMap
{
    /// <summary>
    /// Represents the helper methods for TreeMap.
    /// </summary>
    static class TreeMapViewHelper
    {
        /// <summary>
        /// Utility method to convert given brush to color.
        /// </summary>
        /// <param name="brush">The brush.</param>
        /// <returns>The color of the brush, or transparent when none.</returns>
        internal static Color BrushToColorConverter(Brush brush)
        {
            Paint brushEntity = brush;
            // A brush that yields no single colour, for example a null conversion, is treated as
            // transparent.
            return brushEntity.ToColor() ?? Colors.Transparent;
        }

        /// <summary>
        /// The helper method that will return selected tree map redirect background.
        /// </summary>
        /// <param name="item">The TreeMap item</param>
        /// <returns>The return the redirected background based on the condition</returns>
        internal static Brush GetSelectedTreeMapBackground(ITreeMapItemInfo item)
        {
            // With no item or no selected stroke, the selection falls back to blue.
            var _selectedBrush = item?.SelectedItemStroke;
            if (_selectedBrush == null)
                _selectedBrush = Brush.Blue;
            return _selectedBrush;
        }

        /// <summary>
        /// The helper method that will return TreeMap redirect background on hovered state.
        /// </summary>
        /// <param name="item">The TreeMap item</param>
        /// <returns>The return the redirected background based on the condition</returns>
        internal static Brush GetHoveredTreeMapBackground(ITreeMapItemInfo item)
        {
            // This method reads item directly, so unlike the selected-background helper it does
            // not accept a null item.
            if (item.HoveredItemStroke != null)
                return item.HoveredItemStroke;
            else
                return new SolidColorBrush(Color.FromArgb("#000000"));
        }

        /// <summary>
        /// The helper method that will return selected TreeMap redirect background on hovered state.
        /// </summary>
        /// <param name="item">The TreeMap item</param>
        /// <returns>The return the redirected background based on the condition</returns>
        internal static Brush GetSelectedTreeMapHoveredBackground(ITreeMapItemInfo item)
        {
            if (item.SelectedItemHoverStroke != null)
                return item.SelectedItemHoverStroke;
            else
            {
                //// The selection background with a lower opacity is used.
                Brush _selectedBrush = GetSelectedTreeMapBackground(item);
                Color _backgroundColor = TreeMapViewHelper.BrushToColorConverter(_selectedBrush).WithAlpha((float)0.8);
                return new SolidColorBrush(_backgroundColor);
            }
        }

        /// <summary>
        /// The helper method that will return legend icon type to shape type.
        /// </summary>
        /// <param name="iconType">The legend icon type</param>
        /// <returns>The return ShapeType based on the condition</returns>
        internal static ShapeType GetShapeType(LegendIconType iconType)
        {
            switch (iconType)
            {
                case LegendIconType.Rectangle:
                    return ShapeType.Rectangle;
                case LegendIconType.HorizontalLine:
                    return ShapeType.HorizontalLine;
                case LegendIconType.Circle:
                    return ShapeType.Circle;
                case LegendIconType.Diamond:
                    return ShapeType.Diamond;
                case LegendIconType.Pentagon:
                    return ShapeType.Pentagon;
                case LegendIconType.Triangle:
                    return ShapeType.Triangle;
                case LegendIconType.InvertedTriangle:
                    return ShapeType.InvertedTriangle;
                case LegendIconType.Cross:
                    return ShapeType.Cross;
                case LegendIconType.Plus:
                    return ShapeType.Plus;
                case LegendIconType.Hexagon:
                    return ShapeType.Hexagon;
                case LegendIconType.VerticalLine:
                    return ShapeType.VerticalLine;
                // Unmapped icon types fall back to a rectangle, which matches the legend's default
                // icon.
                default:
                    return ShapeType.Rectangle;
            }
        }

        /// <summary>
        /// Gets the property info.
        /// </summary>
        /// <param name="type">The type of the property.</param>
        /// <param name="propertyName">Name of the property.</param>
        /// <returns>The property info</returns>
        internal static PropertyInfo GetPropertyInfo(Type type, object propertyName)
        {
            return GetPropertyInfoCustomType(type, propertyName);
        }

        /// <summary>
        /// Gets the property info of the custom type.
        /// </summary>
        /// <param name="type">The type of the property.</param>
        /// <param name="propertyName">Name of the property.</param>
        /// <returns>The Property info value</returns>
        internal static PropertyInfo GetPropertyInfoCustomType(Type type, object propertyName)
        {
            // The lookup uses propertyName.ToString(), so any object whose text is a public
            // property name works. It returns null when no such property exists.
            PropertyInfo _property = type.GetProperty(propertyName.ToString());
            return _property;
        }

        /// <summary>
        /// Determines whether vertical legend position.
        /// </summary>
        /// <param name="placement">The placement.</param>
        /// <returns>
        ///   <c>true</c> if vertical legend position; otherwise, <c>false</c>.
        /// </returns>
        internal static bool IsVerticalLegendPostion(LegendPlacement placement)
        {
            // Top and Bottom count as "vertical" placement here, which is the reverse of the side
            // the legend sits on.
            return placement == LegendPlacement.Top || placement == LegendPlacement.Bottom;
        }

        /// <summary>
        /// Gets the core legend placement.
        /// </summary>
        /// <param name="placement">The placement.</param>
        /// <returns>The core legend position</returns>
        internal static Core.LegendPlacement GetCoreLegendPlacement(LegendPlacement placement)
        {
            switch (placement)
            {
                case LegendPlacement.Left:
                    return Core.LegendPlacement.Left;
                case LegendPlacement.Right:
                    return Core.LegendPlacement.Right;
                case LegendPlacement.Top:
                    return Core.LegendPlacement.Top;
                case LegendPlacement.Bottom:
                    return Core.LegendPlacement.Bottom;
                default:
                    // Unknown values map to Top, the same as the legend's default placement.
                    return Core.LegendPlacement.Top;
            }
        }

        /// <summary>
        /// Gets the default size of the legend.
        /// </summary>
        /// <param name="legend">The legend.</param>
        /// <param name="width">The width.</param>
        /// <param name="height">The height.</param>
        /// <returns>The default legend size</returns>
        internal static Size GetDefaultLegendSize(TreeMapLegendSettings legend, double width, double height)
        {
            // An explicitly set Size always wins, and only the all-zero size triggers the
            // defaults.
            if (legend.Size != new Size())
                return legend.Size;

            LegendPlacement lp = legend.Placement;
            // Top or Bottom gives a full-width strip 40 units tall, for example (800, 40) in an
            // 800-wide control. Left or Right gives a column 100 wide and the full control height.
            if (lp == LegendPlacement.Top || lp == LegendPlacement.Bottom)
                return new Size(width, 40);
            else
                return new Size(100, height);
        }

        /// <summary>
        /// Sets the parent.
        /// </summary>
        /// <param name="oldItem">The old item.</param>
        /// <param name="newItem">The new item.</param>
        /// <param name="treeMap">The parent.</param>        
        internal static void SetParent(object oldItem, object newItem, SfTreeMap treeMap)
        {
            // Only Element values take part in re-parenting. Other values are ignored on both
            // sides.
            if (oldItem is Element oldElement)
                oldElement.Parent = null;

            if (newItem is Element newElement)
                newElement.Parent = treeMap;
        }

        /// <summary>
        /// Walks up the parent chain while FlowDirection is MatchParent. The first explicit value
        /// wins, and LeftToRight is used when the chain ends.
        /// </summary>
        internal static FlowDirection GetEffectiveFlowDirection(IView element)
        {
            if (element.FlowDirection != FlowDirection.MatchParent)
            {
                return element.FlowDirection;
            }
            if (element.Parent != null && element.Parent is IView parent)
            {
                return GetEffectiveFlowDirection(parent);
            }
            return FlowDirection.LeftToRight;
        }
    }
}
