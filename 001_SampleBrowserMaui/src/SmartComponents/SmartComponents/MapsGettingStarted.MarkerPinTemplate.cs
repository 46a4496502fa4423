using Microsoft.Extensions.AI;
using Microsoft.Maui.Controls.Xaml;
using SampleBrowser.Maui.Base;
using SampleBrowser.Maui.Base.Converters;
using Syncfusion.Maui.Maps;
using System.Text.Json;

namespace SampleBrowser.Maui.SmartComponents.SmartComponents;

/// <summary>
/// Sample Page for Smart Annotations.
/// </summary>
public partial class MapsGettingStarted : SampleView
{
	public MapsGettingStarted()
	{
		InitializeComponent();
	}

	/// <summary>
	/// Create a DataTemplate for displaying a custom map marker pin image in the Syncfusion map (SfMaps).
	/// This template includes a fixed-size parent StackLayout to enable custom styling, padding, or layout adjustments.
	/// </summary>
	/// <returns>DataTemplate</returns>
	private DataTemplate LoadDataTemplate()
	{
		// The factory runs for each marker the map creates, so every marker gets its own layout,
		// image and image source.
		return new DataTemplate(() =>
		{
			IMarkupExtension<ImageSource> pinImage = new SfImageResourceExtension { Source = "map_pin.png" };
			// The container and pin share a height of 30 and Start alignment, so the pin sits at
			// the container's top-left corner.
			return new StackLayout
			{
				IsClippedToBounds = false,
				HorizontalOptions = LayoutOptions.Start,
				VerticalOptions = LayoutOptions.Start,
				HeightRequest = 30,
				Children =
				{
					new Image
					{
						Source = pinImage.ProvideValue(null!),
						Scale = 1.0,
						Aspect = Aspect.AspectFit,
						HorizontalOptions = LayoutOptions.Start,
						VerticalOptions = LayoutOptions.Start,
						HeightRequest = 30,
						WidthRequest = 30
					}
				}
			};
		});
	}
}
