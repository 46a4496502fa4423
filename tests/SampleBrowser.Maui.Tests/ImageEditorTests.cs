/*
 * Checks the image editor's toolbar pieces directly, without a sample page. It covers how a
 * toolbar icon item paints its hover, selected, keyboard and pressed states, how toolbar settings
 * take theme colours and follow theme changes, how the toolbar helper finds the item that hosts a
 * slider, and what the example program prints. Drawing is observed through Draw, which hands the
 * item a DispatchProxy canvas that records each filled or outlined shape with the colour set just
 * before it. Expected colours are read from the application resources by key, so they follow
 * whichever theme is loaded.
 */
using System.Reflection;
using SampleBrowser.Maui.Host;
using Syncfusion.Maui.ImageEditor;
using Syncfusion.Maui.Sliders;
using Syncfusion.Maui.Themes;
using Syncfusion.Maui.Toolbar;
using Xunit;

namespace SampleBrowser.Maui.Tests
{
    /// <summary>
    /// The image editor part (no sample uses it): its toolbar icon items, toolbar settings and
    /// toolbar helper, as the editor's toolbar and its users use them, and its example.
    /// </summary>
    public class ImageEditorTests
    {
        [Fact]
        public void AToolbarIconItemShowsItsSelectionHoverAndKeyboardStatesInTheThemeColours()
        {
            // Starting the host loads the application resources that Theme reads. An item in no
            // state draws no filled or outlined shape at all.
            HostPlatform.Start();
            var item = new IconToolBarItem(Icon(), Colors.Black, Colors.Black, "Crop", new ImageEditorTextStyle());
            Assert.Empty(Draw(item));

            // Hovering alone draws a single filled ellipse in the hover colour.
            item.IsHovered = true;
            Assert.Equal(new[] { ("FillEllipse", Theme("SfImageEditorHoverToolbarIconBackground")) }, Draw(item));

            item.IsHovered = false;
            item.IsSelected = true;
            Assert.Equal(new[] { ("FillEllipse", Theme("SfImageEditorPressedToolbarIconBackground")) }, Draw(item));

            // A keyboard press on a selected item layers three shapes in this order: the pressed
            // fill, a hover fill, then an outlined focus ring.
            item.IsKeyboardPressed = true;
            Assert.Equal(
                new[]
                {
                    ("FillEllipse", Theme("SfImageEditorPressedToolbarIconBackground")),
                    ("FillEllipse", Theme("SfImageEditorHoverToolbarIconBackground")),
                    ("DrawEllipse", Theme("SfImageEditorFocusedColorPaletteColor")),
                },
                Draw(item));
        }

        [Fact]
        public void APressHidesTheStateFillsUnderItsRippleUntilTheRelease()
        {
            HostPlatform.Start();
            var item = new IconToolBarItem(Icon(), Colors.Black, Colors.Black, "Crop", new ImageEditorTextStyle()) { IsSelected = true };

            // While a press or a move is in progress, ApplyEffect returns the item itself and the
            // state fills are not drawn.
            Assert.Same(item, item.ApplyEffect(new ToolbarItemTouchInteractionEventArgs(ToolbarItemPointerActions.Pressed)));
            Assert.Empty(Draw(item));
            Assert.Same(item, item.ApplyEffect(new ToolbarItemTouchInteractionEventArgs(ToolbarItemPointerActions.Moved)));
            Assert.Empty(Draw(item));

            // Release returns null, and the selected fill is drawn again.
            Assert.Null(item.ApplyEffect(new ToolbarItemTouchInteractionEventArgs(ToolbarItemPointerActions.Released)));
            Assert.Equal(new[] { ("FillEllipse", Theme("SfImageEditorPressedToolbarIconBackground")) }, Draw(item));
        }

        [Fact]
        public void ACaptionedItemFillsItsAreaAndAColourSwatchShowsSelectionAsARing()
        {
            HostPlatform.Start();
            // The extra caption argument turns the hover background from an ellipse into a rounded
            // rectangle.
            var captioned = new IconToolBarItem(Icon(), Colors.Black, Colors.Black, "Crop", new ImageEditorTextStyle(), "Crop") { IsHovered = true };
            Assert.Equal(new[] { ("FillRoundedRectangle", Theme("SfImageEditorHoverToolbarIconBackground")) }, Draw(captioned));

            // A colour swatch has no icon path and fills an ellipse with its own colour. Selecting
            // it draws the focus ring first, before the fill.
            var swatch = new IconToolBarItem(null, Colors.Red, Colors.Black, "Red", new ImageEditorTextStyle()) { IsColorIcon = true };
            Assert.Equal(new[] { ("FillEllipse", Colors.Red) }, Draw(swatch));
            swatch.IsSelected = true;
            Assert.Equal(new[] { ("DrawEllipse", Theme("SfImageEditorFocusedColorPaletteColor")), ("FillEllipse", Colors.Red) }, Draw(swatch));
        }

        [Fact]
        public void TheToolbarSettingsTakeTheThemeFollowItsChangesAndKeepTheValuesSet()
        {
            var window = HostPlatform.Start();
            var editor = new SfImageEditor();
            // The editor is placed on the window's page before any settings are read.
            window.Page = new ContentPage { Content = editor };
            var settings = editor.ToolbarSettings;

            // The default settings take their brush and colour values from the theme keys.
            Assert.Equal(Theme("SfImageEditorNormalToolbarBackgroundColor"), ((SolidColorBrush)settings.Background).Color);
            Assert.Equal(Theme("SfImageEditorNormalToolbarBorderColor"), ((SolidColorBrush)settings.Stroke).Color);
            Assert.Equal(Theme("SfImageEditorNormalToolbarIconColor"), settings.IconColor);
            Assert.Equal(Theme("SfImageEditorDisabledToolbarIconColor"), settings.DisabledColor);
            Assert.Equal(Theme("SfImageEditorToolbarIconSeparatorColor"), settings.SeparatorIconColor);
            Assert.Equal(Theme("SfImageEditorSelectionStroke"), editor.SelectionStroke);

            // The icon colour is set before the theme switch, so the switch can be shown to keep a
            // set value while the theme-driven values change.
            settings.IconColor = Colors.Teal;
            // The theme is switched through the single theme dictionary among the merged
            // resources.
            Application.Current!.Resources.MergedDictionaries.OfType<SyncfusionThemeResourceDictionary>().Single().VisualTheme = SfVisuals.MaterialDark;
            Assert.Equal(Color.FromArgb("#211F26"), ((SolidColorBrush)settings.Background).Color);
            Assert.Equal(Color.FromArgb("#49454F"), settings.SeparatorIconColor);
            Assert.Equal(Colors.Teal, settings.IconColor);

            // TextColor is passed on into TextStyle.TextColor.
            settings.TextColor = Colors.OrangeRed;
            Assert.Equal(Colors.OrangeRed, settings.TextStyle.TextColor);
        }

        [Fact]
        public void SettingsGivenToAnEditorLaterFollowTheThemeToo()
        {
            var window = HostPlatform.Start();
            var editor = new SfImageEditor();
            window.Page = new ContentPage { Content = editor };
            var settings = new ImageEditorToolbarSettings();
            // The settings object is assigned after the editor is already on the page.
            editor.ToolbarSettings = settings;

            Application.Current!.Resources.MergedDictionaries.OfType<SyncfusionThemeResourceDictionary>().Single().VisualTheme = SfVisuals.MaterialDark;
            Assert.Equal(Color.FromArgb("#211F26"), ((SolidColorBrush)settings.Background).Color);
            // The icon colour was never set here, so it follows the theme as well.
            Assert.Equal(Color.FromArgb("#CAC4D0"), settings.IconColor);
        }

        [Fact]
        public void TheHelperFindsTheSliderItemThatHostsASliderAndNoneForAnother()
        {
            var brightness = new SfSlider();
            var hosted = new SliderToolBarItem(brightness);
            // The list holds an icon item, an item with no view, a slider item for a different
            // slider, and finally the item that hosts brightness. The search has to pass over the
            // first three to find it.
            var items = new List<SfToolbarItem>
            {
                new SfToolbarItem { View = new IconToolBarItem(Icon(), Colors.Black, Colors.Black, "Undo", new ImageEditorTextStyle()) },
                new SfToolbarItem(),
                new SfToolbarItem { View = new SliderToolBarItem(new SfSlider()) },
                new SfToolbarItem { View = hosted },
            };

            Assert.Same(hosted, ToolbarHelper.FindSliderItem(brightness, items));
            // A slider that no item hosts gives null, and so does an empty list.
            Assert.Null(ToolbarHelper.FindSliderItem(new SfSlider(), items));
            Assert.Null(ToolbarHelper.FindSliderItem(brightness, new List<SfToolbarItem>()));
        }

        [Fact]
        public void TheExampleShowsTheSettingsInBothThemesAndTheValuesSet()
        {
            var output = new StringWriter();
            var console = Console.Out;
            // Console output is redirected while the example runs. The finally block restores the
            // original writer even if the example throws.
            Console.SetOut(output);
            try
            {
                // Loads the example assembly by name and invokes its entry point with an empty
                // argument array.
                Assembly.Load("ImageEditorExample").EntryPoint!.Invoke(null, new object[] { Array.Empty<string>() });
            }
            finally
            {
                Console.SetOut(console);
            }

            var text = output.ToString();
            // Carriage returns are removed, so the checks that span lines pass with either line
            // ending.
            Assert.Contains("light theme\n  background: #F7F2FB", text.Replace("\r", string.Empty));
            Assert.Contains("dark theme\n  background: #211F26", text.Replace("\r", string.Empty));
            // The colours the example sets are printed as hex.
            Assert.Contains("icon colour: #008080", text);
            Assert.Contains("text style colour: #FF4500", text);
        }

        private static PathF Icon()
        {
            // A 20 by 20 rectangle stands in for the icon path.
            var path = new PathF();
            path.AppendRectangle(0, 0, 20, 20);
            return path;
        }

        /// <summary>
        /// The cast throws if the key is missing or the resource is not a Color.
        /// </summary>
        private static Color Theme(string key) => (Color)Application.Current!.Resources[key];

        /// <summary>
        /// Draws a view on a 44 by 44 canvas and gives its fills and outlines with their colours
        /// (icon paths and texts left out).
        /// </summary>
        private static List<(string, Color)> Draw(IDrawable view)
        {
            // DispatchProxy.Create builds a class that implements ICanvas and sends every call to
            // RecordingCanvas.Invoke. The double cast through object reaches the recorded shapes.
            var canvas = DispatchProxy.Create<ICanvas, RecordingCanvas>();
            view.Draw(canvas, new RectF(0, 0, 44, 44));
            return ((RecordingCanvas)(object)canvas).Shapes;
        }

        /// <summary>
        /// A canvas that records the shapes filled and outlined, with the colour of each.
        /// </summary>
        public class RecordingCanvas : DispatchProxy
        {
            /// <summary>
            /// Both colours are black until the item sets them.
            /// </summary>
            private Color fill = Colors.Black;
            private Color stroke = Colors.Black;

            public List<(string, Color)> Shapes { get; } = new();

            /// <summary>
            /// Every ICanvas member call arrives here by name. The colour setters update the
            /// current colours, fills are recorded with the fill colour and outlines with the
            /// stroke colour. All other calls, such as paths, text and state saving, are ignored.
            /// </summary>
            protected override object? Invoke(MethodInfo? method, object?[]? args)
            {
                switch (method!.Name)
                {
                    case "set_FillColor":
                        fill = (Color)args![0]!;
                        break;
                    case "set_StrokeColor":
                        stroke = (Color)args![0]!;
                        break;
                    case "FillEllipse" or "FillRoundedRectangle" or "FillRectangle":
                        Shapes.Add((method.Name, fill));
                        break;
                    case "DrawEllipse" or "DrawRoundedRectangle" or "DrawRectangle":
                        Shapes.Add((method.Name, stroke));
                        break;
                }

                // A value-type return gets a default instance, because a null for it would fail to
                // unbox. Void and reference-type returns get null.
                return method.ReturnType.IsValueType && method.ReturnType != typeof(void) ? Activator.CreateInstance(method.ReturnType) : null;
            }
        }
    }
}
