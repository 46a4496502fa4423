namespace SampleBrowser.Maui
{
    /// <summary>
    /// Builds the app.
    /// </summary>
    public static class MauiProgram
    {
        /// <summary>
        /// Creates the MAUI app with the sample browser as its application.
        /// </summary>
        /// <returns>The built app.</returns>
        public static MauiApp CreateMauiApp()
        {
            var builder = MauiApp.CreateBuilder();
            builder.UseMauiApp<App>();
            return builder.Build();
        }
    }
}
