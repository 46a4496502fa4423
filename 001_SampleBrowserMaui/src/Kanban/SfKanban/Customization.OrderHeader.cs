/*
 * Builds, in code, the header view for a kanban column: a theme-aware rounded-top border holding a
 * grid with a circular icon badge on the left and, on the right, labels that read like "Title - 5
 * Items". The title and count come from bindings to Title and ItemsCount on the header's binding
 * context. Background and icon fill are read once through FindResource, which checks the owning
 * Customization page's resources before the application's. Each LoadDataTemplate call returns a
 * new, independent view tree.
 */
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Shapes;
using Microsoft.Maui.Graphics;
using SampleBrowser.Maui.Base;
using Path = Microsoft.Maui.Controls.Shapes.Path;

namespace SampleBrowser.Maui.Kanban.SfKanban
{
	public partial class Customization : SampleView
	{
		/// <summary>
		/// Holds only a reference to the owning page, used as the first place to look up resource
		/// keys.
		/// </summary>
		private sealed class ColumnHeaderTemplate
		{
			private const string IconData = "M15.8063 0.83374C16.3704 0.833187 16.8534 1.05039 17.2682 1.3396C17.6705 1.62015 18.0673 2.01002 18.4753 2.44897C18.5385 2.51675 18.6174 2.54663 18.6843 2.54663H20.7057C21.6043 2.54685 22.3336 3.27497 22.3337 4.17358V4.33374H23.9401C25.9981 4.33398 27.6665 6.00226 27.6667 8.0603V27.6072C27.6663 29.2876 26.3042 30.6506 24.6237 30.6521L8.06317 30.6648C6.00407 30.6662 4.33401 28.9973 4.33368 26.9382V8.0603C4.33383 6.00223 6.00218 4.33394 8.06024 4.33374H9.66669V4.17358C9.6668 3.27484 10.3958 2.54663 11.2946 2.54663H12.779C12.8416 2.54652 12.9155 2.51973 12.9772 2.45972C13.4529 1.99751 13.8972 1.6058 14.3259 1.32788C14.76 1.0465 15.2508 0.83441 15.8063 0.83374ZM8.06024 6.33374C7.10675 6.33394 6.33383 7.1068 6.33368 8.0603V26.9382C6.33401 27.8922 7.10812 28.6655 8.06219 28.6648L24.6227 28.6521C25.1992 28.6514 25.6663 28.1836 25.6667 27.6072V8.0603C25.6665 7.10683 24.8936 6.33398 23.9401 6.33374H22.3337V6.40405C22.3335 7.30262 21.6043 8.03176 20.7057 8.03198H11.2946C10.3959 8.03198 9.66686 7.30275 9.66669 6.40405V6.33374H8.06024ZM13.5485 21.5349C13.8053 21.2715 14.2272 21.2656 14.4909 21.5222C14.7545 21.7789 14.76 22.2008 14.5036 22.4646L11.6511 25.3962C11.2542 25.8041 10.5989 25.8048 10.2018 25.3972L8.85614 24.0144C8.59932 23.7506 8.60505 23.3289 8.86884 23.072C9.13265 22.8154 9.55445 22.821 9.81122 23.0847L10.9255 24.2292L13.5485 21.5349ZM23.0007 23.3298C23.3685 23.3301 23.6665 23.6289 23.6667 23.9968C23.6667 24.3649 23.3686 24.6636 23.0007 24.6638H15.7077C15.3395 24.6638 15.0407 24.365 15.0407 23.9968C15.0409 23.6288 15.3396 23.3298 15.7077 23.3298H23.0007ZM13.5485 15.3875C13.8053 15.1239 14.2271 15.1181 14.4909 15.3748C14.7544 15.6315 14.7601 16.0534 14.5036 16.3171L11.6511 19.2488C11.2543 19.6566 10.5989 19.6572 10.2018 19.2498L8.85614 17.8669C8.59931 17.6031 8.60505 17.1814 8.86884 16.9246C9.13264 16.6679 9.55441 16.6735 9.81122 16.9373L10.9255 18.0818L13.5485 15.3875ZM23.0007 17.1824C23.3686 17.1827 23.6667 17.4814 23.6667 17.8494C23.6667 18.2174 23.3686 18.5161 23.0007 18.5164H15.7077C15.3395 18.5164 15.0407 18.2175 15.0407 17.8494C15.0407 17.4812 15.3395 17.1824 15.7077 17.1824H23.0007ZM13.5485 9.53491C13.8053 9.27153 14.2272 9.26563 14.4909 9.52222C14.7544 9.7789 14.7599 10.2008 14.5036 10.4646L11.6511 13.3962C11.2543 13.8041 10.5989 13.8048 10.2018 13.3972L8.85614 12.0144C8.59931 11.7506 8.60505 11.3289 8.86884 11.072C9.13266 10.8155 9.55448 10.821 9.81122 11.0847L10.9255 12.2292L13.5485 9.53491ZM22.6667 11.3298C23.0347 11.3299 23.3336 11.6288 23.3337 11.9968C23.3337 12.365 23.0348 12.6637 22.6667 12.6638H15.7077C15.3395 12.6638 15.0407 12.365 15.0407 11.9968C15.0408 11.6287 15.3396 11.3298 15.7077 11.3298H22.6667ZM15.8083 2.83374C15.7778 2.83385 15.6661 2.84306 15.4138 3.00659C15.1546 3.17463 14.8244 3.45452 14.3718 3.89429C13.9538 4.30046 13.3854 4.54652 12.779 4.54663H11.6667V6.03198H20.3337V4.54663H18.6843C18.036 4.54663 17.4343 4.26606 17.0104 3.8103C16.6223 3.39272 16.3442 3.13342 16.1247 2.98022C15.9188 2.83668 15.8306 2.83375 15.8083 2.83374Z";

			/// <summary>
			/// Can be null; FindResource then skips straight to the application resources.
			/// </summary>
			private readonly Customization root;

			internal ColumnHeaderTemplate(Customization root)
			{
				this.root = root;
			}

			/// <summary>
			/// Returns a new view tree on each call, so no element is shared between column
			/// headers.
			/// </summary>
			internal object LoadDataTemplate()
			{
				// A stroke of zero hides the outline, and only the two top corners are rounded (8,
				// 8, 0, 0), leaving the bottom edge square.
				var frame = new Border
				{
					StrokeThickness = 0d,
					StrokeShape = new RoundRectangle
					{
						CornerRadius = new Microsoft.Maui.CornerRadius(8d, 8d, 0d, 0d)
					}
				};
				// Both values are resolved once, at build time. If a key is missing, FindResource
				// returns null and that theme gets a null background.
				frame.SetAppTheme<object>(VisualElement.BackgroundColorProperty, FindResource("LightOrderBackgroundColor"), FindResource("DarkOrderBackgroundColor"));

				// The Auto column takes the badge's 30-unit width and the Star column gets
				// whatever width is left.
				var row = new Grid
				{
					Padding = new Microsoft.Maui.Thickness(8d),
					ColumnSpacing = 8d,
					ColumnDefinitions = new ColumnDefinitionCollection
					{
						new ColumnDefinition(Microsoft.Maui.GridLength.Auto),
						new ColumnDefinition(Microsoft.Maui.GridLength.Star)
					},
					VerticalOptions = LayoutOptions.Center
				};

				// UniformToFill scales the parsed geometry to cover the 12.5 by 16 box while
				// keeping its aspect ratio, cropping any overflow.
				var icon = new Path
				{
					Data = (Geometry)new PathGeometryConverter().ConvertFromInvariantString(IconData),
					Stroke = Brush.White,
					HeightRequest = 16d,
					WidthRequest = 12.5,
					Aspect = Stretch.UniformToFill,
					VerticalOptions = LayoutOptions.Center,
					HorizontalOptions = LayoutOptions.Center,
					StrokeThickness = 0.25
				};
				// The fill is a fixed value looked up once, not a dynamic resource, so later
				// changes to that resource do not reach an icon that is already built.
				icon.SetValue(Shape.FillProperty, FindResource("LightOrderColor"));

				// A 30 by 30 size with a corner radius of 15 on every corner turns the rounded
				// rectangle into a circle.
				var badge = new Border
				{
					Margin = new Microsoft.Maui.Thickness(0d),
					VerticalOptions = LayoutOptions.Center,
					HorizontalOptions = LayoutOptions.Center,
					StrokeShape = new RoundRectangle
					{
						CornerRadius = new Microsoft.Maui.CornerRadius(15d, 15d, 15d, 15d)
					},
					HeightRequest = 30d,
					WidthRequest = 30d,
					Background = new SolidColorBrush(new Color(0.8509804f, 0.78431374f, 0.7137255f, 1f)),
					Content = icon
				};
				Grid.SetColumn(badge, 0);
				row.Children.Add(badge);

				var col = new HorizontalStackLayout
				{
					VerticalOptions = LayoutOptions.Center,
					Spacing = 4d
				};
				Grid.SetColumn(col, 1);

				var title = new Label
				{
					FontFamily = "Roboto-Medium",
					FontSize = 14d,
					CharacterSpacing = 0.1
				};
				// The path is resolved against the header's inherited binding context. If that
				// object has no Title property, the label stays empty.
				title.SetBinding(Label.TextProperty, "Title");
				// Unlike the FindResource values, a dynamic resource follows later changes to
				// ContentForeground, for example after a theme switch.
				title.SetDynamicResource(Label.TextColorProperty, "ContentForeground");
				col.Children.Add(title);

				var separator = new Label
				{
					Text = "-",
					FontFamily = "Roboto-Regular",
					Opacity = 0.8,
					FontSize = 14d,
					CharacterSpacing = 0.1
				};
				separator.SetDynamicResource(Label.TextColorProperty, "ContentForeground");
				col.Children.Add(separator);

				var count = new Label
				{
					FontFamily = "Roboto-Regular",
					Opacity = 0.8,
					FontSize = 14d,
					CharacterSpacing = 0.1,
					VerticalTextAlignment = Microsoft.Maui.TextAlignment.End
				};
				// The bound ItemsCount value is shown as text. For a count of 5, the row reads
				// "Title - 5 Items".
				count.SetBinding(Label.TextProperty, "ItemsCount");
				// The count and the "Items" word share the ContentForegroundAlt1 colour key, which
				// sets them apart from the title.
				count.SetDynamicResource(Label.TextColorProperty, "ContentForegroundAlt1");
				col.Children.Add(count);

				var items = new Label
				{
					Text = "Items",
					FontFamily = "Roboto-Regular",
					Opacity = 0.8,
					FontSize = 14d,
					CharacterSpacing = 0.1,
					VerticalTextAlignment = Microsoft.Maui.TextAlignment.End
				};
				items.SetDynamicResource(Label.TextColorProperty, "ContentForegroundAlt1");
				col.Children.Add(items);

				row.Children.Add(col);
				frame.Content = row;
				return frame;
			}

			private object FindResource(string key)
			{
				// Page resources take precedence, so a key defined on both the page and the
				// application resolves to the page's value.
				if (root != null && root.Resources.TryGetValue(key, out var value))
				{
					return value;
				}

				// The null check keeps the lookup from throwing when no application instance is
				// available.
				if (Application.Current != null && Application.Current.Resources.TryGetValue(key, out value))
				{
					return value;
				}

				// A null result is passed straight to the callers, which apply it as the property
				// value.
				return null;
			}
		}
	}
}
