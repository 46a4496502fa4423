// Stand-in for Syncfusion.Maui.Core's binding helper: it makes a binding to a named property of a
// source (or of the binding context when no source is given), as MAUI's Binding does.
namespace Syncfusion.Maui.Core.Internals
{
    /// <summary>
    /// Creates bindings from a property path and a getter that names the same property.
    /// </summary>
    public static class BindingHelper
    {
        /// <summary>
        /// Creates a binding to the property at <paramref name="path"/>.
        /// </summary>
        /// <typeparam name="TSource">The type of the source.</typeparam>
        /// <typeparam name="TProperty">The type of the property.</typeparam>
        /// <param name="path">The path of the property.</param>
        /// <param name="getter">Reads the same property; the path decides what is bound.</param>
        /// <param name="setter">Writes the property back; the path decides what is written.</param>
        /// <param name="mode">The binding mode.</param>
        /// <param name="converter">The value converter, if any.</param>
        /// <param name="converterParameter">The converter's parameter.</param>
        /// <param name="source">The source, or null for the binding context.</param>
        /// <returns>The binding.</returns>
        public static BindingBase CreateBinding<TSource, TProperty>(string path, Func<TSource, TProperty> getter, Action<TSource, TProperty>? setter = null, BindingMode mode = BindingMode.Default, IValueConverter? converter = null, object? converterParameter = null, object? source = null)
        {
            return new Binding(path, mode, converter, converterParameter, null, source);
        }

        /// <summary>
        /// Creates a binding to the property at <paramref name="path"/> of <paramref name="source"/>.
        /// </summary>
        /// <typeparam name="TSource">The type of the source.</typeparam>
        /// <typeparam name="TProperty">The type of the property.</typeparam>
        /// <param name="path">The path of the property.</param>
        /// <param name="source">The source, or null for the binding context.</param>
        /// <param name="converter">Reads the same property; the path decides what is bound.</param>
        /// <param name="mode">The binding mode.</param>
        /// <returns>The binding.</returns>
        public static BindingBase CreateBinding<TSource, TProperty>(string path, object? source, Func<TSource, TProperty> converter, BindingMode mode = BindingMode.Default)
        {
            return new Binding(path, mode, null, null, null, source);
        }
    }
}
