/*
 * Builds the view tree for a scheduler appointment in code. The tree is a fixed-height Grid with a
 * narrow left column holding a translucent accent strip and a wide right column holding a bordered
 * panel with the event name, location and start and end times. Colours and texts come from
 * bindings, while sizes, fonts and corner shapes are fixed when the tree is built. The root Grid
 * is returned as an object.
 */
using System.Collections.Generic;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Shapes;
using Microsoft.Maui.Graphics;
using Syncfusion.Maui.Scheduler;
using SampleBrowser.Maui.Base;

namespace SampleBrowser.Maui.Scheduler.SfScheduler
{
    public partial class AppearanceCustomization : SampleView
    {
        /// <summary>
        /// DataTemplate for the appointment.
        /// </summary>
        private object LoadDataTemplate()
        {
            Grid grid = new Grid();
            grid.Margin = new Thickness(2, 1);
            grid.HeightRequest = 50;
            // Star widths split the width 3:97, so at 200 units wide the strip gets 6 and the
            // panel gets 194.
            grid.ColumnDefinitions.Add(new ColumnDefinition() { Width = new GridLength(0.03, GridUnitType.Star) });
            grid.ColumnDefinitions.Add(new ColumnDefinition() { Width = new GridLength(0.97, GridUnitType.Star) });
            // Children inherit this binding context, and nameof yields only a member name, so each
            // child path is resolved against the inherited context.
            grid.SetBinding(BindableObject.BindingContextProperty, nameof(SchedulerAppointment.DataItem));

            Border border2 = new Border();
            border2.StrokeThickness = 1;
            border2.SetBinding(Border.StrokeProperty, nameof(SchedulerAppointment.Background));
            border2.SetBinding(Border.BackgroundProperty, nameof(SchedulerAppointment.Background));
            border2.Padding = new Thickness(0);
            border2.Margin = new Thickness(0);
            // Border2 stays in column 0 by default, and stroke and fill share one colour, which
            // the 0.8 opacity turns into a lighter shade.
            border2.Opacity = 0.8;
            // CornerRadius runs top-left, top-right, bottom-left, bottom-right, so only the
            // strip's left corners are rounded.
            border2.StrokeShape = new RoundRectangle() { CornerRadius = new CornerRadius(5, 0, 5, 0) };
            grid.Children.Add(border2);

            Border border = new Border();
            border.SetValue(Grid.ColumnProperty, 1);
            border.SetBinding(BackgroundProperty, nameof(SchedulerAppointment.Background));
            border.Padding = new Thickness(0);
            // The -1 left margin pulls the panel one unit over the strip so no seam shows between
            // the two borders.
            border.Margin = new Thickness(-1, 0, 0, 0);
            border.StrokeThickness = 1;
            border.SetBinding(Border.StrokeProperty, nameof(SchedulerAppointment.Background));
            // By default only the right corners are rounded, but the UWP entry squares them on
            // that platform.
            OnPlatform<CornerRadius> cornerRadius = new OnPlatform<CornerRadius>() { Default = new CornerRadius(0, 5, 0, 5) };
            cornerRadius.Platforms.Add(new On() { Platform = new List<string> { "UWP" }, Value = new CornerRadius(0) });
            border.StrokeShape = new RoundRectangle() { CornerRadius = cornerRadius };

            StackLayout appLayout = new StackLayout() { Padding = new Thickness(5, 10, 10, 0), Orientation = StackOrientation.Vertical };
            StackLayout topAppLayout = new StackLayout() { Orientation = StackOrientation.Horizontal };
            topAppLayout.SetBinding(StackLayout.BindingContextProperty, nameof(SchedulerAppointment.DataItem));

            Label label = new Label();
            label.SetBinding(Label.TextProperty, nameof(Meeting.EventName));
            // OnIdiom picks 10 on phones and 12 on desktop and every other idiom, and each label
            // repeats this sizing.
            label.FontSize = new OnIdiom<int> { Phone = 10, Desktop = 12, Default = 12 };
            label.FontAttributes = FontAttributes.Bold;
            label.TextColor = Colors.White;
            topAppLayout.Children.Add(label);

            Label label1 = new Label();
            label1.SetBinding(Label.TextProperty, nameof(Meeting.Location));
            label1.FontSize = new OnIdiom<int> { Phone = 10, Desktop = 12, Default = 12 };
            label1.FontAttributes = FontAttributes.Bold;
            label1.TextColor = Colors.White;
            topAppLayout.Children.Add(label1);
            appLayout.Children.Add(topAppLayout);

            StackLayout bottomAppLayout = new StackLayout() { Orientation = StackOrientation.Horizontal };
            bottomAppLayout.SetBinding(StackLayout.BindingContextProperty, nameof(SchedulerAppointment.DataItem));

            Label label2 = new Label();
            // The format gives a 12-hour clock with a designator, so 14:05 shows as 02:05 PM.
            label2.SetBinding(Label.TextProperty, nameof(Meeting.From), stringFormat: "{0:hh:mm tt}");
            label2.FontSize = new OnIdiom<int> { Phone = 10, Desktop = 12, Default = 12 };
            label2.TextColor = Colors.White;
            bottomAppLayout.Children.Add(label2);

            Label label3 = new Label();
            label3.Text = " - ";
            label3.TextColor = Colors.White;
            label3.FontSize = new OnIdiom<int> { Phone = 10, Desktop = 12, Default = 12 };
            label3.VerticalOptions = LayoutOptions.Center;
            label3.HorizontalOptions = LayoutOptions.Center;
            bottomAppLayout.Children.Add(label3);

            Label label4 = new Label();
            label4.SetBinding(Label.TextProperty, nameof(Meeting.To), stringFormat: "{0:hh:mm tt}");
            label4.FontSize = new OnIdiom<int> { Phone = 10, Desktop = 12, Default = 12 };
            label4.TextColor = Colors.White;
            bottomAppLayout.Children.Add(label4);

            appLayout.Children.Add(bottomAppLayout);
            // The vertical layout stacks the name and location row above the time row.
            border.Content = appLayout;
            grid.Children.Add(border);
            return grid;
        }
    }
}
