namespace SampleBrowser.Maui.ListView.SfListView
{
    public partial class LinearLayoutViewModel
    {
        /// <summary>
        /// Reads a JSON file that ships in this assembly as an embedded resource.
        /// </summary>
        /// <param name="path">The resource's manifest name.</param>
        /// <returns>The file's text.</returns>
        private string LoadJsonFileFromAssembly(string path)
        {
            using var stream = typeof(LinearLayoutViewModel).Assembly.GetManifestResourceStream(path)!;
            using var reader = new StreamReader(stream);
            return reader.ReadToEnd();
        }
    }
}
