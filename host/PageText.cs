/*
 * Turns an element tree into text for the console. Render starts a depth-first walk at the root,
 * and Write gives each element one line before it recurses into the children one level deeper.
 * SetProperties finds an element's bindable properties by reflection and keeps only those set on
 * it whose names are not in Hidden. Show formats each value, or returns null to drop that
 * property. Between calls, only the fixed Hidden set is shared.
 */
using System.Collections;
using System.Reflection;

namespace SampleBrowser.Maui.Host
{
    /// <summary>
    /// Shows a page as text: one element a line, indented by depth, with its type, its name and
    /// the properties set on it (texts, values, item counts).
    /// </summary>
    public static class PageText
    {
        // Layout and look: set everywhere, and nothing a reader of the text needs.
        private static readonly HashSet<string> Hidden = new(StringComparer.Ordinal)
        {
            "WidthRequest", "HeightRequest", "MinimumWidthRequest", "MinimumHeightRequest", "MaximumWidthRequest",
            "MaximumHeightRequest", "Spacing", "RowSpacing", "ColumnSpacing", "FontSize", "FontFamily", "FontAttributes",
            "HorizontalTextAlignment", "VerticalTextAlignment", "LineBreakMode", "Opacity", "ZIndex", "Rotation",
            "Scale", "TranslationX", "TranslationY", "StrokeThickness", "CharacterSpacing", "LineHeight",
            "TextDecorations", "FlowDirection", "Orientation", "Aspect", "Style", "StyleClass", "AutomationId",
            "class", "InputTransparent", "CascadeInputTransparent", "IsClippedToBounds", "Shadow", "Visual",
            "RowDefinitions", "ColumnDefinitions", "X", "Y", "Width", "Height",
        };

        /// <summary>
        /// Writes the element and everything under it.
        /// </summary>
        /// <param name="root">The element to show, usually a page.</param>
        /// <returns>The text, one element a line.</returns>
        public static string Render(Element root)
        {
            var text = new System.Text.StringBuilder();
            Write(root, 0, text);
            return text.ToString();
        }

        private static void Write(Element element, int depth, System.Text.StringBuilder text)
        {
            // Each level indents by two spaces, so a label two levels under the root with StyleId
            // title reads as "    Label #title Text="Hi"".
            text.Append(' ', depth * 2).Append(element.GetType().Name);
            if (!string.IsNullOrEmpty(element.StyleId))
            {
                text.Append(" #").Append(element.StyleId);
            }

            foreach (var (name, value) in SetProperties(element))
            {
                text.Append(' ').Append(name).Append('=').Append(value);
            }

            text.AppendLine();
            // Children come from the visual tree, and only those that are Elements are written.
            var children = ((IVisualTreeElement)element).GetVisualChildren().OfType<Element>().ToList();
            // The Contains check keeps content that is also a visual child from being written
            // twice.
            if (element is IContentView { PresentedContent: Element content } && !children.Contains(content))
            {
                // A control that presents its own content (not a child of its visual tree) shows it too.
                children.Add(content);
            }

            foreach (var child in children)
            {
                Write(child, depth + 1, text);
            }
        }

        private static IEnumerable<(string Name, string Value)> SetProperties(BindableObject bindable)
        {
            // The public static BindableProperty fields of the type and its bases give its
            // bindable properties. DistinctBy keeps the first one with each property name, so a
            // name appears once on the line.
            var properties = bindable.GetType()
                .GetFields(BindingFlags.Public | BindingFlags.Static | BindingFlags.FlattenHierarchy)
                .Where(field => field.FieldType == typeof(BindableProperty))
                .Select(field => (BindableProperty)field.GetValue(null)!)
                .DistinctBy(property => property.PropertyName);
            foreach (var property in properties)
            {
                // IsSet skips properties that still hold their default, so only values given to
                // the element appear.
                if (Hidden.Contains(property.PropertyName) || !bindable.IsSet(property))
                {
                    continue;
                }

                var value = bindable.GetValue(property);
                // Enabled and visible are the usual state, so these two are shown only when false.
                if (value is true && property.PropertyName is "IsEnabled" or "IsVisible")
                {
                    continue;
                }

                // Show gives null for any value of a type it doesn't format, and the property is
                // then left off the line.
                var shown = Show(value);
                if (shown != null)
                {
                    yield return (property.PropertyName, shown);
                }
            }
        }

        private static string? Show(object? value)
        {
            // A string's line breaks are written as the two characters \n, so each element keeps
            // to one line. Numbers and dates use the invariant culture, so 1.5 prints as 1.5 under
            // any locale. A collection shows only its count, as [3 items]. String is matched
            // before IEnumerable, so text is not counted as items.
            return value switch
            {
                string text => "\"" + text.Replace("\n", "\\n") + "\"",
                FormattedString formatted => "\"" + formatted.ToString().Replace("\n", "\\n") + "\"",
                bool or Enum or DateTime or TimeSpan => Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture),
                double or float or decimal or int or long or short or byte => Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture),
                IEnumerable items and not Element => "[" + items.Cast<object?>().Count() + " items]",
                _ => null,
            };
        }
    }
}
