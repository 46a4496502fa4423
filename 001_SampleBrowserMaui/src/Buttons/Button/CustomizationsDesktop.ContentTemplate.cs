/*
 * Builds, in code, the view tree for one item template: a centered two-column grid whose first
 * cell holds a font-glyph icon and whose second holds a caption. Both labels take their text color
 * from the bound ViewModel, and the caption also binds its text and text transform, so the
 * template shows whatever the item's ViewModel supplies. The finished grid is returned as an
 * object.
 */
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using SampleBrowser.Maui.Base;

namespace SampleBrowser.Maui.Buttons.Button
{
    public partial class CustomizationsDesktop : SampleView
    {
        private sealed partial class IconCaptionTemplate
        {
            internal object LoadDataTemplate()
            {
                ColumnDefinition column0 = new ColumnDefinition();
                ColumnDefinition column1 = new ColumnDefinition();
                Label label0 = new Label();
                Grid grid0 = new Grid();
                Label label1 = new Label();
                Grid grid1 = new Grid();
                Grid grid2 = new Grid();

                grid2.HorizontalOptions = LayoutOptions.Center;
                grid2.VerticalOptions = LayoutOptions.Center;
                // The Auto column sizes to the icon's width, and the Star column gives the caption
                // all remaining width.
                column0.Width = GridLength.Auto;
                grid2.ColumnDefinitions.Add(column0);
                column1.Width = GridLength.Star;
                grid2.ColumnDefinitions.Add(column1);

                // grid1 gets no column index, so it stays in column 0, the Auto column.
                grid1.Padding = new Thickness(5.0, 0.0, 5.0, 0.0);
                label0.Text = "\uE754";
                label0.HorizontalTextAlignment = TextAlignment.Center;
                label0.VerticalOptions = LayoutOptions.Center;
                label0.VerticalTextAlignment = TextAlignment.Center;
                label0.HorizontalOptions = LayoutOptions.Start;
                label0.FontSize = 25.0;
                label0.FontFamily = "MauiSampleFontIcon";
                // The icon is bound to the same TextColor as the caption, so the two change color
                // together.
                label0.SetBinding(Label.TextColorProperty, static (ViewModel vm) => vm.TextColor);
                grid1.Children.Add(label0);
                grid2.Children.Add(grid1);

                grid0.Padding = new Thickness(0.0, 15.0, 15.0, 15.0);
                // Without this, the caption grid would default to column 0 and overlap the icon.
                Grid.SetColumn(grid0, 1);
                label1.SetBinding(Label.TextProperty, static (ViewModel vm) => vm.Text);
                label1.HorizontalOptions = LayoutOptions.Center;
                label1.HorizontalTextAlignment = TextAlignment.Center;
                label1.FontSize = 15.0;
                label1.HeightRequest = 20.0;
                label1.SetBinding(Label.TextColorProperty, static (ViewModel vm) => vm.TextColor);
                label1.SetBinding(Label.TextTransformProperty, static (ViewModel vm) => vm.TextTransform);
                label1.VerticalTextAlignment = TextAlignment.Center;
                label1.VerticalOptions = LayoutOptions.Center;
                // NoWrap together with the fixed 20-unit height keeps the caption to a single
                // line.
                label1.LineBreakMode = LineBreakMode.NoWrap;
                grid0.Children.Add(label1);
                grid2.Children.Add(grid0);
                return grid2;
            }
        }
    }
}
