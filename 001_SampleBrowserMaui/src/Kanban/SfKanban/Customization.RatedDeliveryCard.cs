using SampleBrowser.Maui.Base;
using Microsoft.Maui.Controls.Shapes;
using Syncfusion.Maui.Inputs;
using Syncfusion.Maui.Kanban;
#if MACCATALYST
using Microsoft.Maui.Controls.PlatformConfiguration;
using Microsoft.Maui.Controls.PlatformConfiguration.macOSSpecific;
#endif

namespace SampleBrowser.Maui.Kanban.SfKanban
{
    public partial class Customization : SampleView
    {
        public Customization()
        {

            InitializeComponent();
#if MACCATALYST
            Kanban.On<macOS>().SetUseHoverEffect(true);
#endif
        }
        private void RatingChanged(object sender, RatingValueEventArgs e)
        {
            CardView view = (sender as StackLayout).Parent.Parent as CardView;
            view.IsExpanded = !view.IsExpanded;
            if (view.IsExpanded == true)
            {
                view.RowDefinitions[2].MaximumHeightRequest = 50;
                view.RowDefinitions[2].MinimumHeightRequest = 50;
            }
            else
            {
                view.RowDefinitions[2].MaximumHeightRequest = 15;
                view.RowDefinitions[2].MinimumHeightRequest = 15;
            }
        }

        /// <summary>
        /// Builds the delivery card layout: picture, item name, order number, status, icon and corner accent.
        /// </summary>
        private DataTemplate CreateDeliveryCardTemplate()
        {
            return new DataTemplate(() =>
            {
                object deliveryColor = FindResource("DeliveryColor");
                object darkDeliveryColor = FindResource("DarkDeliveryColor");

                Border cardBorder = new Border
                {
                    StrokeShape = new RoundRectangle { CornerRadius = new CornerRadius(6, 6, 6, 6) }
                };
                cardBorder.SetDynamicResource(VisualElement.BackgroundColorProperty, "ContentBackground");

                Grid cardGrid = new Grid
                {
                    RowSpacing = 10,
                    ColumnSpacing = 10
                };
                cardGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(50) });
                cardGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
                cardGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });
                cardGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(5) });

                Image itemImage = new Image
                {
                    HeightRequest = 50,
                    WidthRequest = 50,
                    Margin = new Thickness(15, 0, 0, 0),
                    HorizontalOptions = LayoutOptions.Center,
                    VerticalOptions = LayoutOptions.Center
                };
                itemImage.SetBinding(Image.SourceProperty, "Image");
                cardGrid.Add(itemImage, 0, 0);
                Grid.SetRowSpan(itemImage, 2);

                Grid detailsGrid = new Grid
                {
                    RowSpacing = 5,
                    Margin = new Thickness(5, 10, 0, -5)
                };
                detailsGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });
                detailsGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });
                detailsGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });
                detailsGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
                detailsGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(50) });

                Label nameLabel = new Label
                {
                    FontFamily = "Roboto-Medium",
                    FontSize = 14,
                    CharacterSpacing = 0.1,
                    HorizontalOptions = LayoutOptions.Start,
                    HorizontalTextAlignment = TextAlignment.Start,
                    VerticalOptions = LayoutOptions.Fill
                };
                nameLabel.SetBinding(Label.TextProperty, "ItemName");
                nameLabel.SetDynamicResource(Label.TextColorProperty, "ContentForeground");
                detailsGrid.Add(nameLabel, 0, 0);

                Label deliveryIcon = new Label
                {
                    Text = "\uE78B",
                    FontFamily = "MaterialAssets",
                    FontSize = 15,
                    HorizontalOptions = LayoutOptions.Center,
                    VerticalOptions = LayoutOptions.Center
                };
                deliveryIcon.SetAppTheme<object>(Label.TextColorProperty, deliveryColor, darkDeliveryColor);
                detailsGrid.Add(deliveryIcon, 1, 1);

                Label orderLabel = new Label
                {
                    FontFamily = "Roboto-Regular",
                    Opacity = 0.9,
                    FontSize = 12,
                    CharacterSpacing = 0.1,
                    HorizontalOptions = LayoutOptions.Start,
                    HorizontalTextAlignment = TextAlignment.Start,
                    VerticalTextAlignment = TextAlignment.Center
                };
                orderLabel.SetBinding(Label.TextProperty, "OrderID");
                orderLabel.SetDynamicResource(Label.TextColorProperty, "ContentForeground");
                detailsGrid.Add(orderLabel, 0, 1);

                Label statusLabel = new Label
                {
                    FontFamily = "Roboto-Regular",
                    Opacity = 0.9,
                    FontSize = 12,
                    CharacterSpacing = 0.1,
                    HorizontalOptions = LayoutOptions.Start,
                    HorizontalTextAlignment = TextAlignment.Start,
                    Text = "Ready to Deliver",
                    VerticalOptions = LayoutOptions.Fill,
                    VerticalTextAlignment = TextAlignment.Center
                };
                statusLabel.SetDynamicResource(Label.TextColorProperty, "ContentForeground");
                detailsGrid.Add(statusLabel, 0, 2);

                cardGrid.Add(detailsGrid, 1, 0);

                Microsoft.Maui.Controls.Shapes.Path cornerAccent = new Microsoft.Maui.Controls.Shapes.Path
                {
                    HorizontalOptions = LayoutOptions.End,
                    VerticalOptions = LayoutOptions.End,
                    Data = (Geometry)new PathGeometryConverter().ConvertFromInvariantString("M24 0V16C24 20.4183 20.4183 24 16 24H0L24 0Z"),
                    HeightRequest = 24,
                    WidthRequest = 24
                };
                cornerAccent.SetAppTheme<object>(Shape.FillProperty, deliveryColor, darkDeliveryColor);
                cardGrid.Add(cornerAccent, 1, 1);

                cardBorder.Content = cardGrid;
                return cardBorder;
            });
        }

        private object FindResource(string key)
        {
            if (Resources != null && Resources.TryGetValue(key, out object value))
            {
                return value;
            }

            if (Application.Current != null && Application.Current.Resources.TryGetValue(key, out value))
            {
                return value;
            }

            return null;
        }
    }

 
}
