/*
 * Builds the card template for the customized Kanban sample. LoadDataTemplate returns a
 * DataTemplate whose factory creates a new rounded Border for each card. Inside it, a two-column
 * grid holds a bound profile image on the left and, on the right, a nested grid of bound labels
 * plus a star-and-duration line, with a small filled corner shape at the bottom right. Most colors
 * come from dynamic resource keys, while the corner shape's light and dark fills are fetched
 * through GetResource, which checks this view's resources before the application's.
 */
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Shapes;
using SampleBrowser.Maui.Base;

namespace SampleBrowser.Maui.Kanban.SfKanban
{
    public partial class Customization : SampleView
    {
        #region Card Template

        /// <summary>
        /// The lambda runs once per card, so no element is shared between cards and each one binds
        /// to its own item.
        /// </summary>
        private DataTemplate LoadDataTemplate()
        {
            return new DataTemplate(() =>
            {
                // The border is the template's root and owns all card visuals; a 6-unit radius on
                // every corner rounds the card.
                Border CardBorder = new Border()
                {
                    StrokeShape = new RoundRectangle
                    {
                        CornerRadius = new CornerRadius(6, 6, 6, 6)
                    },                        
                };
                // A dynamic resource keeps the background in step if the "ContentBackground" entry
                // is replaced later, such as on a theme change.
                CardBorder.SetDynamicResource(VisualElement.BackgroundColorProperty, "ContentBackground");

                // Column 0 is fixed at 50 to match the profile image width, and column 1 takes the
                // remaining width; row 1 is a 5-unit strip below the content row.
                Grid CardContent = new Grid()
                {
                    RowSpacing = 10,
                    ColumnSpacing = 10,
                    ColumnDefinitions =
                    {
                        new ColumnDefinition { Width = 50 },
                        new ColumnDefinition { Width = GridLength.Star },
                    },
                    RowDefinitions =
                    {
                        new RowDefinition { Height = GridLength.Star },
                        new RowDefinition { Height = 5 },
                    },
                };

                Microsoft.Maui.Controls.Image Profile = new Microsoft.Maui.Controls.Image
                {
                    Margin = new Thickness(15, 0, 0, 0),
                    HeightRequest = 50,
                    HorizontalOptions = LayoutOptions.Center,
                };
                Grid.SetRow(Profile, 0);
                Grid.SetColumn(Profile, 0);
                // Spanning both rows centers the image against the full card height rather than
                // only the upper row.
                Grid.SetRowSpan(Profile, 2);
                // "Image" resolves against the card's binding context, so the source comes from
                // each item's Image property.
                Profile.SetBinding(Microsoft.Maui.Controls.Image.SourceProperty, new Binding("Image"));
                Profile.VerticalOptions = LayoutOptions.Center;
                Profile.WidthRequest = 50;

                CardContent.Children.Add(Profile);

                // Three equal star rows stack name, ID and category in the stretching column; the
                // 60-unit right column holds the rating line in its middle row.
                Grid Task = new Grid()
                {
                    RowSpacing = 5,
                    Margin = new Thickness(5, 10, 5, -5),
                    RowDefinitions =
                    {
                         new RowDefinition { Height = GridLength.Star},
                         new RowDefinition { Height = GridLength.Star},
                         new RowDefinition { Height = GridLength.Star},
                    },

                    ColumnDefinitions =
                    {
                        new ColumnDefinition { Width = GridLength.Star},
                        new ColumnDefinition { Width = 60},
                    }
                };
                Grid.SetRow(Task, 0);
                Grid.SetColumn(Task, 1);

                Label TaskName = new Label()
                {
                    FontFamily = "Roboto-Medium",
                    FontSize = 14,
                    CharacterSpacing = 0.1,
                    HorizontalOptions = LayoutOptions.Start,
                    HorizontalTextAlignment = TextAlignment.Start,
                };
                Grid.SetRow(TaskName, 0);
                Grid.SetColumn(TaskName, 0);
                TaskName.SetBinding(Label.TextProperty, new Binding("ItemName"));
                TaskName.SetDynamicResource(Label.TextColorProperty, "ContentForeground");
                TaskName.VerticalOptions = LayoutOptions.Fill;

                Task.Children.Add(TaskName);

                Label TaskId = new Label()
                {
                    FontFamily = "Roboto-Regular",
                    FontSize = 12,
                    Opacity = 0.9,
                    CharacterSpacing = 0.1,
                    HorizontalOptions = LayoutOptions.Start,
                    HorizontalTextAlignment = TextAlignment.Start,
                };
                Grid.SetRow(TaskId, 1);
                Grid.SetColumn(TaskId, 0);
                TaskId.SetBinding(Label.TextProperty, new Binding("OrderID"));
                TaskId.SetDynamicResource(Label.TextColorProperty, "ContentForeground");
                TaskId.VerticalTextAlignment = TextAlignment.Center;
                // Tail truncation keeps a long ID on one line in its row instead of wrapping into
                // the category row.
                TaskId.LineBreakMode = LineBreakMode.TailTruncation;

                Task.Children.Add(TaskId);

                Label Project = new Label()
                {
                    FontFamily = "Roboto-Regular",
                    FontSize = 12,
                    Opacity = 0.9,
                    CharacterSpacing = 0.1,
                    HorizontalOptions = LayoutOptions.Start,
                    HorizontalTextAlignment = TextAlignment.Start,
                };
                Grid.SetRow(Project, 2);
                Grid.SetColumn(Project, 0);
                Project.SetBinding(Label.TextProperty, new Binding("Category"));
                Project.SetDynamicResource(Label.TextColorProperty, "ContentForeground");
                Project.VerticalOptions = LayoutOptions.Fill;
                Project.VerticalTextAlignment = TextAlignment.Center;

                Task.Children.Add(Project);

                StackLayout Rating = new StackLayout()
                {
                    Orientation = StackOrientation.Horizontal,
                    Spacing = 3,
                };
                Grid.SetRow(Rating, 1);
                Grid.SetColumn(Rating, 1);

                // The glyph is drawn from the "MaterialAssets" font family, so it renders as
                // intended only while that font is registered with the app.
                Label Star = new Label
                {
                    Text = "\uE71E",
                    FontFamily = "MaterialAssets",
                    FontSize = 10
                };
                Star.SetDynamicResource(Label.TextColorProperty, "SeriesColor3");
                Star.HorizontalTextAlignment = TextAlignment.Start;
                Star.VerticalTextAlignment = TextAlignment.Center;

                Rating.Children.Add(Star);

                // The text is a literal, not a binding, so every card shows the same value
                // regardless of its item.
                Label RatingLabel = new Label
                {
                    HorizontalTextAlignment = TextAlignment.End,
                    HorizontalOptions = LayoutOptions.End,
                    Text = "15 mins",
                    FontFamily = "Roboto-Regular",
                    Opacity = 0.9,
                    FontSize = 12,
                    CharacterSpacing = 0.1,
                };
                RatingLabel.SetDynamicResource(Label.TextColorProperty, "ContentForeground");
                RatingLabel.VerticalTextAlignment = TextAlignment.Center;

                Rating.Children.Add(RatingLabel);

                Task.Children.Add(Rating);

                CardContent.Children.Add(Task);

                Microsoft.Maui.Controls.Shapes.Path Priority = new Microsoft.Maui.Controls.Shapes.Path()
                {
                    HorizontalOptions = LayoutOptions.End,
                    VerticalOptions = LayoutOptions.End,
                    Data = (Geometry)new PathGeometryConverter().ConvertFromInvariantString("M24 0V16C24 20.4183 20.4183 24 16 24H0L24 0Z"),
                    HeightRequest = 24,
                    WidthRequest = 24,
                };
                Grid.SetRow(Priority, 1);
                Grid.SetColumn(Priority, 1);
                // Both fills are looked up once each time the template runs; SetAppTheme then
                // picks between the two fetched values as the app theme changes.
                Priority.SetAppTheme<object>(Shape.FillProperty, GetResource("LightOrderColor"), GetResource("DarkOrderColor"));

                CardContent.Children.Add(Priority);

                CardBorder.Content = CardContent;

                return CardBorder;
            });
        }

        /// <summary>
        /// A key defined in this view's Resources takes precedence over one with the same name in
        /// the application's resources.
        /// </summary>
        private object GetResource(string key)
        {
            if (Resources.TryGetValue(key, out var value))
            {
                return value;
            }

            // Checking Application.Current first avoids dereferencing it when no application
            // instance is set.
            if (Application.Current != null && Application.Current.Resources.TryGetValue(key, out value))
            {
                return value;
            }

            // Null is returned when neither dictionary has the key, so callers receive null rather
            // than an exception.
            return null;
        }

        #endregion
    }
}
