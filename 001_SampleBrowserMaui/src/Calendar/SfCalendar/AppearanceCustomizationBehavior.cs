/*
 * When attached to the sample view, it shows the border and fills the combo box with the names of
 * CalendarSelectionShape. Each selection parses the chosen name back into the enum and sets it as
 * the calendar's SelectionShape. It also gives the calendar's view model a new day template: an
 * ellipse for Circle and a rectangle for any other shape. Selecting the first item at the end
 * makes the handler apply a starting shape.
 */
using Microsoft.Maui.Controls.Shapes;
using SampleBrowser.Maui.Base;
using Syncfusion.Maui.Calendar;
using Syncfusion.Maui.Inputs;

namespace SampleBrowser.Maui.Calendar.SfCalendar
{
    /// <summary>
    /// Shows the appearance sample's calendar, and gives its day cells and its selection the shape
    /// chosen in the shape combo box.
    /// </summary>
    public class AppearanceCustomizationBehavior : Behavior<SampleView>
    {
        /// <inheritdoc/>
        protected override void OnAttachedTo(SampleView bindable)
        {
            base.OnAttachedTo(bindable);
            bindable.FindByName<Border>("border").IsVisible = true;
            // The elements are looked up by their names in the sample view, so renaming them there
            // breaks these lookups.
            var calendar = bindable.FindByName<Syncfusion.Maui.Calendar.SfCalendar>("iOSCircleCalendar");
            var comboBox = bindable.FindByName<SfComboBox>("comboBox");
            comboBox.ItemsSource = Enum.GetNames<CalendarSelectionShape>();
            comboBox.SelectionChanged += (sender, e) =>
            {
                // The items came from Enum.GetNames, so each selected string parses back exactly.
                var shape = Enum.Parse<CalendarSelectionShape>((string)comboBox.SelectedItem!);
                calendar.SelectionShape = shape;
                ((AppearanceViewModel)calendar.BindingContext).Template = new DataTemplate(() =>
                {
                    var day = new Label { HorizontalTextAlignment = TextAlignment.Center, VerticalTextAlignment = TextAlignment.Center };
                    day.SetBinding(Label.TextProperty, "Date.Day");
                    // The template's function runs once for each day cell, so every cell gets its
                    // own Border, with its Label bound to the day number of its Date.
                    return new Border { StrokeShape = shape == CalendarSelectionShape.Circle ? new Ellipse() : new Rectangle(), Content = day };
                });
            };
            // This comes after the handler is subscribed so that the change of selection reaches
            // it.
            comboBox.SelectedIndex = 0;
        }
    }
}
