/*
 * Builds, in code, the view for a compact scheduler appointment: a narrow tinted strip beside a
 * wider coloured block that holds the centred event name. The strip and the block both bind their
 * background to a Background path, and the label reads EventName from its binding context.
 */
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using SampleBrowser.Maui.Base;
using Syncfusion.Maui.Scheduler;

namespace SampleBrowser.Maui.Scheduler.SfScheduler
{
	public partial class AppearanceCustomization : SampleView
	{
		public AppearanceCustomization()
		{
			InitializeComponent();
		}

		private object LoadDataTemplate()
		{
			// Star widths 0.1 and 0.9 split the width 10% and 90%, so a cell 100 units wide gives
			// a strip 10 wide and content 90 wide.
			var grid = new Grid
			{
				Margin = new Thickness(2, 1),
				ColumnDefinitions = {
					new ColumnDefinition { Width = new GridLength(0.1, GridUnitType.Star) },
					new ColumnDefinition { Width = new GridLength(0.9, GridUnitType.Star) }
				},
			};
			// Children inherit this binding context, so the bindings below resolve their paths
			// against it unless they set their own.
			grid.SetBinding(BindableObject.BindingContextProperty, nameof(SchedulerAppointment.DataItem));

			// Opacity 0.8 sets the strip apart from the fully opaque content block.
			var strip = new Grid
			{
				Padding = new Thickness(0),
				Margin = new Thickness(0),
				Opacity = 0.8,
			};
			strip.SetBinding(VisualElement.BackgroundProperty, nameof(SchedulerAppointment.Background));
			grid.Children.Add(strip);

			var content = new Grid
			{
				Padding = new Thickness(0),
				Margin = new Thickness(-1, 0, 0, 0),
			};
			// The content goes in the wider column, and its -1 left margin makes it overlap the
			// strip by one unit.
			Grid.SetColumn(content, 1);
			content.SetBinding(VisualElement.BackgroundProperty, nameof(SchedulerAppointment.Background));

			var labelHost = new Grid();
			labelHost.SetBinding(BindableObject.BindingContextProperty, nameof(SchedulerAppointment.DataItem));

			var label = new Label
			{
				HorizontalTextAlignment = TextAlignment.Center,
				FontSize = 10,
				FontAttributes = FontAttributes.Bold,
				TextColor = Colors.White,
				LineBreakMode = LineBreakMode.TailTruncation,
				HorizontalOptions = LayoutOptions.Center,
				VerticalOptions = LayoutOptions.Center,
			};
			// Tail truncation keeps long event names on one line inside the small cell.
			label.SetBinding(Label.TextProperty, nameof(Meeting.EventName));

			labelHost.Children.Add(label);
			content.Children.Add(labelHost);
			grid.Children.Add(content);
			return grid;
		}
	}
}
