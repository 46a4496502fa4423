// Stand-in for Syncfusion.Maui.Sliders: maps the sliders' XAML namespace to their CLR namespace.
[assembly: XmlnsDefinition("http://schemas.syncfusion.com/maui/sliders", "Syncfusion.Maui.Sliders")]
