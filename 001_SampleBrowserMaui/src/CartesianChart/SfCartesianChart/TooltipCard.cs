using Microsoft.Maui.Controls.Shapes;

namespace SampleBrowser.Maui.CartesianChart.SfCartesianChart
{
    /// <summary>
    /// Builds the tooltip card that the cartesian samples show for a point: the series' name over a
    /// divider, then a dot of the series' colour with two values of the point's item, which the
    /// "ValueConverter" resource picks by name.
    /// </summary>
    internal static class TooltipCard
    {
        /// <summary>
        /// Finds a resource in the elements' resources, in order, then in the app's.
        /// </summary>
        /// <param name="scope">The elements, nearest first.</param>
        /// <param name="key">The resource's key.</param>
        /// <returns>The resource, or null when none has the key.</returns>
        public static object? Find(IEnumerable<VisualElement> scope, string key)
        {
            foreach (var element in scope)
            {
                if (element.Resources.TryGetValue(key, out var value))
                {
                    return value;
                }
            }

            return Application.Current != null && Application.Current.Resources.TryGetValue(key, out var appValue) ? appValue : null;
        }

        /// <summary>
        /// Builds a card.
        /// </summary>
        /// <param name="scope">The elements whose resources hold the converter and colours, nearest first.</param>
        /// <param name="title">The series' name.</param>
        /// <param name="lightFill">The dot's fill in the light theme.</param>
        /// <param name="darkFill">The dot's fill in the dark theme.</param>
        /// <param name="nameParameter">The name of the item's value shown first.</param>
        /// <param name="valueParameter">The name of the item's value shown second.</param>
        /// <param name="valueFormat">The format of the second value, such as " :  {0}".</param>
        /// <returns>The card.</returns>
        public static View Create(VisualElement[] scope, string title, object? lightFill, object? darkFill, string nameParameter, string valueParameter, string valueFormat)
        {
            var text = Find(scope, "ContentBackground");
            var converter = Find(scope, "ValueConverter") as IValueConverter;

            var header = new Label { Text = title, FontAttributes = FontAttributes.Bold, FontSize = 12, HorizontalOptions = LayoutOptions.Center, Margin = new Thickness(0, 2, 0, 2) };
            header.SetValue(Label.TextColorProperty, text);
            var divider = new BoxView { HeightRequest = 1, WidthRequest = 90 };
            divider.SetValue(BoxView.ColorProperty, text);
            var dot = new Ellipse { StrokeThickness = 2, HeightRequest = 10, WidthRequest = 10, Margin = new Thickness(0, 1, 3, 0) };
            dot.SetValue(Shape.StrokeProperty, text);
            dot.SetAppTheme(Shape.FillProperty, lightFill, darkFill);
            var name = new Label { FontSize = 12, Margin = new Thickness(3, 0, 3, 0) };
            name.SetBinding(Label.TextProperty, new Binding("Item", converter: converter, converterParameter: nameParameter));
            name.SetValue(Label.TextColorProperty, text);
            var value = new Label { FontSize = 12, Margin = new Thickness(0, 0, 3, 0) };
            value.SetBinding(Label.TextProperty, new Binding("Item", converter: converter, converterParameter: valueParameter, stringFormat: valueFormat));
            value.SetValue(Label.TextColorProperty, text);

            return new VerticalStackLayout
            {
                header,
                divider,
                new HorizontalStackLayout { Padding = new Thickness(3), HorizontalOptions = LayoutOptions.Center, Children = { dot, name, value } },
            };
        }
    }
}
