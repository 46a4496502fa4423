// Stand-in for Syncfusion.Maui.Core: keyboard contracts. Views register keyboard listeners; a key
// that the host or a test delivers to a view reaches them. There is no platform keyboard here.
using System.Runtime.CompilerServices;

namespace Syncfusion.Maui.Core.Internals
{
    /// <summary>
    /// The keys a keyboard listener is told about.
    /// </summary>
    public enum KeyboardKey
    {
        /// <summary>The left arrow.</summary>
        Left,

        /// <summary>The up arrow.</summary>
        Up,

        /// <summary>The right arrow.</summary>
        Right,

        /// <summary>The down arrow.</summary>
        Down,
    }

    /// <summary>
    /// A key pressed on a view.
    /// </summary>
    public class KeyEventArgs : EventArgs
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="KeyEventArgs"/> class.
        /// </summary>
        /// <param name="key">The key.</param>
        public KeyEventArgs(KeyboardKey key)
        {
            this.Key = key;
        }

        /// <summary>Gets the key.</summary>
        public KeyboardKey Key { get; }
    }

    /// <summary>
    /// Receives the keys pressed on a view it is added to.
    /// </summary>
    public interface IKeyboardListener
    {
        /// <summary>
        /// Called when a key goes down.
        /// </summary>
        /// <param name="e">The key.</param>
        void OnKeyDown(KeyEventArgs e);
    }

    /// <summary>
    /// Keeps the keyboard listeners of views, and delivers keys to them.
    /// </summary>
    public static class KeyboardListenerExtensions
    {
        private static readonly ConditionalWeakTable<IView, List<IKeyboardListener>> Listeners = new();

        /// <summary>
        /// Adds a keyboard listener to the view.
        /// </summary>
        /// <param name="view">The view.</param>
        /// <param name="listener">The listener.</param>
        public static void AddKeyboardListener(this IView view, IKeyboardListener listener)
        {
            var listeners = Listeners.GetOrCreateValue(view);
            if (!listeners.Contains(listener))
            {
                listeners.Add(listener);
            }
        }

        /// <summary>
        /// Delivers a key press to the view's keyboard listeners.
        /// </summary>
        /// <param name="view">The view.</param>
        /// <param name="key">The key.</param>
        public static void SendKeyDown(this IView view, KeyboardKey key)
        {
            var args = new KeyEventArgs(key);
            if (Listeners.TryGetValue(view, out var listeners))
            {
                foreach (var listener in listeners.ToList())
                {
                    listener.OnKeyDown(args);
                }
            }
        }
    }
}
