/*
 * Builds the notes page in code: a header with add and star buttons, a two-column grouped note
 * list with a floating add button, and a title entry over a rich text editor. The list and the
 * editor share row 1, and their visibility is bound to the view model's IsHomePage in opposite
 * senses, so only one shows at a time. Colors follow the app theme through application resources
 * and the theme-aware setters from CreateThemeSetter. The add button's command parameter is
 * assigned last because it needs both editor controls to exist.
 */
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;
using Microsoft.Maui.Controls.Xaml.Internals;
using Microsoft.Maui.Devices;
using Microsoft.Maui.Graphics;
using Syncfusion.Maui.Buttons;
using Syncfusion.Maui.RichTextEditor;
using SampleBrowser.Maui.Base;

namespace SampleBrowser.Maui.RichTextEditor.RichTextEditor
{
    public partial class NotesSample : SampleView
    {
        private CollectionView collectionView;
        /// <summary>
        /// Held in fields so the add button's command parameter can reference them after
        /// construction.
        /// </summary>
        private BorderlessEntry NoteTitleEntry;
        private SfRichTextEditor NoteContentRTE;

        public NotesSample()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Resources must be assigned before any button reads ButtonStyle from it, or the lookup
        /// fails.
        /// </summary>
        private void InitializeComponent()
        {
            var inverseBooleanConverter = new InverseBooleanConverter();
            var textToVisibilityConverter = new TextToVisibilityConverter();

            Resources = new ResourceDictionary
            {
                { "InverseBooleanConverter", inverseBooleanConverter },
                { "TextToVisibilityConverter", textToVisibilityConverter },
                { "ButtonStyle", CreateButtonStyle() },
                { "StarButtonStyle", CreateStarButtonStyle() }
            };

            this.SetAppThemeColor(BackgroundColorProperty,
                FindApplicationResource("BackgroundLight") as Color,
                FindApplicationResource("BackgroundDark") as Color);
            BindingContext = new NotesViewModel();

            var rootGrid = new Grid
            {
                RowDefinitions =
                {
                    new RowDefinition(GridLength.Auto),
                    new RowDefinition(GridLength.Star)
                },
                Padding = GetPlatformPadding()
            };

            // Header shown while a note is open.
            var headerGrid = new Grid
            {
                ColumnDefinitions =
                {
                    new ColumnDefinition(GridLength.Auto),
                    new ColumnDefinition(GridLength.Star),
                    new ColumnDefinition(GridLength.Auto),
                    new ColumnDefinition(GridLength.Auto)
                },
                ColumnSpacing = 10
            };
            headerGrid.SetBinding(IsVisibleProperty, new Binding("IsHomePage", converter: inverseBooleanConverter));

            var addNoteButton = new Button
            {
                Text = "\uE70E",
                Padding = new Thickness(0),
                Style = (Style)Resources["ButtonStyle"]
            };
            addNoteButton.SetBinding(Button.CommandProperty, new Binding("AddNoteCommand"));
            headerGrid.Children.Add(addNoteButton);

            var starButton = new SfButton
            {
                HeightRequest = 40,
                WidthRequest = 40,
                Background = Brush.Transparent,
                FontFamily = "MauiSampleFontIcon",
                EnableRippleEffect = false,
                Content = new DataTemplate(CreateStarButtonContent)
            };
            Grid.SetColumn(starButton, 2);
            starButton.SetBinding(SfButton.CommandProperty, new Binding("StarCommand"));
            starButton.SetBinding(IsVisibleProperty, new Binding("SelectedNote", converter: textToVisibilityConverter));
            headerGrid.Children.Add(starButton);

            rootGrid.Children.Add(headerGrid);

            // Grouped list of notes on the home page.
            collectionView = new CollectionView
            {
                StyleId = "collectionView",
                IsGrouped = true,
                EmptyView = "No notes!",
                SelectionMode = SelectionMode.None,
                ItemsLayout = new GridItemsLayout(ItemsLayoutOrientation.Vertical)
                {
                    Span = 2,
                    HorizontalItemSpacing = 10,
                    VerticalItemSpacing = 4
                },
                ItemTemplate = new DataTemplate(CreateNoteItem),
                GroupHeaderTemplate = new DataTemplate(CreateGroupHeader)
            };
            Grid.SetRow(collectionView, 1);
            collectionView.SetBinding(IsVisibleProperty, new Binding("IsHomePage"));
            collectionView.SetBinding(ItemsView.ItemsSourceProperty, new Binding("GroupedNotes"));
            rootGrid.Children.Add(collectionView);

            var showAddNoteButton = new SfButton
            {
                Text = "\uE73D",
                FontFamily = "MauiSampleFontIcon",
                CornerRadius = new CornerRadius(28),
                FontSize = 24,
                FontAttributes = FontAttributes.Bold,
                WidthRequest = 56,
                HeightRequest = 56,
                HorizontalOptions = LayoutOptions.End,
                VerticalOptions = LayoutOptions.End
            };
            Grid.SetRow(showAddNoteButton, 1);
            showAddNoteButton.SetBinding(SfButton.CommandProperty, new Binding("ShowAddNotePopupCommand"));
            showAddNoteButton.SetBinding(IsVisibleProperty, new Binding("IsHomePage"));
            rootGrid.Children.Add(showAddNoteButton);

            // Editor for the selected note.
            var editorGrid = new Grid
            {
                RowDefinitions =
                {
                    new RowDefinition(GridLength.Auto),
                    new RowDefinition(GridLength.Star)
                },
                RowSpacing = 10
            };
            Grid.SetRow(editorGrid, 1);
            editorGrid.SetBinding(IsVisibleProperty, new Binding("IsHomePage", converter: inverseBooleanConverter));

            NoteTitleEntry = new BorderlessEntry
            {
                StyleId = "NoteTitleEntry",
                FontSize = 22,
                FontAttributes = FontAttributes.Bold,
                Placeholder = "Title",
                Margin = new Thickness(5, 0)
            };
            NoteTitleEntry.SetBinding(Entry.TextProperty, new Binding("SelectedNoteTitle", BindingMode.TwoWay));
            editorGrid.Children.Add(NoteTitleEntry);

            NoteContentRTE = new SfRichTextEditor
            {
                StyleId = "NoteContentRTE",
                Placeholder = "Note",
                PlaceholderFontSize = 14,
                DefaultFontSize = 12,
                ToolbarPosition = RichTextEditorToolbarPosition.Bottom,
                BorderColor = Colors.Transparent,
                BorderThickness = 0
            };
            Grid.SetRow(NoteContentRTE, 1);
            NoteContentRTE.SetBinding(SfRichTextEditor.HtmlTextProperty, new Binding("SelectedHtmlNoteContent"));
            NoteContentRTE.ToolbarItems.Add(new RichTextToolbarItem { Type = RichTextToolbarOptions.Bold });
            NoteContentRTE.ToolbarItems.Add(new RichTextToolbarItem { Type = RichTextToolbarOptions.Italic });
            NoteContentRTE.ToolbarItems.Add(new RichTextToolbarItem { Type = RichTextToolbarOptions.Separator });
            NoteContentRTE.ToolbarItems.Add(new RichTextToolbarItem { Type = RichTextToolbarOptions.Underline });
            NoteContentRTE.ToolbarItems.Add(new RichTextToolbarItem { Type = RichTextToolbarOptions.Strikethrough });
            NoteContentRTE.ToolbarItems.Add(new RichTextToolbarItem { Type = RichTextToolbarOptions.SubScript });
            NoteContentRTE.ToolbarItems.Add(new RichTextToolbarItem { Type = RichTextToolbarOptions.SuperScript });
            NoteContentRTE.ToolbarItems.Add(new RichTextToolbarItem { Type = RichTextToolbarOptions.Separator });
            NoteContentRTE.ToolbarItems.Add(new RichTextToolbarItem { Type = RichTextToolbarOptions.NumberList });
            editorGrid.Children.Add(NoteContentRTE);

            rootGrid.Children.Add(editorGrid);

            addNoteButton.CommandParameter = new ButtonCommandParameter
            {
                Reference1 = NoteTitleEntry,
                Reference2 = NoteContentRTE
            };

            Content = rootGrid;
        }

        private static Style CreateButtonStyle()
        {
            var style = new Style(typeof(Button));
            // The d suffix keeps the value a double to match the font size property type.
            style.Setters.Add(new Setter { Property = Button.FontSizeProperty, Value = 26d });
            style.Setters.Add(CreateThemeSetter(Button.TextColorProperty,
                FindApplicationResource("BackgroundDark"),
                FindApplicationResource("BackgroundLight")));
            style.Setters.Add(new Setter { Property = VisualElement.BackgroundColorProperty, Value = Colors.Transparent });
            style.Setters.Add(new Setter { Property = Button.BorderColorProperty, Value = Colors.Transparent });
            style.Setters.Add(new Setter { Property = Button.BorderWidthProperty, Value = 0d });
            style.Setters.Add(new Setter { Property = Button.FontFamilyProperty, Value = "MauiSampleFontIcon" });
            style.Setters.Add(new Setter { Property = Button.CornerRadiusProperty, Value = 50 });
            return style;
        }

        private static Style CreateStarButtonStyle()
        {
            var style = new Style(typeof(Button));
            style.Setters.Add(new Setter { Property = Button.FontSizeProperty, Value = 24d });
            style.Setters.Add(CreateThemeSetter(Button.TextColorProperty,
                Color.FromArgb("#FFA500"),
                Color.FromArgb("#FFD700")));
            style.Setters.Add(new Setter { Property = VisualElement.BackgroundColorProperty, Value = Colors.Transparent });
            style.Setters.Add(new Setter { Property = Button.BorderColorProperty, Value = Colors.Transparent });
            style.Setters.Add(new Setter { Property = Button.BorderWidthProperty, Value = 0d });
            style.Setters.Add(new Setter { Property = Button.CornerRadiusProperty, Value = 50 });
            return style;
        }

        /// <summary>
        /// Calls ProvideValue on the AppThemeBinding extension with the setter's Value as target,
        /// as XAML would, so the setter holds a binding that switches between the light and dark
        /// values with the theme.
        /// </summary>
        private static Setter CreateThemeSetter(BindableProperty property, object light, object dark)
        {
            var setter = new Setter { Property = property };
            var themeBinding = new AppThemeBindingExtension { Light = light, Dark = dark };
            var services = new XamlServiceProvider();
            services.Add(typeof(IProvideValueTarget),
                new ValueTargetProvider(setter, typeof(Setter).GetProperty(nameof(Setter.Value))));
            setter.Value = ((IMarkupExtension<BindingBase>)themeBinding).ProvideValue(services);
            return setter;
        }

        /// <summary>
        /// Returns null when there is no application or the key is missing; callers cast with as
        /// Color, so they get a null color then.
        /// </summary>
        private static object FindApplicationResource(string key)
        {
            return Application.Current != null && Application.Current.Resources.TryGetValue(key, out var value) ? value : null;
        }

        private static Thickness GetPlatformPadding()
        {
            var platform = DeviceInfo.Platform;
            // Phones get 15 on every side, desktop targets 7 top and bottom only, and any other
            // platform gets zero padding.
            if (platform == DevicePlatform.Android || platform == DevicePlatform.iOS)
            {
                return new Thickness(15);
            }

            if (platform == DevicePlatform.WinUI || platform == DevicePlatform.MacCatalyst)
            {
                return new Thickness(0, 7);
            }

            return default;
        }
    }
}
