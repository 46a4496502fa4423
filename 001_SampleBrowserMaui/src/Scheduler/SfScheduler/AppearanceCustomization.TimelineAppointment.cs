/*
 * Builds the data template for scheduler appointments as a three-row grid with a header, a body
 * and a footer, bound to the appointment's data object. The header shows the event name, the body
 * shows an image produced from the location plus the notes, and the footer is a colored strip. The
 * image converter is looked up in the page's resources first and then in the application's
 * resources.
 */
namespace SampleBrowser.Maui.Scheduler.SfScheduler;

#region Namespaces

using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;

#endregion Namespaces

/// <summary>
/// Represents the class to customize the appointments of the scheduler.
/// </summary>
public partial class AppearanceCustomization : SampleView
{
    /// <summary>
    /// Creates the template used to display the appointments of the scheduler.
    /// </summary>
    /// <returns>The appointment template.</returns>
    private DataTemplate CreateAppointmentTemplate()
    {
        // The factory lambda runs each time the template creates a view, so each appointment gets
        // its own grid.
        return new DataTemplate(() =>
        {
            // The star heights 0.1, 0.8 and 0.1 give the header and footer a tenth of the height
            // each: a 200-unit appointment splits into 20, 160 and 20.
            var appointmentGrid = new Grid
            {
                RowDefinitions =
                {
                    new RowDefinition { Height = new GridLength(0.1, GridUnitType.Star) },
                    new RowDefinition { Height = new GridLength(0.8, GridUnitType.Star) },
                    new RowDefinition { Height = new GridLength(0.1, GridUnitType.Star) },
                },
            };
            // Rebinds the context to the incoming context's DataItem property, so the header, body
            // and footer resolve their paths against that object by inheritance.
            appointmentGrid.SetBinding(BindableObject.BindingContextProperty, "DataItem");

            // Header showing the event name.
            var headerGrid = new Grid
            {
                IsClippedToBounds = true,
            };
            headerGrid.SetValue(Grid.RowProperty, 0);
            // This resolves Background on the inherited DataItem context, so the header color
            // follows each appointment.
            headerGrid.SetBinding(VisualElement.BackgroundProperty, "Background");

            var headerContent = new Grid();
            headerContent.SetBinding(BindableObject.BindingContextProperty, "DataItem");

            var eventNameLabel = new Label
            {
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center,
                TextColor = Colors.White,
                LineBreakMode = LineBreakMode.WordWrap,
                MaxLines = 1,
                FontSize = Device.GetNamedSize(NamedSize.Caption, typeof(Label)),
                FontAttributes = FontAttributes.Bold,
                Margin = new Thickness(5, 5, 5, 0),
            };
            eventNameLabel.SetBinding(Label.TextProperty, "EventName");

            headerContent.Children.Add(eventNameLabel);
            headerGrid.Children.Add(headerContent);
            appointmentGrid.Children.Add(headerGrid);

            // Body showing the location image and the notes.
            var bodyGrid = new Grid
            {
                Opacity = 0.8,
                IsClippedToBounds = true,
            };
            bodyGrid.SetValue(Grid.RowProperty, 1);
            // The body reuses the same background, and the 0.8 opacity above makes it lighter than
            // the header and footer.
            bodyGrid.SetBinding(VisualElement.BackgroundProperty, "Background");

            var bodyContent = new Grid
            {
                RowDefinitions =
                {
                    new RowDefinition { Height = new GridLength(0.3, GridUnitType.Star) },
                    new RowDefinition { Height = new GridLength(0.7, GridUnitType.Star) },
                },
            };
            bodyContent.SetBinding(BindableObject.BindingContextProperty, "DataItem");

            var locationImage = new Image
            {
                Aspect = Aspect.AspectFit,
                VerticalOptions = LayoutOptions.Center,
                Margin = new Thickness(0, 10, 0, 10),
                HorizontalOptions = LayoutOptions.Center,
                HeightRequest = 50,
                WidthRequest = 50,
            };
            // If no converter is found, the binding passes the raw Location value to Source.
            locationImage.SetBinding(Image.SourceProperty, new Binding("Location", converter: this.GetImageConverter()));
            bodyContent.Children.Add(locationImage);

            var notesLabel = new Label
            {
                VerticalOptions = LayoutOptions.Start,
                TextColor = Colors.White,
                LineBreakMode = LineBreakMode.WordWrap,
                Margin = new Thickness(3, 3, 3, 0),
                FontSize = 12,
            };
            // The notes take the second, 70 percent row, while the image has no row set and so
            // stays in the first, 30 percent row.
            notesLabel.SetValue(Grid.RowProperty, 1);
            notesLabel.SetBinding(Label.TextProperty, "Notes");
            bodyContent.Children.Add(notesLabel);

            bodyGrid.Children.Add(bodyContent);
            appointmentGrid.Children.Add(bodyGrid);

            // Footer strip.
            var footer = new BoxView();
            footer.SetValue(Grid.RowProperty, 2);
            // The footer is a plain strip in the appointment's color that fills the last tenth of
            // the grid.
            footer.SetBinding(VisualElement.BackgroundProperty, "Background");
            appointmentGrid.Children.Add(footer);

            return appointmentGrid;
        });
    }

    /// <summary>
    /// Gets the converter that turns a location into an image source.
    /// </summary>
    /// <returns>The image converter, if it is defined in the resources.</returns>
    private IValueConverter GetImageConverter()
    {
        // Page resources win over application resources. If the key exists here but holds
        // something other than a converter, the cast yields null and the application lookup is not
        // tried.
        if (this.Resources != null && this.Resources.TryGetValue("imageConverter", out var converter))
        {
            return converter as IValueConverter;
        }

        if (Application.Current != null && Application.Current.Resources.TryGetValue("imageConverter", out converter))
        {
            return converter as IValueConverter;
        }

        // Reached only when neither resource dictionary has the key, leaving the image binding
        // unconverted.
        return null;
    }
}
