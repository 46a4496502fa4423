/*
 * Builds the data template for a board column's header: a border rounded only at the top, with a
 * theme background, holding a round badge with a path icon and a row with the bound title, a dash
 * and the bound item count. FindTemplateResource resolves colours from the page's resources, then
 * the application's, each time a header is built. The title row's text colours are dynamic
 * resources, but the background and icon fill are fixed values read at build time.
 */
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Shapes;
using Microsoft.Maui.Graphics;
using Path = Microsoft.Maui.Controls.Shapes.Path;

namespace SampleBrowser.Maui.Kanban.SfKanban
{
	public partial class Customization : global::SampleBrowser.Maui.Base.SampleView
	{
		/// <summary>
		/// Path markup that the icon converts to geometry inside the template factory, once for
		/// each header built.
		/// </summary>
		private const string HeaderIconData = "M26 3C27.6567 3.00018 29 4.34325 29 6V26C29 27.6567 27.6567 28.9998 26 29H7.33301C5.6763 28.9998 4.33301 27.6567 4.33301 26V23.666H4C3.44772 23.666 3 23.2183 3 22.666C3.00035 22.114 3.44793 21.666 4 21.666H4.33301V17H4C3.44782 17 3.00018 16.5521 3 16C3.00018 15.4479 3.44782 15 4 15H4.33301V10.333H4C3.44772 10.333 3 9.88529 3 9.33301C3.00018 8.78087 3.44782 8.33301 4 8.33301H4.33301V6C4.33301 4.34326 5.6763 3.00018 7.33301 3H26ZM7.33301 5C6.78087 5.00018 6.33301 5.44782 6.33301 6V8.33301H6.66699C7.21902 8.33318 7.66682 8.78098 7.66699 9.33301C7.66699 9.88518 7.21913 10.3328 6.66699 10.333H6.33301V15H6.66699C7.21902 15.0002 7.66682 15.448 7.66699 16C7.66682 16.552 7.21902 16.9998 6.66699 17H6.33301V21.666H6.66699C7.21891 21.6662 7.66664 22.1141 7.66699 22.666C7.66699 23.2182 7.21913 23.6658 6.66699 23.666H6.33301V26C6.33301 26.5522 6.78087 26.9998 7.33301 27H26C26.5521 26.9998 27 26.5522 27 26V6C27 5.44782 26.5521 5.00018 26 5H7.33301ZM13.9941 8C14.3656 8.0124 14.6611 8.31776 14.6611 8.68945L14.6602 10.2861L14.6855 12.584H14.6807L13.9941 12.5723L14.6602 12.585L14.6807 12.584L14.6865 12.585L14.6855 12.584L15.9932 12.5781V8.68457C15.9932 8.31124 16.2986 8.00996 16.6719 8.01465C17.0386 8.01944 17.3333 8.31779 17.333 8.68457L17.3291 12.5293C17.3275 14.0962 16.244 15.4088 14.7861 15.7627C14.8187 15.8384 14.8417 15.9198 14.8535 16.0049L15.1494 18.1309L15.4443 22.3711C15.5056 23.2517 14.8075 24 13.9248 24C13.0421 24 12.344 23.2517 12.4053 22.3711L12.7002 18.1309L12.9961 16.0049C13.0097 15.9068 13.0382 15.8138 13.0791 15.7285C11.6852 15.3293 10.6656 14.0454 10.667 12.5234L10.6709 8.67285C10.6713 8.30929 10.9646 8.01361 11.3281 8.01074C11.6958 8.00795 11.9959 8.30518 11.9961 8.67285V12.5781L13.3281 12.5723V8.66602C13.3284 8.29839 13.6265 8.00016 13.9941 8ZM20.667 8.81055C22.6501 7.266 22.6669 8.40016 22.667 8.41895V23.2002C22.6669 23.6418 22.3087 23.9997 21.8672 24C21.4254 24 21.0665 23.6419 21.0664 23.2002V18.5479H19.8672C19.2045 18.5479 18.6672 18.0103 18.667 17.3477V12.3164C18.667 12.3164 18.667 10.3684 20.667 8.81055Z";

		private DataTemplate CreateHeaderTemplate()
		{
			// The factory runs for every header, so each column gets its own element tree and
			// parses the icon path again.
			return new DataTemplate(() =>
			{
				// Corner radius 8, 8, 0, 0 rounds only the top two corners and keeps the bottom
				// edge square.
				Border header = new Border
				{
					StrokeThickness = 0,
					StrokeShape = new RoundRectangle { CornerRadius = new CornerRadius(8, 8, 0, 0) },
				};
				// Both theme colors are looked up once, when each header is built, so later
				// changes to these resources won't reach existing headers. SetAppTheme only
				// switches between the two stored values when the theme changes.
				header.SetAppTheme<object>(VisualElement.BackgroundColorProperty, FindTemplateResource("LightMenuBackgroundColor"), FindTemplateResource("DarkMenuBackgroundColor"));

				// The Auto column is as wide as the 30-wide badge, and the Star column gives the
				// title row whatever width is left after the 8 padding and the 8 column spacing.
				Grid content = new Grid
				{
					Padding = new Thickness(8),
					ColumnSpacing = 8,
					ColumnDefinitions =
					{
						new ColumnDefinition(GridLength.Auto),
						new ColumnDefinition(GridLength.Star),
					},
					VerticalOptions = LayoutOptions.Center,
				};

				// A corner radius of 15 on a 30 by 30 box is half the side, so the badge draws as
				// a circle.
				Border iconBorder = new Border
				{
					Margin = new Thickness(0),
					VerticalOptions = LayoutOptions.Center,
					HorizontalOptions = LayoutOptions.Center,
					StrokeShape = new RoundRectangle { CornerRadius = new CornerRadius(15, 15, 15, 15) },
					HeightRequest = 30,
					WidthRequest = 30,
					Background = new SolidColorBrush(Color.FromRgb(214, 206, 230)),
				};
				// The column is an attached property of the grid; without it, the badge and the
				// title row would both fall in column 0.
				Grid.SetColumn(iconBorder, 0);

				Path icon = new Path
				{
					Data = (Geometry)new PathGeometryConverter().ConvertFromInvariantString(HeaderIconData),
				};
				// Like the header background, this fill is resolved once through
				// FindTemplateResource. It gets null if "Primary" is missing.
				icon.SetValue(Shape.FillProperty, FindTemplateResource("Primary"));
				icon.Stroke = Brush.White;
				icon.HeightRequest = 16;
				icon.WidthRequest = 16;
				// UniformToFill scales the path to cover the 16 by 16 box, keeping its ratio and
				// cropping what overflows.
				icon.Aspect = Stretch.UniformToFill;
				icon.VerticalOptions = LayoutOptions.Center;
				icon.HorizontalOptions = LayoutOptions.Center;
				icon.StrokeThickness = 0.25;
				// A margin of -1 on the left and right lets the icon reach one unit past its 16
				// width on each side inside the badge.
				icon.Margin = new Thickness(-1, 0);
				iconBorder.Content = icon;
				content.Children.Add(iconBorder);

				HorizontalStackLayout titleLayout = new HorizontalStackLayout
				{
					VerticalOptions = LayoutOptions.Center,
					Spacing = 4,
				};
				Grid.SetColumn(titleLayout, 1);

				Label title = new Label
				{
					FontFamily = "Roboto-Medium",
					FontSize = 14,
					CharacterSpacing = 0.1,
				};
				// Title and ItemsCount resolve against whatever binding context the header element
				// receives.
				title.SetBinding(Label.TextProperty, new Binding("Title"));
				// A dynamic resource, unlike the fill and the background, so the text color
				// follows later resource replacements.
				title.SetDynamicResource(Label.TextColorProperty, "ContentForeground");
				titleLayout.Children.Add(title);

				Label separator = new Label
				{
					Text = "-",
					FontFamily = "Roboto-Regular",
					Opacity = 0.8,
					FontSize = 14,
					CharacterSpacing = 0.1,
				};
				separator.SetDynamicResource(Label.TextColorProperty, "ContentForeground");
				titleLayout.Children.Add(separator);

				Label count = new Label
				{
					FontFamily = "Roboto-Regular",
					Opacity = 0.8,
					FontSize = 14,
					CharacterSpacing = 0.1,
				};
				// The format wraps the count, so an ItemsCount of 5 shows as "5 Items".
				count.SetBinding(Label.TextProperty, new Binding("ItemsCount", stringFormat: "{0} Items"));
				count.SetDynamicResource(Label.TextColorProperty, "ContentForegroundAlt1");
				// End alignment puts the count's text at the bottom of its label, which is lighter
				// than the title beside it.
				count.VerticalTextAlignment = TextAlignment.End;
				titleLayout.Children.Add(count);

				content.Children.Add(titleLayout);
				header.Content = content;
				return header;
			});
		}

		/// <summary>
		/// Checks the page's own resources first, so a page entry overrides an application entry
		/// with the same key. Returns null when neither has the key.
		/// </summary>
		private object FindTemplateResource(string key)
		{
			// The null check on this.Resources lets the search fall through to the application.
			if (this.Resources != null && this.Resources.TryGetValue(key, out object value))
			{
				return value;
			}

			if (Application.Current != null && Application.Current.Resources.TryGetValue(key, out value))
			{
				return value;
			}

			// The null is passed straight on as the background or fill value by the callers above.
			return null;
		}
	}
}
