/*
 * Builds a DataTemplate for Kanban cards that shows an image, the bound item name and order ID,
 * the fixed text "Ready to Serve", a status icon and a coloured corner tag inside a rounded
 * border. The factory lambda creates a new visual tree each time the template makes content, so
 * cards never share controls. Bindings resolve against the card's data object through its Image,
 * ItemName and OrderID properties. The icon and corner colours come from FindReadyToServeResource,
 * which checks this view's resources and then the application's.
 */
using Syncfusion.Maui.Kanban;
using System.Runtime.CompilerServices;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Shapes;


namespace SampleBrowser.Maui.Kanban.SfKanban
{
	public partial class Customization : SampleBrowser.Maui.Base.SampleView
    {
    	private DataTemplate CreateReadyToServeCardTemplate()
    	{
    		return new DataTemplate(() =>
    		{
    			var cardBorder = new Border
    			{
    				StrokeShape = new RoundRectangle { CornerRadius = new CornerRadius(6d, 6d, 6d, 6d) }
    			};
    			// A dynamic resource reference updates the background whenever the
    			// "ContentBackground" entry is replaced, for example on a theme change. A fixed
    			// value would not update.
    			cardBorder.SetDynamicResource(VisualElement.BackgroundColorProperty, "ContentBackground");

    			var cardGrid = new Grid
    			{
    				RowSpacing = 10d,
    				ColumnSpacing = 10d
    			};
    			// The fixed 50-unit first column matches the image's 50-unit width request, and
    			// the second column takes the remaining width.
    			cardGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(50d) });
    			cardGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
    			cardGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });
    			// The 5-unit second row is a thin strip along the bottom that holds the corner tag
    			// in column 1.
    			cardGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(5d) });

    			var itemImage = new Image
    			{
    				Margin = new Thickness(15d, 0d, 0d, 0d),
    				HeightRequest = 50d,
    				WidthRequest = 50d,
    				HorizontalOptions = LayoutOptions.Center,
    				VerticalOptions = LayoutOptions.Center
    			};
    			Grid.SetRow(itemImage, 0);
    			Grid.SetColumn(itemImage, 0);
    			// Spanning both rows centres the image vertically against the full card height
    			// rather than only the star row.
    			Grid.SetRowSpan(itemImage, 2);
    			itemImage.SetBinding(Image.SourceProperty, "Image");
    			cardGrid.Children.Add(itemImage);

    			// The -5 bottom margin lets the details grid reach into the 5-unit bottom row of
    			// the card grid.
    			var detailsGrid = new Grid
    			{
    				RowSpacing = 5d,
    				Margin = new Thickness(5d, 10d, 0d, -5d)
    			};
    			Grid.SetRow(detailsGrid, 0);
    			Grid.SetColumn(detailsGrid, 1);
    			detailsGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });
    			detailsGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });
    			detailsGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });
    			detailsGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
    			// The 50-unit second column holds only the status icon in row 1, so the text
    			// labels in column 0 keep the rest of the width.
    			detailsGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(50d) });

    			var itemNameLabel = new Label
    			{
    				FontFamily = "Roboto-Medium",
    				FontSize = 14d,
    				CharacterSpacing = 0.1,
    				HorizontalOptions = LayoutOptions.Start,
    				HorizontalTextAlignment = TextAlignment.Start,
    				VerticalOptions = LayoutOptions.Fill
    			};
    			Grid.SetRow(itemNameLabel, 0);
    			Grid.SetColumn(itemNameLabel, 0);
    			itemNameLabel.SetBinding(Label.TextProperty, "ItemName");
    			itemNameLabel.SetDynamicResource(Label.TextColorProperty, "ContentForeground");
    			detailsGrid.Children.Add(itemNameLabel);

    			var statusIconLabel = new Label
    			{
    				Text = "\uE75D",
    				FontFamily = "MaterialAssets",
    				FontSize = 15d,
    				HorizontalOptions = LayoutOptions.Center,
    				VerticalOptions = LayoutOptions.Center
    			};
    			Grid.SetRow(statusIconLabel, 1);
    			Grid.SetColumn(statusIconLabel, 1);
    			// SetAppTheme applies the first colour under the light theme and the second under
    			// the dark theme. Either lookup returns null when neither dictionary has the key.
    			statusIconLabel.SetAppTheme(Label.TextColorProperty, FindReadyToServeResource("LightReadyToServeColor"), FindReadyToServeResource("DarkReadyToServeColor"));
    			detailsGrid.Children.Add(statusIconLabel);

    			var orderIdLabel = new Label
    			{
    				FontFamily = "Roboto-Regular",
    				Opacity = 0.9,
    				FontSize = 12d,
    				CharacterSpacing = 0.1,
    				HorizontalOptions = LayoutOptions.Start,
    				HorizontalTextAlignment = TextAlignment.Start,
    				VerticalTextAlignment = TextAlignment.Center
    			};
    			Grid.SetRow(orderIdLabel, 1);
    			Grid.SetColumn(orderIdLabel, 0);
    			orderIdLabel.SetBinding(Label.TextProperty, "OrderID");
    			orderIdLabel.SetDynamicResource(Label.TextColorProperty, "ContentForeground");
    			detailsGrid.Children.Add(orderIdLabel);

    			var statusLabel = new Label
    			{
    				FontFamily = "Roboto-Regular",
    				Opacity = 0.9,
    				FontSize = 12d,
    				CharacterSpacing = 0.1,
    				HorizontalOptions = LayoutOptions.Start,
    				HorizontalTextAlignment = TextAlignment.Start,
    				Text = "Ready to Serve",
    				VerticalOptions = LayoutOptions.Fill,
    				VerticalTextAlignment = TextAlignment.Center
    			};
    			Grid.SetRow(statusLabel, 2);
    			Grid.SetColumn(statusLabel, 0);
    			statusLabel.SetDynamicResource(Label.TextColorProperty, "ContentForeground");
    			detailsGrid.Children.Add(statusLabel);

    			cardGrid.Children.Add(detailsGrid);

    			// The geometry string is parsed again for every card. End alignment on both axes
    			// pins the 24x24 shape to the bottom-right corner of its cell.
    			var cornerTag = new Microsoft.Maui.Controls.Shapes.Path
    			{
    				HorizontalOptions = LayoutOptions.End,
    				VerticalOptions = LayoutOptions.End,
    				Data = (Geometry)new PathGeometryConverter().ConvertFromInvariantString("M24 0V16C24 20.4183 20.4183 24 16 24H0L24 0Z"),
    				HeightRequest = 24d,
    				WidthRequest = 24d
    			};
    			Grid.SetRow(cornerTag, 1);
    			Grid.SetColumn(cornerTag, 1);
    			// This uses the same light and dark keys as the status icon, so the tag and the
    			// icon always share a colour.
    			cornerTag.SetAppTheme(Shape.FillProperty, FindReadyToServeResource("LightReadyToServeColor"), FindReadyToServeResource("DarkReadyToServeColor"));
    			cardGrid.Children.Add(cornerTag);

    			cardBorder.Content = cardGrid;
    			return cardBorder;
    		});
    	}

    	/// <summary>
    	/// The view's own dictionary is checked first, so an entry defined on this view overrides
    	/// one with the same key at application level. The method returns null if neither
    	/// dictionary has the key.
    	/// </summary>
    	private object FindReadyToServeResource(string key)
    	{
    		if (Resources != null && Resources.TryGetValue(key, out var value))
    		{
    			return value;
    		}

    		// The check on Application.Current keeps the method from throwing when no application
    		// instance is available.
    		if (Application.Current != null && Application.Current.Resources.TryGetValue(key, out value))
    		{
    			return value;
    		}

    		return null;
    	}
    }
}
