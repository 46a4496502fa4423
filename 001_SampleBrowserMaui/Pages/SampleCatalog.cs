using System.Reflection;
using SampleBrowser.Maui.Base;

namespace SampleBrowser.Maui
{
    /// <summary>
    /// A sample of the browser: one <see cref="SampleView"/> type.
    /// </summary>
    /// <param name="Name">The name the browser lists it under.</param>
    /// <param name="Type">The sample's view type.</param>
    public sealed record SampleInfo(string Name, Type Type)
    {
        /// <summary>
        /// Creates the sample's view.
        /// </summary>
        /// <returns>A new view of the sample.</returns>
        public SampleView Create() => (SampleView)Activator.CreateInstance(Type)!;
    }

    /// <summary>
    /// A control of the browser and its samples.
    /// </summary>
    /// <param name="Name">The control folder's name, as the samples' namespaces give it.</param>
    /// <param name="Samples">The control's samples, by name.</param>
    public sealed record ControlInfo(string Name, IReadOnlyList<SampleInfo> Samples);

    /// <summary>
    /// Finds the samples of the app: every <see cref="SampleView"/> type in the app's assembly,
    /// grouped by the control folder of its namespace (SampleBrowser.Maui.CONTROL.…).
    /// </summary>
    public static class SampleCatalog
    {
        private const string RootNamespace = "SampleBrowser.Maui.";

        private static IReadOnlyList<ControlInfo>? controls;

        /// <summary>
        /// Gets the controls that have samples, by name.
        /// </summary>
        public static IReadOnlyList<ControlInfo> Controls => controls ??= Find(typeof(SampleCatalog).Assembly);

        private static IReadOnlyList<ControlInfo> Find(Assembly assembly)
        {
            var samples = assembly.GetTypes()
                .Where(type => type.IsSubclassOf(typeof(SampleView)) && !type.IsAbstract
                    && type.GetConstructor(Type.EmptyTypes) != null
                    && type.FullName!.StartsWith(RootNamespace, StringComparison.Ordinal))
                .Select(type => (Path: type.FullName!.Substring(RootNamespace.Length), Type: type))
                .Where(sample => sample.Path.Contains('.'));

            return samples
                .GroupBy(sample => sample.Path.Substring(0, sample.Path.IndexOf('.')))
                .OrderBy(group => group.Key, StringComparer.Ordinal)
                .Select(group => new ControlInfo(group.Key, group
                    .Select(sample => new SampleInfo(NameOf(sample.Type, sample.Path, group), sample.Type))
                    .OrderBy(sample => sample.Name, StringComparer.Ordinal)
                    .ToList()))
                .ToList();
        }

        // A sample goes by its class name; where two samples of a control share it, by the rest of
        // its full name after the control (for example SfDatePicker.GettingStarted).
        private static string NameOf(Type type, string path, IEnumerable<(string Path, Type Type)> control)
        {
            return control.Count(other => other.Type.Name == type.Name) == 1 ? type.Name : path.Substring(path.IndexOf('.') + 1);
        }
    }
}
