/*
 * Builds one mail-style list item in code as a grid of avatar, sender name, subject, description,
 * date and two icon labels, each bound to a property of the item's binding context. Every call to
 * LoadDataTemplate creates a new element tree. Colours and value converters are looked up through
 * FindResource, which checks the page's resources before the application's.
 */
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using SampleBrowser.Maui.Base;

namespace SampleBrowser.Maui.NavigationDrawer.NavigationDrawer
{
    public partial class GettingStartedDesktop : SampleView
    {
        /// <summary>
        /// Returns the root grid as object. Each text or visibility value comes from a binding, so
        /// the same tree shows whichever item is set as its binding context.
        /// </summary>
        private object LoadDataTemplate()
        {
            // Row heights 24, 2, 24, 4 and 20 add up to 74, so with the 14-unit top and bottom
            // margins an item is 102 units tall. The columns are a fixed 42-unit avatar column, a
            // star text column and a fixed 50-unit column for the date and icons, separated by 12
            // units of spacing.
            Grid root = new Grid
            {
                ColumnSpacing=12,
                Margin = new Thickness (16, 14, 16, 14),
                RowDefinitions =
                {
                    new RowDefinition {  Height = new GridLength(24, GridUnitType.Absolute) },
                    new RowDefinition {  Height = new GridLength(2, GridUnitType.Absolute)},
                    new RowDefinition {  Height = new GridLength(24, GridUnitType.Absolute)},
                    new RowDefinition {  Height = new GridLength(4, GridUnitType.Absolute) },
                    new RowDefinition {  Height = new GridLength(20, GridUnitType.Absolute) }
                },
                ColumnDefinitions = {
                    new ColumnDefinition { Width = new GridLength(42, GridUnitType.Absolute)},
                    new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) },
                    new ColumnDefinition { Width = new GridLength(50, GridUnitType.Absolute)}
                },
            };

            var avatarGrid = new Grid
            {
                Margin = new Thickness(0, 0, 0, 0),
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Start
            };
            Grid.SetRow(avatarGrid, 0);
            Grid.SetColumn(avatarGrid, 0);
            // Spanning rows 0 to 2 gives the avatar 24 + 2 + 24 = 50 units of height, which is
            // enough for the 42-unit image.
            Grid.SetRowSpan(avatarGrid, 3);

            var avatarImage = new Image {
                WidthRequest = 42,
                HeightRequest = 42
            };
            // The "Image" value goes through the "imageconverter" resource before it reaches
            // Image.Source.
            avatarImage.SetBinding(Image.SourceProperty, new Binding("Image", converter: (IValueConverter)FindResource("imageconverter")));
            avatarGrid.Children.Add(avatarImage);

            var profileLabel = new Label {
                TextColor = Colors.White,
                FontSize = 14,
                HorizontalTextAlignment= TextAlignment.Center , HorizontalOptions= LayoutOptions.Center,
                VerticalTextAlignment= TextAlignment.Center, VerticalOptions=LayoutOptions.Center,
                FontFamily = "Roboto-Regular",
                CharacterSpacing = 0.25
            };
            profileLabel.SetBinding(Label.TextProperty, new Binding("ProfileName"));
            // The profile label is added after the image in the same single-cell grid, so it is
            // drawn centred on top of the image in white.
            avatarGrid.Children.Add(profileLabel);
            root.Children.Add(avatarGrid);

            var nameLabelOut = new Label {
                FontFamily = "Roboto-Medium",
                FontSize = 14,
                Margin=new Thickness(0,2,0,0),
                LineBreakMode = LineBreakMode.TailTruncation,
                CharacterSpacing = 0.25
            };
            Grid.SetRow(nameLabelOut, 0);
            Grid.SetColumn(nameLabelOut, 1);
            nameLabelOut.SetBinding(Label.TextProperty, new Binding("Name"));
            nameLabelOut.SetAppThemeColor(Label.TextColorProperty, (Color)FindResource("TileTextColourLight"), (Color)FindResource("TileTextColour"));
            root.Children.Add(nameLabelOut);

            // The 58-unit right margin keeps subject text out of the right-hand area that the row
            // 2 icons occupy, even though the label spans into column 2.
            var subjectLabel = new Label {
                Margin=new Thickness(0,0,58,0),
                FontFamily = "Roboto-Medium",
                FontSize=14,
                LineBreakMode = LineBreakMode.TailTruncation,
                CharacterSpacing = 0.25
            };
            Grid.SetRow(subjectLabel, 2);
            Grid.SetColumn(subjectLabel, 1);
            // Spanning columns 1 and 2 lets the subject use the width of the icon column when its
            // margin allows it.
            Grid.SetColumnSpan(subjectLabel, 2);
            subjectLabel.SetBinding(Label.TextProperty, new Binding("Subject"));
            subjectLabel.SetAppThemeColor(Label.TextColorProperty, (Color)FindResource("TileTextColourLight"), (Color)FindResource("TileTextColour"));
            root.Children.Add(subjectLabel);

            // The description also spans both columns but only has a 26-unit right margin, because
            // row 4 has no icons.
            var descriptionLabel = new Label {
                FontFamily = "Roboto-Regular",
                FontSize=13,
                Margin=new Thickness(0,0,26,0),
                LineBreakMode = LineBreakMode.TailTruncation
            };
            Grid.SetRow(descriptionLabel, 4);
            Grid.SetColumn(descriptionLabel, 1);
            Grid.SetColumnSpan(descriptionLabel, 2);
            descriptionLabel.SetBinding(Label.TextProperty, new Binding("Description"));
            descriptionLabel.SetAppThemeColor(Label.TextColorProperty, (Color)FindResource("TileTextColourAlt1Light"), (Color)FindResource("TileTextColourAlt1"));
            root.Children.Add(descriptionLabel);

            var dateLabel = new Label {
                StyleId = "date",
                FontFamily= "Roboto-Regular",
                HorizontalOptions = LayoutOptions.End,
                HorizontalTextAlignment=TextAlignment.End,
                FontSize=11
            };
            Grid.SetRow(dateLabel, 0);
            Grid.SetColumn(dateLabel, 2);
            // The raw "Date" value is formatted by the "dateTimeConverter" resource, and the label
            // is right-aligned within column 2.
            dateLabel.SetBinding(Label.TextProperty, new Binding("Date", converter: (IValueConverter)FindResource("dateTimeConverter")));
            dateLabel.SetAppThemeColor(Label.TextColorProperty, (Color)FindResource("TileTextColourAlt1Light"), (Color)FindResource("TileTextColourAlt1"));
            root.Children.Add(dateLabel);

            // The text is a glyph from the MauiSampleFontIcon font family, drawn rotated 45
            // degrees.
            var importanceLabel = new Label {
                Rotation = 45,
                Text = "\uE771", FontSize= 16,
                FontFamily="MauiSampleFontIcon",
                HorizontalOptions = LayoutOptions.End,
                VerticalOptions = LayoutOptions.Center
            };
            Grid.SetRow(importanceLabel, 2);
            Grid.SetColumn(importanceLabel, 2);
            importanceLabel.SetAppThemeColor(Label.TextColorProperty, (Color)FindResource("IconColourLight"), (Color)FindResource("IconColour"));
            // Visibility follows the item's IsAttached value.
            importanceLabel.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsAttached"));
            root.Children.Add(importanceLabel);

            var favouriteLabel = new Label {
                Text = "\uE796",FontSize= 16,
                FontFamily="MauiSampleFontIcon",
                HorizontalOptions = LayoutOptions.End,
                VerticalOptions = LayoutOptions.Center
            };
            // This label shares row 2, column 2 with the previous icon, and both are end-aligned.
            // Their two visibility bindings decide which of them appear.
            Grid.SetRow(favouriteLabel, 2);
            Grid.SetColumn(favouriteLabel, 2);
            // Visibility follows the item's IsImportant value.
            favouriteLabel.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsImportant"));
            favouriteLabel.SetAppThemeColor(Label.TextColorProperty, (Color)FindResource("IconColourLight"), (Color)FindResource("IconColour"));
            root.Children.Add(favouriteLabel);

            return root;
        }

        /// <summary>
        /// Callers cast the result straight to IValueConverter or Color without a null check, so
        /// every key they use has to exist in one of the two dictionaries.
        /// </summary>
        private object FindResource(string key)
        {
            // Page-level resources come first, so a key defined here takes precedence over the
            // same key in the application's resources.
            if (this.Resources != null && this.Resources.TryGetValue(key, out var value))
            {
                return value;
            }

            // The application's resources are the fallback, and they are only read when
            // Application.Current is set.
            if (Application.Current != null && Application.Current.Resources.TryGetValue(key, out var appValue))
            {
                return appValue;
            }

            // Null is returned when neither dictionary holds the key.
            return null;
        }
    }
}
