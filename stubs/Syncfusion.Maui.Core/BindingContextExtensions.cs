// Stand-in for Syncfusion.Maui.Core: hands a binding context on to an element that is not in
// the visual tree (settings, layers), as its parent's context is.
namespace Syncfusion.Maui.Core
{
    /// <summary>
    /// Hands binding contexts on.
    /// </summary>
    public static class BindingContextExtensions
    {
        /// <summary>
        /// Gives the object a binding context inherited from its parent; a context set on the
        /// object itself is kept.
        /// </summary>
        /// <param name="bindable">The object.</param>
        /// <param name="value">The parent's binding context.</param>
        public static void SetInheritedBindingContext(this BindableObject bindable, object? value)
        {
            BindableObject.SetInheritedBindingContext(bindable, value);
        }
    }
}
