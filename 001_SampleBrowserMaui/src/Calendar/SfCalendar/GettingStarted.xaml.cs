/*
 * Builds a calendar sample page in code. A bordered SfCalendar sits in a fixed 350 by 400 grid,
 * and a scrolling panel of option rows is handed to the base view as its option view. The rows
 * hold combo boxes, a date picker, switches and a corner-radius slider. The calendar and the
 * slider bind to the same CornerRadius path on the ViewModel set as binding context. Every control
 * is registered by name in the page's name scope before GettingStartedBehavior is added, so the
 * names already exist when it attaches.
 */
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Internals;
using SampleBrowser.Maui.Base;
using Syncfusion.Maui.Buttons;
using Syncfusion.Maui.Calendar;
using Syncfusion.Maui.Inputs;
using Syncfusion.Maui.Sliders;

namespace SampleBrowser.Maui.Calendar.SfCalendar
{
	/// <summary>
	/// Represents a Control that helps to explore all the appearance properties of Syncfusion .NET MAUI Calendar (SfCalendar).
	/// </summary>
	public partial class GettingStarted : SampleView
	{
		#region Constructor

		/// <summary>
		/// Initializes new instance of <see cref="GettingStarted"/> class.
		/// </summary>
		public GettingStarted()
		{
			// Builds the whole visual tree, the bindings and the named elements before the page is
			// shown.
			InitializeComponent();
		}

		#endregion Constructor

		#region Methods

		/// <summary>
		/// Builds the calendar and its option panel.
		/// </summary>
		private void InitializeComponent()
		{
			INameScope nameScope = NameScope.GetNameScope(this) ?? new NameScope();
			NameScope.SetNameScope(this, nameScope);

			this.SetAppTheme(VisualElement.BackgroundProperty, GetResource("BackgroundLight"), GetResource("BackgroundDark"));
			this.Margin = new Thickness(-4, -4, -6, -6);

			var calendarGrid = new Grid
			{
				WidthRequest = 350,
				HeightRequest = 400,
			};

			this.border = new Border
			{
				IsVisible = false,
				Background = Brush.Transparent,
				HorizontalOptions = LayoutOptions.Center,
				VerticalOptions = LayoutOptions.Center,
				Margin = new Thickness(0),
				Padding = new Thickness(2),
			};

			this.Calendar = new Syncfusion.Maui.Calendar.SfCalendar();
			this.Calendar.SetAppTheme(VisualElement.BackgroundProperty, GetResource("SampleBrowserBackgroundLight"), GetResource("SampleBrowserBackground"));
			this.Calendar.SetBinding(Syncfusion.Maui.Calendar.SfCalendar.CornerRadiusProperty, "CornerRadius");

			this.border.Content = this.Calendar;
			calendarGrid.Children.Add(this.border);
			this.Content = calendarGrid;
			this.BindingContext = new ViewModel();

			var optionLayout = new StackLayout
			{
				Orientation = StackOrientation.Vertical,
			};

			this.comboBox = SetUpComboBox(new SfComboBox());
			optionLayout.Children.Add(ArrangeOptionGrid(new Grid(), 0.5, 0.5, CreateOptionLabel("Calendar View", new Thickness(0, 15, 0, 0)), this.comboBox));

			this.selectionComboBox = SetUpComboBox(new SfComboBox());
			optionLayout.Children.Add(ArrangeOptionGrid(new Grid(), 0.5, 0.5, CreateOptionLabel("Calendar Selection", new Thickness(0, 15, 0, 0)), this.selectionComboBox));

			this.selectionShapeComboBox = SetUpComboBox(new SfComboBox());
			optionLayout.Children.Add(ArrangeOptionGrid(new Grid(), 0.5, 0.5, CreateOptionLabel("Selection shape", new Thickness(0, 15, 0, 0)), this.selectionShapeComboBox));

			this.selectionDirectionGrid = new Grid { HeightRequest = 50 };
			this.selectionDirectionText = CreateOptionLabel("Selection Direction", new Thickness(0, 15, 0, 0));
			this.directionComboBox = SetUpComboBox(new SfComboBox());
			optionLayout.Children.Add(ArrangeOptionGrid(this.selectionDirectionGrid, 0.5, 0.5, this.selectionDirectionText, this.directionComboBox));

			this.datePicker = new DatePicker
			{
				Margin = new Thickness(5, 15, 0, 0),
				VerticalOptions = LayoutOptions.Center,
				HorizontalOptions = LayoutOptions.End,
			};
			optionLayout.Children.Add(ArrangeOptionGrid(new Grid { HeightRequest = 50 }, 0.5, 0.5, CreateOptionLabel("Display Date", new Thickness(0, 15, 0, 0)), this.datePicker));

			this.allowViewNavigationGrid = new Grid { HeightRequest = 50 };
			this.allowViewNavigationSwitch = SetUpSwitch(new SfSwitch(), true);
			optionLayout.Children.Add(ArrangeOptionGrid(this.allowViewNavigationGrid, 0.7, 0.3, CreateOptionLabel("Allow view navigation", new Thickness(0)), this.allowViewNavigationSwitch));

			this.weekNumberGrid = new Grid { HeightRequest = 50 };
			this.weekNumberSwitch = SetUpSwitch(new SfSwitch(), false);
			optionLayout.Children.Add(ArrangeOptionGrid(this.weekNumberGrid, 0.7, 0.3, CreateOptionLabel("Show week number", new Thickness(0)), this.weekNumberSwitch));

			this.trailingDatesGrid = new Grid { HeightRequest = 50 };
			this.trailingDatesSwitch = SetUpSwitch(new SfSwitch(), true);
			optionLayout.Children.Add(ArrangeOptionGrid(this.trailingDatesGrid, 0.7, 0.3, CreateOptionLabel("Show trailing and leading dates", new Thickness(0)), this.trailingDatesSwitch));

			this.enableDatesGrid = new Grid { HeightRequest = 50 };
			this.enableDatesSwitch = SetUpSwitch(new SfSwitch(), true);
			optionLayout.Children.Add(ArrangeOptionGrid(this.enableDatesGrid, 0.7, 0.3, CreateOptionLabel("Enable Past Dates", new Thickness(0)), this.enableDatesSwitch));

			this.enableSwipeSelectionGrid = new Grid { HeightRequest = 50 };
			this.enableSwipeSelectionSwitch = SetUpSwitch(new SfSwitch(), false);
			optionLayout.Children.Add(ArrangeOptionGrid(this.enableSwipeSelectionGrid, 0.7, 0.3, CreateOptionLabel("Enable swipe Selection", new Thickness(0)), this.enableSwipeSelectionSwitch));

			this.showActionButtonGrid = new Grid { HeightRequest = 50 };
			this.showActionButtonsSwitch = SetUpSwitch(new SfSwitch(), true);
			optionLayout.Children.Add(ArrangeOptionGrid(this.showActionButtonGrid, 0.7, 0.3, CreateOptionLabel("Show action buttons", new Thickness(0)), this.showActionButtonsSwitch));

			this.showTodayButtonGrid = new Grid { HeightRequest = 50 };
			this.showTodayButtonSwitch = SetUpSwitch(new SfSwitch(), true);
			optionLayout.Children.Add(ArrangeOptionGrid(this.showTodayButtonGrid, 0.7, 0.3, CreateOptionLabel("Show today button", new Thickness(0)), this.showTodayButtonSwitch));

			this.navigationToAdjacentMonthGrid = new Grid { HeightRequest = 50 };
			this.navigationToAdjacentMonthSwitch = SetUpSwitch(new SfSwitch(), true);
			optionLayout.Children.Add(ArrangeOptionGrid(this.navigationToAdjacentMonthGrid, 0.7, 0.3, CreateOptionLabel("Navigate to adjacent month", new Thickness(0)), this.navigationToAdjacentMonthSwitch));

			var cornerRadiusGrid = new Grid();
			cornerRadiusGrid.RowDefinitions.Add(new RowDefinition(GridLength.Auto));
			cornerRadiusGrid.RowDefinitions.Add(new RowDefinition(GridLength.Auto));

			this.cornerRadiusLabel = new Label
			{
				Text = "Corner radius",
				Margin = new Thickness(0, 15, 0, 0),
			};
			this.cornerRadiusLabel.SetAppTheme(Label.TextColorProperty, GetResource("TileTextColourAlt1Light"), GetResource("TileTextColourAlt1"));
			cornerRadiusGrid.Children.Add(this.cornerRadiusLabel);

			this.cornerRadiusSlider = new SfSlider
			{
				Margin = new Thickness(0, -30, 0, 0),
				Maximum = 30,
				Minimum = 0,
				VerticalOptions = LayoutOptions.Center,
				Tooltip = new SliderTooltip { NumberFormat = "0" },
			};
			Grid.SetRow(this.cornerRadiusSlider, 1);
			this.cornerRadiusSlider.SetBinding(SfSlider.ValueProperty, "CornerRadius");
			cornerRadiusGrid.Children.Add(this.cornerRadiusSlider);
			optionLayout.Children.Add(cornerRadiusGrid);

			var scrollView = new ScrollView
			{
				Padding = new Thickness(0, 0, 5, 0),
				Content = optionLayout,
			};

			var optionView = new ContentView
			{
				Content = scrollView,
			};
			this.SetValue(SampleView.OptionViewProperty, optionView);

			RegisterName(nameScope, "border", this.border);
			RegisterName(nameScope, "Calendar", this.Calendar);
			RegisterName(nameScope, "comboBox", this.comboBox);
			RegisterName(nameScope, "selectionComboBox", this.selectionComboBox);
			RegisterName(nameScope, "selectionShapeComboBox", this.selectionShapeComboBox);
			RegisterName(nameScope, "selectionDirectionGrid", this.selectionDirectionGrid);
			RegisterName(nameScope, "selectionDirectionText", this.selectionDirectionText);
			RegisterName(nameScope, "directionComboBox", this.directionComboBox);
			RegisterName(nameScope, "datePicker", this.datePicker);
			RegisterName(nameScope, "allowViewNavigationGrid", this.allowViewNavigationGrid);
			RegisterName(nameScope, "allowViewNavigationSwitch", this.allowViewNavigationSwitch);
			RegisterName(nameScope, "weekNumberGrid", this.weekNumberGrid);
			RegisterName(nameScope, "weekNumberSwitch", this.weekNumberSwitch);
			RegisterName(nameScope, "trailingDatesGrid", this.trailingDatesGrid);
			RegisterName(nameScope, "trailingDatesSwitch", this.trailingDatesSwitch);
			RegisterName(nameScope, "enableDatesGrid", this.enableDatesGrid);
			RegisterName(nameScope, "enableDatesSwitch", this.enableDatesSwitch);
			RegisterName(nameScope, "enableSwipeSelectionGrid", this.enableSwipeSelectionGrid);
			RegisterName(nameScope, "enableSwipeSelectionSwitch", this.enableSwipeSelectionSwitch);
			RegisterName(nameScope, "showActionButtonGrid", this.showActionButtonGrid);
			RegisterName(nameScope, "showActionButtonsSwitch", this.showActionButtonsSwitch);
			RegisterName(nameScope, "showTodayButtonGrid", this.showTodayButtonGrid);
			RegisterName(nameScope, "showTodayButtonSwitch", this.showTodayButtonSwitch);
			RegisterName(nameScope, "navigationToAdjacentMonthGrid", this.navigationToAdjacentMonthGrid);
			RegisterName(nameScope, "navigationToAdjacentMonthSwitch", this.navigationToAdjacentMonthSwitch);
			RegisterName(nameScope, "cornerRadiusLabel", this.cornerRadiusLabel);
			RegisterName(nameScope, "cornerRadiusSlider", this.cornerRadiusSlider);

			this.Behaviors.Add(new GettingStartedBehavior());
		}

		/// <summary>
		/// Looks up a resource of the application by its key.
		/// </summary>
		/// <param name="key">Resource key.</param>
		/// <returns>The resource value, or null when it is not defined.</returns>
		private static object? GetResource(string key)
		{
			// When no application is running or the key is missing, null is returned, and
			// SetAppTheme then gets null for that theme.
			if (Application.Current != null && Application.Current.Resources.TryGetValue(key, out var value))
				return value;

			return null;
		}

		/// <summary>
		/// Registers an element under its name so that it can be found by name.
		/// </summary>
		/// <param name="nameScope">Name scope of the view.</param>
		/// <param name="name">Element name.</param>
		/// <param name="element">Named element.</param>
		private static void RegisterName(INameScope nameScope, string name, Element element)
		{
			nameScope.RegisterName(name, element);
			// The ??= keeps any StyleId already set and only fills in the registered name when it
			// is null.
			element.StyleId ??= name;
		}

		/// <summary>
		/// Creates the label of an option row.
		/// </summary>
		/// <param name="text">Label text.</param>
		/// <param name="margin">Label margin.</param>
		/// <returns>The label.</returns>
		private static Label CreateOptionLabel(string text, Thickness margin)
		{
			var label = new Label
			{
				Text = text,
				Margin = margin,
				LineBreakMode = LineBreakMode.WordWrap,
				FontSize = 14,
				VerticalOptions = LayoutOptions.Center,
				HorizontalOptions = LayoutOptions.Start,
			};
			// Label text colour follows the app theme, with separate resources for light and dark.
			label.SetAppTheme(Label.TextColorProperty, GetResource("TileTextColourAlt1Light"), GetResource("TileTextColourAlt1"));
			return label;
		}

		/// <summary>
		/// Places a label and its editor in the two columns of an option row.
		/// </summary>
		/// <param name="grid">Option row.</param>
		/// <param name="labelWidth">Star width of the label column.</param>
		/// <param name="editorWidth">Star width of the editor column.</param>
		/// <param name="label">Label of the option.</param>
		/// <param name="editor">Editor of the option.</param>
		/// <returns>The option row.</returns>
		private static Grid ArrangeOptionGrid(Grid grid, double labelWidth, double editorWidth, View label, View editor)
		{
			// Star widths are relative: 0.5 and 0.5 split the row evenly, while 0.7 and 0.3 give
			// the label 70% of the width and the switch 30%.
			grid.ColumnDefinitions.Add(new ColumnDefinition(new GridLength(labelWidth, GridUnitType.Star)));
			grid.ColumnDefinitions.Add(new ColumnDefinition(new GridLength(editorWidth, GridUnitType.Star)));
			// With no row definitions the grid has a single row, so only the column decides where
			// each view goes.
			Grid.SetColumn(label, 0);
			grid.Children.Add(label);
			Grid.SetColumn(editor, 1);
			grid.Children.Add(editor);
			return grid;
		}

		/// <summary>
		/// Applies the common settings of the option combo boxes.
		/// </summary>
		/// <param name="comboBox">Combo box.</param>
		/// <returns>The combo box.</returns>
		private static SfComboBox SetUpComboBox(SfComboBox comboBox)
		{
			// With the clear button hidden, the combo box shows no button for emptying its
			// selection.
			comboBox.IsClearButtonVisible = false;
			comboBox.Margin = new Thickness(5, 15, 0, 0);
			comboBox.VerticalOptions = LayoutOptions.Center;
			comboBox.SetAppTheme(SfComboBox.TextColorProperty, GetResource("PlaceholderTextColourLight"), GetResource("PlaceholderTextColour"));
			comboBox.HorizontalOptions = LayoutOptions.End;
			return comboBox;
		}

		/// <summary>
		/// Applies the common settings of the option switches.
		/// </summary>
		/// <param name="toggle">Switch.</param>
		/// <param name="isOn">Initial state of the switch.</param>
		/// <returns>The switch.</returns>
		private static SfSwitch SetUpSwitch(SfSwitch toggle, bool isOn)
		{
			toggle.Margin = new Thickness(5, 0, 0, 0);
			toggle.VerticalOptions = LayoutOptions.Center;
			// Most switches start on; week number and swipe selection are passed false.
			toggle.IsOn = isOn;
			toggle.HorizontalOptions = LayoutOptions.End;
			return toggle;
		}

		#endregion Methods
	}
}
