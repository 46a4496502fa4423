// Stand-in for the device platform: the program's start. It starts the app, opens the control
// and sample named on the command line through the browser, and shows the page as text.
using SampleBrowser.Maui.Host;

try
{
    var window = HostPlatform.Start();
    var page = HostPlatform.Open(window, args);
    HostPlatform.Layout(window);
    Console.Write(PageText.Render(page));
    return 0;
}
catch (UnknownNameException unknown)
{
    Console.Error.WriteLine(unknown.Message);
    return 2;
}
