/*
 * Builds a scrollable panel of three bordered sections, Tone, Format and Length, entirely in code.
 * Each section pairs an icon-and-title header with a list of choices bound to the inherited
 * binding context. InitializeComponent assembles the tree and calls the static helpers for the
 * borders, headers and single-choice chip groups. Colors come from application resources looked up
 * by key and switch between light and dark themes. A keyless chip-group style holding Normal and
 * Selected visual states sits in the root layout's resources, so it applies implicitly to the chip
 * groups beneath it.
 */
using System;
using System.Linq;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Shapes;
using Microsoft.Maui.Controls.Xaml;
using Microsoft.Maui.Devices;
using Microsoft.Maui.Graphics;
using Microsoft.Maui.Layouts;
using Syncfusion.Maui.Core;

namespace SampleBrowser.Maui.AIAssistView.SfAIAssistView;

public partial class ComposeView : ScrollView
{
    /// <summary>
    /// Unlike Tone and Length, the Format section fills a wrapping FlexLayout through
    /// BindableLayout and a data template rather than a chip group. The indexes 0, 1 and 2 passed
    /// to CreateSectionBorder match the three auto-sized rows.
    /// </summary>
    private void InitializeComponent()
    {
        var chipGroupStyle = new Style(typeof(SfChipGroup));
        var commonStates = new VisualStateGroup { Name = "CommonStates" };
        commonStates.States.Add(CreateChipState("Normal"));
        commonStates.States.Add(CreateChipState("Selected"));
        chipGroupStyle.Setters.Add(new Setter
        {
            Property = VisualStateManager.VisualStateGroupsProperty,
            Value = new VisualStateGroupList { commonStates }
        });

        var rootLayout = new StackLayout();
        rootLayout.Resources.Add(chipGroupStyle);

        var outerBorder = new Border
        {
            Padding = new Thickness(5),
            StrokeThickness = 0,
            MaximumWidthRequest = 400,
            StrokeShape = new RoundRectangle { CornerRadius = new CornerRadius(10) },
            Margin = DeviceInfo.Platform == DevicePlatform.MacCatalyst || DeviceInfo.Platform == DevicePlatform.WinUI
                ? new Thickness(5)
                : default(Thickness)
        };
        outerBorder.SetAppTheme(Border.StrokeProperty, GetResource("BorderLight"), GetResource("Border"));

        var sectionsGrid = new Grid
        {
            RowDefinitions =
            {
                new RowDefinition(GridLength.Auto),
                new RowDefinition(GridLength.Auto),
                new RowDefinition(GridLength.Auto)
            }
        };

        var toneContent = new StackLayout { Padding = new Thickness(0, 5) };
        toneContent.Children.Add(CreateSectionHeader("\uE7E2", 22, "Tone"));
        toneContent.Children.Add(CreateChipGroup("TonesCollection", "ToneContent", "PreferredTone"));
        sectionsGrid.Children.Add(CreateSectionBorder(0, toneContent));

        var formatContent = new StackLayout { Padding = new Thickness(0, 5) };
        formatContent.Children.Add(CreateSectionHeader("\uE73F", 20, "Format"));
        var formatLayout = new FlexLayout { Wrap = FlexWrap.Wrap };
        formatLayout.SetBinding(BindableLayout.ItemsSourceProperty, new Binding("FormatModelsCollection"));
        BindableLayout.SetItemTemplate(formatLayout, new DataTemplate(LoadFormatItemTemplate));
        formatContent.Children.Add(formatLayout);
        sectionsGrid.Children.Add(CreateSectionBorder(1, formatContent));

        var lengthContent = new StackLayout { Padding = new Thickness(0, 5) };
        lengthContent.Children.Add(CreateSectionHeader("\uE7B2", 20, "Length"));
        lengthContent.Children.Add(CreateChipGroup("LengthModelsCollection", "LengthContent", "PreferredLength"));
        sectionsGrid.Children.Add(CreateSectionBorder(2, lengthContent));

        outerBorder.Content = sectionsGrid;
        rootLayout.Children.Add(outerBorder);
        Content = rootLayout;
    }

    private static VisualState CreateChipState(string name)
    {
        // Both states receive identical setters, so how a chip looks when selected comes from the
        // chip group's own selected-chip properties set here.
        var state = new VisualState { Name = name };
        state.Setters.Add(CreateThemeSetter(VisualElement.BackgroundColorProperty, GetResource("BackgroundLight"), GetResource("BackgroundDark")));
        state.Setters.Add(CreateThemeSetter(SfChipGroup.ChipStrokeProperty, GetResource("BorderLight"), GetResource("Border")));
        state.Setters.Add(CreateThemeSetter(SfChipGroup.ChipTextColorProperty, GetResource("IconColourLight"), GetResource("IconColour")));
        state.Setters.Add(CreateThemeSetter(SfChipGroup.SelectedChipTextColorProperty, Colors.White, Colors.Black));
        state.Setters.Add(CreateThemeSetter(SfChipGroup.SelectedChipBackgroundProperty, Color.FromArgb("#6750A4"), Color.FromArgb("#D0BCFF")));
        return state;
    }

    private static Setter CreateThemeSetter(BindableProperty property, object light, object dark)
    {
        var setter = new Setter { Property = property };
        // The extension is invoked by hand here, so it needs a service provider that answers
        // IProvideValueTarget. SetterTarget supplies this setter and its Value property. A
        // resource key that is not found yields null for that theme.
        var themeBinding = new AppThemeBindingExtension { Light = light, Dark = dark };
        setter.Value = ((IMarkupExtension<BindingBase>)themeBinding).ProvideValue(new SetterTarget(setter));
        return setter;
    }

    private static Border CreateSectionBorder(int row, View content)
    {
        var border = new Border
        {
            Padding = new Thickness(5),
            Margin = new Thickness(5),
            StrokeThickness = 1,
            MaximumWidthRequest = 400,
            StrokeShape = new RoundRectangle { CornerRadius = new CornerRadius(10) },
            Content = content
        };
        // This sets the grid row on the border, since the border is the direct child of the
        // sections grid.
        Grid.SetRow(border, row);
        border.SetAppTheme(Border.StrokeProperty, GetResource("BorderLight"), GetResource("Border"));
        border.SetAppTheme(VisualElement.BackgroundProperty, GetResource("BackgroundLight"), GetResource("BackgroundDark"));
        return border;
    }

    private static HorizontalStackLayout CreateSectionHeader(string glyph, double iconSize, string title)
    {
        var iconLabel = new Label
        {
            Margin = new Thickness(8, 4, 0, 4),
            Text = glyph,
            FontSize = iconSize,
            FontFamily = "MauiSampleFontIcon",
            VerticalTextAlignment = TextAlignment.Center,
            HorizontalTextAlignment = TextAlignment.Center,
            WidthRequest = 20,
            HeightRequest = 20
        };
        iconLabel.SetAppTheme(Label.TextColorProperty, GetResource("IconColourLight"), GetResource("IconColour"));

        var titleLabel = new Label
        {
            Text = title,
            VerticalOptions = LayoutOptions.End,
            FontSize = 14,
            FontFamily = "Roboto-Regular",
            Padding = new Thickness(4, 4, 0, 4)
        };
        titleLabel.SetAppTheme(Label.TextColorProperty, GetResource("IconColourLight"), GetResource("IconColour"));

        var header = new HorizontalStackLayout();
        header.Children.Add(iconLabel);
        header.Children.Add(titleLabel);
        return header;
    }

    /// <summary>
    /// ChoiceMode.Single allows at most one chosen chip. DisplayMemberPath names the item member
    /// shown as chip text.
    /// </summary>
    private static SfChipGroup CreateChipGroup(string itemsSourcePath, string displayMemberPath, string selectedItemPath)
    {
        var chipGroup = new SfChipGroup
        {
            ChipPadding = new Thickness(3),
            HorizontalOptions = LayoutOptions.Start,
            ChipStrokeThickness = 3,
            ChoiceMode = ChoiceMode.Single,
            DisplayMemberPath = displayMemberPath,
            ChipCornerRadius = new CornerRadius(10),
            Padding = new Thickness(0, 4, 0, 0),
            ChipFontFamily = "Roboto-Regular",
            ItemHeight = 32,
            ChipType = SfChipsType.Choice,
            VerticalOptions = LayoutOptions.Center,
            ChipLayout = new FlexLayout
            {
                HorizontalOptions = LayoutOptions.Start,
                VerticalOptions = LayoutOptions.End,
                Wrap = FlexWrap.Wrap
            }
        };
        chipGroup.SetBinding(SfChipGroup.ItemsSourceProperty, new Binding(itemsSourcePath));
        // TwoWay writes the user's choice back to the named context property; tapping a tone chip,
        // for example, sets PreferredTone.
        chipGroup.SetBinding(SfChipGroup.SelectedItemProperty, new Binding(selectedItemPath, BindingMode.TwoWay));
        return chipGroup;
    }

    private static object GetResource(string key)
    {
        // This returns null when no application exists or the key is absent. Callers pass that
        // null straight through as a theme value.
        if (Application.Current != null && Application.Current.Resources.TryGetValue(key, out var value))
        {
            return value;
        }

        return null;
    }

    /// <summary>
    /// This is a minimal provider for ProvideValue. It returns itself for IProvideValueTarget and
    /// null for every other service type.
    /// </summary>
    private sealed class SetterTarget : IServiceProvider, IProvideValueTarget
    {
        public SetterTarget(Setter setter)
        {
            TargetObject = setter;
        }

        public object TargetObject { get; }

        /// <summary>
        /// The target property is reported as the reflected PropertyInfo for Setter.Value.
        /// </summary>
        public object TargetProperty => typeof(Setter).GetProperty(nameof(Setter.Value));

        public object GetService(Type serviceType) => serviceType == typeof(IProvideValueTarget) ? this : null;
    }
}
