using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Syncfusion.Maui.Kanban
{
    static class KanbanHelper
    {
        internal static View CreateTemplateView(DataTemplate dataTemplate, object container, bool isRightToLeft)
        {
            View view;
            var content = dataTemplate.CreateContent();
            if (content is ViewCell)
            {
                view = ((ViewCell)content).View;
            }
            else
            {
                view = (View)content;
            }

            if (view.BindingContext == null)
            {
                view.BindingContext = container;
            }

            view.FlowDirection = (isRightToLeft ? FlowDirection.RightToLeft : FlowDirection.LeftToRight);
            return view;
        }

        internal static FlowDirection GetEffectiveFlowDirection(IView iView)
        {
            if (iView.FlowDirection != FlowDirection.MatchParent)
            {
                return iView.FlowDirection;
            }

            if (iView.Parent != null && iView.Parent is IView view)
            {
                return GetEffectiveFlowDirection(view);
            }

            return FlowDirection.LeftToRight;
        }

#if MACCATALYST
        internal static Point GetContainerPoints(Point? point, object sourceView, object targetView)
        {
            if (point == null || targetView == null || sourceView == null)
            {
                return new Point();
            }

            if (sourceView is UIKit.UIView sourceUIView && targetView is UIKit.UIView targetUIView)
            {
                var newPoint = sourceUIView.ConvertPointToView(targetUIView.Frame.Location, targetView as UIKit.UIView);
                return new Point(newPoint.X + point.Value.X, newPoint.Y + point.Value.Y);
            }

            return new Point();
        }
#endif

        internal static Color BrushToColorConverter(Brush brush)
        {
            var paint = (Paint)brush;
            var color = paint.ToColor();
            if (color == null)
            {
                return Colors.Transparent;
            }

            return color;
        }

        internal static void SetParent(Element oldView, Element newView, SfKanban kanban)
        { 
            if (oldView != null)
                oldView.Parent = null;

            if(newView != null)
                newView.Parent = kanban;
        }

#if IOS || MACCATALYST
        internal static void RemoveDefaultDragShadow(DragStartingEventArgs e)
        {
            Func<UIKit.UIDragPreview> previewProvider = () =>
            {
                UIKit.UIView nullShadowView = new UIKit.UIView();
                return new UIKit.UIDragPreview(nullShadowView);
            };
            e.PlatformArgs?.SetPreviewProvider(previewProvider);
            e.PlatformArgs?.SetPrefersFullSizePreviews((interaction, session) =>
            {
                return false;
            });
        }
#endif

        internal static string TruncateText(string text, float measuredTextWidth, float actualWidth)
        {
            if (string.IsNullOrEmpty(text))
            {
                return "";
            }

            if (measuredTextWidth <= actualWidth)
            {
                return text;
            }

            float charWidth = measuredTextWidth / text.Length;
            while (text.Length > 3 && measuredTextWidth > actualWidth)
            {
                text = text[0..^1];
                measuredTextWidth = charWidth * text.Length;
            }

            return text + "...";
        }

        internal static PropertyInfo GetPropertyInfo(Type type, string propertyName)
        {
            return GetPropertyInfoCustomType(type, propertyName);
        }

        static PropertyInfo GetPropertyInfoCustomType(Type type, string propertyName)
        {
            return type.GetProperty(propertyName);
        }

        internal static string GetCategoryText(KanbanColumn column, Point point, double width, double height, float category_item_padding)
        {
            var categories = column.Categories;
            var count = categories.Count;
            var doublePadding = category_item_padding * 2;
            var totalPadding = (count + 1) * category_item_padding;
            var itemWidth = (float)width - doublePadding;
            var itemHeight = ((float)height - totalPadding) / count;
            var previousHeight = category_item_padding;
            float y = 0;
            for (int i = 0; i < count; i++)
            {
                y = (i * (itemHeight + category_item_padding)) + category_item_padding;
                Rect rect = new Rect(previousHeight, y, itemWidth, itemHeight);
                if (rect.Contains(point))
                {
                    return categories[i]?.ToString() ?? string.Empty;
                }
            }

            return string.Empty;
        }

        internal static KanbanModel GetActualKanbanModel(object e)
        {
            KanbanModel kanbanModel = e as KanbanModel;
            if (!(e is KanbanModel))
            {
                kanbanModel = new KanbanModel();
                kanbanModel.Data = e;
            }

            return kanbanModel;
        }

        internal static object GetCardData(object data)
        {
            var model = data as KanbanModel;
            return model == null ? data : model.Data ?? model;
        }

        internal static object GetActualCardCategory(KanbanModel model, string keyPropertyMapper)
        {
            if (model.Category != null && !string.IsNullOrEmpty(model.Category.ToString()))
            {
                return model.Category;
            }
            else 
            {
                if(model.Data != null && !string.IsNullOrEmpty(keyPropertyMapper))
                {
                    var propertyInfo = GetPropertyInfo(model.Data.GetType(), keyPropertyMapper);
                    if(propertyInfo != null)
                    {
                        return propertyInfo.GetValue(model.Data);
                    }
                }

                return null;
            }
        }

        internal static string GetCategoryString(object parameter)
        {
            if (parameter == null)
            {
                return null;
            }

            var enumerable = parameter as IEnumerable<object>;
            if (enumerable != null && !(parameter is string))
            {
                return (enumerable.FirstOrDefault())?.ToString();
            }

            return parameter.ToString();
        }
    }
}
