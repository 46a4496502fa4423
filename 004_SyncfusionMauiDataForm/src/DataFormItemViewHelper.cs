/*
 * Lays out a data form item's editor and paints form chrome on a canvas. GetEditorBounds places
 * the editor inside the item's bounds from label position, padding and validation label, and
 * DrawEditorBorder reuses it to outline multiline, date and time editors. The group methods draw a
 * header chevron and header text, handling right-to-left layout either by mirroring the canvas or
 * by choosing the text origin and alignment. SetFocus waits until a view has a parent before
 * focusing it, and the remaining members are thin wrappers over reflection lookups.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using Syncfusion.Maui.Graphics.Internals;
using Microsoft.Maui.Controls.Shapes;
using Microsoft.Maui.Layouts;
using Syncfusion.Maui.Inputs;
using Syncfusion.Maui.Buttons;

namespace Syncfusion.Maui.DataForm
{
    internal static class DataFormItemViewHelper
    {
        #region Internal Methods

        /// <summary>
        /// Returns the editor rectangle relative to the item's bounds, starting from the width
        /// given by GetActualEditorWidth and then removing item and group padding.
        /// </summary>
        internal static Rect GetEditorBounds(Rect bounds, DataFormItem item, DataFormLabelPosition layout, DataFormGroupItem? groupItem)
        {
            double left = 0;
            double top = 0;

            double width = DataFormViewHelper.GetActualEditorWidth(item, bounds.Width, layout);
            Thickness padding = DataFormViewHelper.GetItemPadding(item);

            // With the label above, or no label, the editor starts at the left paddings and sits
            // below the label when one is shown. Example: group left padding 8, item left padding
            // 4 and label height 20 give left 12 and top 20.
            if (layout == DataFormLabelPosition.Top || !item.ShowLabel)
            {
                if (groupItem != null)
                {
                    left = groupItem.ItemsPadding.Left;
                    width -= groupItem.ItemsPadding.HorizontalThickness;
                }

                left += padding.Left;
                top = item.ShowLabel ? DataFormViewHelper.GetLabelHeight(item, bounds.Width) : 0;
                width -= padding.HorizontalThickness;
            }
            else
            {
                // With the label beside the editor, the editor is pushed against the right edge.
                // Example: for bounds width 300 and editor width 200, left is 100, and right
                // paddings of 5 and 10 leave a width of 185.
                left = bounds.Width - width;
                top = 0;
                width -= padding.Right;

                if (groupItem != null)
                {
                    width -= groupItem.ItemsPadding.Right;
                }
            }

            double height;

            // Height is derived from the bounds when EditorHeight is NaN and for multiline text,
            // radio group and custom editors; every other editor with a set EditorHeight uses that
            // value unchanged.
            if (!(!double.IsNaN(item.EditorHeight) && item.EditorType != DataFormEditorType.MultilineText && item.EditorType != DataFormEditorType.RadioGroup) ||
                item.EditorType == DataFormEditorType.Custom)
            {
                if (!string.IsNullOrEmpty(item.ErrorMessage) || !string.IsNullOrEmpty(item.ValidMessage))
                {
                    // Room for the validation label is taken only when the label for the current
                    // state is enabled: the valid label when IsValid is true, the error label
                    // otherwise.
                    if ((item.IsValid && item.ShowValidMessageLabel) || (!item.IsValid && item.ShowErrorLabel))
                    {
                        height = bounds.Height - DataFormViewHelper.GetValidationLabelHeight(item, bounds.Width, width);
                    }
                    else
                    {
                        height = bounds.Height;
                    }
                }
                else
                {
                    height = bounds.Height;
                }

                // Example: bounds height 80, a validation label 15 high, top 20 and vertical
                // padding 10 give 80 - 15 - 20 - 10 = 35.
                height = height - top - padding.VerticalThickness;
            }
            else
            {
                height = item.EditorHeight;
            }

            return new Rect(left, top + padding.Top, width, height);
        }

        internal static void DrawEditorBorder(ICanvas canvas, RectF movingBounds, DataFormItem item, DataFormLabelPosition layout, DataFormGroupItem? groupItem,
            FlowDirection flowDirection, IDataFormItemInfo dataFormItemInfo)
        {
            // Saving state lets RestoreState undo both the stroke settings and any right-to-left
            // flip.
            canvas.SaveState();
            if (flowDirection == FlowDirection.RightToLeft)
            {
                // Translating by the width and scaling x by -1 mirrors the canvas, so bounds
                // computed for left-to-right land on the opposite side.
                canvas.Translate(movingBounds.Width, 0);
                canvas.Scale(-1, 1);
            }

            // The condition holds only for MultilineText, Date and Time editors, so no other
            // editor type gets a border.
            if (!(item.EditorType != DataFormEditorType.MultilineText && item.EditorType != DataFormEditorType.Date) ||
                item.EditorType == DataFormEditorType.Time)
            {
                // If neither color is set, the stroke keeps whatever color the canvas already had.
                if (item.DataFormEditorView != null && !item.DataFormEditorView.IsEnabled &&
                    dataFormItemInfo.DisabledEditorBorderColor != null)
                {
                    canvas.StrokeColor = dataFormItemInfo.DisabledEditorBorderColor;
                }
                else if (dataFormItemInfo.EditorBorderColor != null)
                {
                    canvas.StrokeColor = dataFormItemInfo.EditorBorderColor;
                }

                canvas.StrokeSize = 1;

                Rect editorBounds = GetEditorBounds(movingBounds, item, layout, groupItem);
                // Date and time editors get a white rounded fill under the border when
                // DataFormInfo reports no applied theme.
                if (item.DataFormInfo != null &&
                    !item.DataFormInfo.IsAppliedTheme && (item.EditorType == DataFormEditorType.Date || item.EditorType == DataFormEditorType.Time))
                {
                    canvas.FillColor = Colors.White;
                    canvas.FillRoundedRectangle(editorBounds, 5d);
                }
                canvas.DrawRoundedRectangle(editorBounds, 5d);
            }

            canvas.RestoreState();
        }

        internal static void DrawGroupIcon(ICanvas canvas, RectF movingBounds, DataFormGroupItem groupItem, FlowDirection flowDirection, Thickness groupItemPadding)
        {
            canvas.SaveState();
            canvas.StrokeSize = 1.5f;
            canvas.StrokeColor = groupItem.GroupHeaderIconColor;
            // Same horizontal mirror as in DrawEditorBorder.
            if (flowDirection == FlowDirection.RightToLeft)
            {
                canvas.Translate(movingBounds.Width, 0);
                canvas.Scale(-1, 1);
            }
            double iconSize = 14;
            // Example: width 300, group right padding 10 and items padding 8 in total give iconX =
            // 300 - 14 - 10 - 8 = 268.
            double iconX = movingBounds.Width - groupItem.Padding.Right - iconSize - groupItemPadding.HorizontalThickness;
            double center = movingBounds.Center.Y;
            Point pt1;
            Point pt2;
            Point pt3;

            // Expanded draws a downward chevron whose tip is at iconX + 10, 3.5 below center, with
            // arms reaching 7 left, 7 right and 7 up. Collapsed draws a right-pointing chevron
            // with its tip at iconX + 14 and arms at iconX + 7, 7 above and below center.
            if (groupItem.IsExpanded)
            {
                pt1 = new Point(iconX + 10, center + 3.5);
                pt2 = new Point(pt1.X - 7, pt1.Y - 7);
                pt3 = new Point(pt1.X + 7, pt1.Y - 7);
            }
            else
            {
                pt1 = new Point(iconX + 14, center);
                pt2 = new Point(iconX + 7, center - 7);
                pt3 = new Point(iconX + 7, center + 7);
            }

            canvas.DrawLine(pt1, pt2);
            canvas.DrawLine(pt1, pt3);
            canvas.RestoreState();
        }

        internal static void DrawGroupLabelText(ICanvas canvas, RectF movingBounds, DataFormGroupItem item, FlowDirection flowDirection, Thickness groupItemPadding)
        {
            canvas.SaveState();
            // Icon width + left padding value used in group icon and group text.
            double textWidth = movingBounds.Width - item.Padding.HorizontalThickness - 14 - groupItemPadding.HorizontalThickness;
            double x = 0;
            HorizontalAlignment textHorizontalAlignment;
            // The canvas is not mirrored here; right-to-left instead starts the text after the
            // right paddings and aligns it right.
            if (flowDirection == FlowDirection.RightToLeft)
            {
                x = item.Padding.Right + groupItemPadding.Right;
                textHorizontalAlignment = HorizontalAlignment.Right;
            }
            else
            {
                x = item.Padding.Left + groupItemPadding.Left;
                textHorizontalAlignment = HorizontalAlignment.Left;
            }

            Rect textBounds = new Rect(x, item.Padding.Top, textWidth,
                movingBounds.Height - item.Padding.VerticalThickness);

            DataFormTextStyle headerTextStyle = item.HeaderTextStyle;
            canvas.FontColor = headerTextStyle.TextColor;

            Syncfusion.Maui.Graphics.Internals.CanvasExtensions.DrawText(canvas, item.Name, textBounds, textHorizontalAlignment, VerticalAlignment.Center, headerTextStyle, LineBreakMode.WordWrap);

            canvas.RestoreState();
        }

        /// <summary>
        /// As an async void method it returns to the caller at the first await, so focusing happens
        /// later. The text input view wins when both views are passed, and nothing happens when
        /// neither is.
        /// </summary>
        internal static async void SetFocus(DataFormItemTextInputLayout? textInputView = null, DataFormItemView? itemView = null)
        {
            if (textInputView != null)
            {
                // Polls every 50 ms for as long as the view stays detached, and calls Focus only
                // once it has a parent.
                while (textInputView.Parent == null)
                {
                    await Task.Delay(50);
                }
                textInputView.Focus();
            }
            else if (itemView != null)
            {
                while (itemView.Parent == null)
                {
                    await Task.Delay(50);
                }
                itemView.Focus();
            }
        }

        /// <summary>
        /// Because propertyName is typed object, this binds to the object overload, which searches
        /// only public properties by the ToString() name.
        /// </summary>
        internal static PropertyInfo? GetPropertyInfo(Type dataObjectType, object propertyName)
        {
            return GetPropertyInfoCustomType(dataObjectType, propertyName);
        }

        /// <summary>
        /// Enum.GetValues throws ArgumentNullException for a null type and ArgumentException for a
        /// type that is not an enum.
        /// </summary>
        internal static Array GetEnumValues(Type? type)
        {
            return Enum.GetValues(type!);
        }

        internal static ConstructorInfo GetConstructor(Type type, Type[] constructorArguments)
        {
            return GetConstructorCustomType(type, constructorArguments);
        }

        internal static PropertyInfo GetRuntimeProperty(Type type, string propertyName)
        {
            return GetRuntimePropertyCustomType(type, propertyName)!;
        }

        internal static IEnumerable<PropertyInfo> GetRuntimeProperties(Type type)
        {
            return GetRuntimePropertiesCustomType(type);
        }

        internal static PropertyInfo[] GetPropertiesInfo(Type type)
        {
            return GetPropertiesInfoCustomType(type);
        }

        internal static PropertyInfo? GetPropertyInfoComplex(Type dataObjectType, object propertyName)
        {
            return GetPropertyInfoCustomTypeComplex(dataObjectType, propertyName);
        }

        /// <summary>
        /// Passing a string binds to the string overload of GetPropertyInfoCustomType, which also
        /// finds non-public and static properties, unlike GetPropertyInfo.
        /// </summary>
        internal static PropertyInfo? GetDisplayAttributeValue(Type dataObjectType, string propertyName)
        {
            return GetPropertyInfoCustomType(dataObjectType, propertyName);
        }

        #region Reflection Implementation

        internal static PropertyInfo? GetPropertyInfoCustomType(Type dataObjectType, object propertyName)
        {
            if (propertyName is null)
            {
                return null;
            }
            string? name = propertyName.ToString();
            return dataObjectType.GetProperty(name!);
        }

        internal static PropertyInfo? GetRuntimePropertyCustomType(Type type, string propertyName)
        {
            return type.GetRuntimeProperty(propertyName);
        }

        internal static ConstructorInfo GetConstructorCustomType(Type type, Type[] constructorArguments)
        {
            // GetConstructor returns null when no public constructor matches the argument types.
            return type.GetConstructor(constructorArguments)!;
        }

        internal static IEnumerable<PropertyInfo> GetRuntimePropertiesCustomType(Type type)
        {
            // Unlike GetPropertiesInfoCustomType, which returns public instance properties only,
            // this also returns non-public and static properties.
            return type.GetRuntimeProperties();
        }

        internal static PropertyInfo[] GetPropertiesInfoCustomType(Type type)
        {
            return type.GetProperties(BindingFlags.Instance | BindingFlags.Public);
        }

        internal static PropertyInfo? GetPropertyInfoCustomType(Type type, string propertyName)
        {
            return type.GetProperty(propertyName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static | BindingFlags.Instance);
        }

        internal static PropertyInfo? GetPropertyInfoCustomTypeComplex(Type dataObjectType, object propertyName)
        {
            if (propertyName is null)
            {
                return null;
            }
            string name = propertyName.ToString()!;
            // Taking the first match by name avoids the AmbiguousMatchException that GetProperty
            // raises when several public properties share a name; the result is null if none
            // match.
            return dataObjectType.GetProperties().FirstOrDefault(item => item.Name == name)!;
        }

        #endregion

        #endregion
    }
}
