using SampleBrowser.Maui.Host;
using Xunit;

namespace SampleBrowser.Maui.Tests
{
    /// <summary>
    /// What the tests share to act as the user on the app's thread: a test holds the host
    /// dispatcher's lock, which dispatched work (replies and timers) waits for, and lets go of it
    /// only while it waits.
    /// </summary>
    internal static class AppThread
    {
        internal static T Find<T>(Element root, Func<T, bool>? match = null) => root.GetVisualTreeDescendants().OfType<T>().First(view => match == null || match(view));

        internal static void OnUiThread(Action test)
        {
            lock (HostDispatcherProvider.Dispatcher.Gate)
            {
                test();
            }
        }

        internal static void WaitFor(Func<bool> condition)
        {
            var until = DateTime.Now.AddSeconds(10);
            while (!condition() && DateTime.Now < until)
            {
                Pause(50);
            }

            Assert.True(condition());
        }

        internal static void Pause(int milliseconds)
        {
            Monitor.Exit(HostDispatcherProvider.Dispatcher.Gate);
            Thread.Sleep(milliseconds);
            Monitor.Enter(HostDispatcherProvider.Dispatcher.Gate);
        }
    }
}
