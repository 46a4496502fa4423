// Example of the image editor part: an editor shown on a page of the host (the device stand-in),
// whose toolbar settings take their colours from the theme, follow a theme change, and keep the
// values that the user sets.
using SampleBrowser.Maui.Host;
using Syncfusion.Maui.ImageEditor;
using Syncfusion.Maui.Themes;

var window = HostPlatform.Start();
var editor = new SfImageEditor();
window.Page = new ContentPage { Content = editor };
var settings = editor.ToolbarSettings;

Show("light theme");
var theme = Application.Current!.Resources.MergedDictionaries.OfType<SyncfusionThemeResourceDictionary>().First();
theme.VisualTheme = SfVisuals.MaterialDark;
Show("dark theme");

settings.IconColor = Colors.Teal;
settings.TextColor = Colors.OrangeRed;
Show("values set");
Console.WriteLine($"text style colour: {settings.TextStyle.TextColor.ToArgbHex()}");

void Show(string title)
{
    Console.WriteLine(title);
    Console.WriteLine($"  background: {((SolidColorBrush)settings.Background).Color.ToArgbHex()}");
    Console.WriteLine($"  stroke: {((SolidColorBrush)settings.Stroke).Color.ToArgbHex()}");
    Console.WriteLine($"  icon colour: {settings.IconColor.ToArgbHex()}");
    Console.WriteLine($"  text colour: {settings.TextColor.ToArgbHex()}");
    Console.WriteLine($"  selection stroke: {editor.SelectionStroke.ToArgbHex()}");
}
