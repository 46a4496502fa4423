/*
 * Runs the sample browser host end to end. Starting it must show a home page with one button per
 * catalog control, and opening a control's first sample must yield a SamplePage hosting that
 * sample's type. Running the entry point with an unknown name must list the known controls on
 * standard error and return 2.
 */
using SampleBrowser.Maui.Host;
using Xunit;

// The app and its dispatcher are process-wide, as on a device: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SampleBrowser.Maui.Tests
{
    public class StartTests
    {
        [Fact]
        public void HomePageListsTheControlsAndOpensASampleThroughTheBrowser()
        {
            var window = HostPlatform.Start();

            var home = Assert.IsType<HomePage>(HostPlatform.CurrentPage(window));
            // Button texts are read in visual-tree order, so the next assertion checks the names
            // and also that they follow the catalog's order.
            var entries = home.GetVisualTreeDescendants().OfType<Button>().Select(button => button.Text).ToList();
            Assert.Equal(SampleCatalog.Controls.Select(control => control.Name), entries);
            // Without this check, an empty catalog would let the equality above pass with nothing
            // shown.
            Assert.NotEmpty(entries);

            var control = SampleCatalog.Controls[0];
            var page = Assert.IsType<SamplePage>(HostPlatform.Open(window, control.Name, control.Samples[0].Name));
            Assert.IsType(control.Samples[0].Type, page.Sample);
            Assert.Contains(control.Samples[0].Type.Name, PageText.Render(page));
        }

        [Fact]
        public void AnUnknownNameListsWhatExistsAndExitsWithTwo()
        {
            var output = new StringWriter();
            var error = Console.Error;
            Console.SetError(output);
            try
            {
                // Invoke takes the arguments as an object array, so Main's single string-array
                // argument is wrapped; the boxed return value is then compared with 2.
                var code = typeof(HostPlatform).Assembly.EntryPoint!.Invoke(null, new object[] { new[] { "NoSuchControl" } });
                Assert.Equal(2, code);
            }
            finally
            {
                // Restored in finally so that a failing invocation can't leave standard error
                // redirected for the tests that follow.
                Console.SetError(error);
            }

            Assert.Contains("NoSuchControl", output.ToString());
            Assert.All(SampleCatalog.Controls, control => Assert.Contains(control.Name, output.ToString()));
        }
    }
}
