/*
 * Builds a DataTemplate whose factory makes a details view: a block of right-aligned captions
 * stacked above a block of labels bound to Name, EmployeeID, Country and Telephone. A local helper
 * gives each label the app's light and dark text colors and, when given a path, a Text binding.
 * The factory runs for each view the template creates, so views never share labels.
 */
using SampleBrowser.Maui.Base;
using Syncfusion.Maui.DataGrid;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using Microsoft.Maui.Controls.Xaml;
using Syncfusion.Data;
using Syncfusion.Maui.Toolkit.Graphics.Internals;
using System.Runtime.CompilerServices;

namespace SampleBrowser.Maui.DataGrid.SfDataGrid
{
    /// <summary>
    /// class to represent the displaying the cell template in SfDataGrid
    /// </summary>
    [XamlFilePath("Samples/DataGrid/CellTemplate/CellTemplate.xaml")]
    public partial class CellTemplate : SampleView
	{
		public CellTemplate()
		{
		}

		/// <summary>
		/// Returns the template as object; no view is built until the template itself is
		/// instantiated.
		/// </summary>
		public object LoadDataTemplate()
		{
			var dataTemplate = new DataTemplate(() => 
			{ 
				// Captions pass no path and keep their fixed Text; value labels pass a property
				// path, resolved against the BindingContext of the created view.
				Label ApplyTheme(Label label, string path = null)
				{
					if (path != null)
					{
						label.SetBinding(Label.TextProperty, new Binding(path));
					}
					label.SetAppThemeColor(Label.TextColorProperty, (Color)Application.Current.Resources["lightThemeColor"], (Color)Application.Current.Resources["darkThemeColor"]);
					return label;
				}

				// Vertical orientation stacks children top to bottom, so the captions block comes
				// first and cellValues, added later, sits beneath it.
				var image = new StackLayout()
				{ 
					Orientation = StackOrientation.Vertical,
					Children = {
						new StackLayout()
						{ 
							// An 84-unit height gives each of the four caption rows 21 units, of
							// which the 3 top and 1 bottom label margin take 4.
							HeightRequest = 84,
							Margin = new Thickness(0, 8, 4, 8),
							HorizontalOptions = LayoutOptions.End,
							VerticalOptions = LayoutOptions.Start,
							Children = { 
								ApplyTheme(new Label()
								{ 
									Margin = new Thickness(0, 3, 0 , 1),
									LineBreakMode = LineBreakMode.WordWrap,
									Text= "Name :",
									HorizontalTextAlignment = TextAlignment.End,
									FontSize = 14
								}),
							    ApplyTheme(new Label()
								{ 
									Margin = new Thickness(0, 3, 0 , 1),
									LineBreakMode = LineBreakMode.WordWrap,
									Text= "Id :",
									HorizontalTextAlignment = TextAlignment.End,
									FontSize = 14,
									VerticalOptions = LayoutOptions.Start
								}),
								ApplyTheme(new Label()
								{ 
									Margin = new Thickness(0, 3, 0, 1),
									LineBreakMode = LineBreakMode.WordWrap,
									Text= "Country :",
									HorizontalTextAlignment = TextAlignment.End,
									FontFamily = "Roboto",
									FontSize = 14,
									VerticalOptions = LayoutOptions.Start
								}),
								ApplyTheme(new Label()
								{ 
									Margin = new Thickness(0, 3, 0 , 1),
									LineBreakMode = LineBreakMode.TailTruncation,
									Text= "Phone :",
									HorizontalTextAlignment = TextAlignment.End,
									FontSize = 14,
									VerticalOptions = LayoutOptions.Start
								})
							}
						},
					}
				}; 
				var cellValues = new StackLayout() 
				{ 
					HorizontalOptions = LayoutOptions.Start,
					HeightRequest = 84,
					Margin = new Thickness(0, 8, 0, 8),
					VerticalOptions = LayoutOptions.Start,
					Children = {
						ApplyTheme(new Label()
						{ 
							LineBreakMode = LineBreakMode.WordWrap,
							Margin = new Thickness(0, 3, 0, 1)
						}, "Name"),
						ApplyTheme(new Label()
						{ 
							LineBreakMode = LineBreakMode.WordWrap,
							Margin = new Thickness(0, 3, 0, 1)
						}, "EmployeeID"),
						ApplyTheme(new Label()
						{ 
							LineBreakMode = LineBreakMode.WordWrap,
							Margin = new Thickness(0, 3, 0, 1)
						}, "Country"),
						ApplyTheme(new Label()
						{ 
							LineBreakMode = LineBreakMode.WordWrap,
							Margin = new Thickness(0, 3, 0, 1)
						}, "Telephone")
					}
				}; 
				// Adding cellValues only after the captions block exists is what places the values
				// after the captions.
				image.Children.Add(cellValues); 
				// The ContentView is the root of each created view, and Start keeps it at the top
				// instead of stretching.
				return new ContentView() 
				{ 
					VerticalOptions = LayoutOptions.Start,
					Content = image
				};
			 });
			return dataTemplate;
		}
	}
}
