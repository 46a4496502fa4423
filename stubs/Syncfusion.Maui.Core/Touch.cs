// Stand-in for Syncfusion.Maui.Core: touch and gesture contracts. Views register listeners;
// a touch or gesture that the host or a test delivers to a view reaches them, with the
// position and action given. There is no platform input here.
using System.Runtime.CompilerServices;

namespace Syncfusion.Maui.Core.Internals
{
    /// <summary>
    /// What a pointer did.
    /// </summary>
    public enum PointerActions
    {
        /// <summary>The pointer went down.</summary>
        Pressed,

        /// <summary>The pointer moved.</summary>
        Moved,

        /// <summary>The pointer went up.</summary>
        Released,

        /// <summary>The pointer's action was cancelled.</summary>
        Cancelled,

        /// <summary>The pointer entered the view.</summary>
        Entered,

        /// <summary>The pointer left the view.</summary>
        Exited,
    }

    /// <summary>
    /// The kind of device behind a pointer.
    /// </summary>
    public enum PointerDeviceType
    {
        /// <summary>A finger.</summary>
        Touch,

        /// <summary>A mouse.</summary>
        Mouse,

        /// <summary>A pen.</summary>
        Stylus,
    }

    /// <summary>
    /// A pointer's action on a view.
    /// </summary>
    public class PointerEventArgs : EventArgs
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PointerEventArgs"/> class.
        /// </summary>
        /// <param name="id">The pointer's identifier.</param>
        /// <param name="action">What the pointer did.</param>
        /// <param name="touchPoint">Where, in the view's coordinates.</param>
        public PointerEventArgs(long id, PointerActions action, Point touchPoint)
            : this(id, action, PointerDeviceType.Touch, touchPoint)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PointerEventArgs"/> class.
        /// </summary>
        /// <param name="id">The pointer's identifier.</param>
        /// <param name="action">What the pointer did.</param>
        /// <param name="deviceType">The kind of device.</param>
        /// <param name="touchPoint">Where, in the view's coordinates.</param>
        public PointerEventArgs(long id, PointerActions action, PointerDeviceType deviceType, Point touchPoint)
        {
            this.PointerId = id;
            this.Action = action;
            this.PointerDeviceType = deviceType;
            this.TouchPoint = touchPoint;
        }

        /// <summary>Gets the pointer's identifier.</summary>
        public long PointerId { get; }

        /// <summary>Gets what the pointer did.</summary>
        public PointerActions Action { get; }

        /// <summary>Gets the kind of device.</summary>
        public PointerDeviceType PointerDeviceType { get; }

        /// <summary>Gets where the pointer is, in the view's coordinates.</summary>
        public Point TouchPoint { get; }

        /// <summary>Gets or sets a value indicating whether a listener handled the action.</summary>
        public bool Handled { get; set; }

        /// <summary>
        /// Gets where the pointer is relative to the view the action was delivered to.
        /// </summary>
        /// <param name="relativeTo">The view the action was delivered to.</param>
        /// <returns>The pointer's position in that view's coordinates.</returns>
        public Point? GetPosition(Element? relativeTo) => this.TouchPoint;
    }

    /// <summary>
    /// Receives the pointer actions on a view it is added to.
    /// </summary>
    public interface ITouchListener
    {
        /// <summary>
        /// Gets a value indicating whether the listener keeps the touch from its parents.
        /// </summary>
        bool IsTouchHandled => false;

        /// <summary>
        /// Called for each pointer action on the view.
        /// </summary>
        /// <param name="e">The action.</param>
        void OnTouch(PointerEventArgs e);
    }

    /// <summary>
    /// A tap, or a double tap, on a view.
    /// </summary>
    public class TapEventArgs : EventArgs
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="TapEventArgs"/> class.
        /// </summary>
        /// <param name="tapPoint">Where, in the view's coordinates.</param>
        /// <param name="tapCount">How many taps.</param>
        public TapEventArgs(Point tapPoint, int tapCount)
        {
            this.TapPoint = tapPoint;
            this.TapCount = tapCount;
        }

        /// <summary>Gets where the tap was.</summary>
        public Point TapPoint { get; }

        /// <summary>Gets how many taps there were.</summary>
        public int TapCount { get; }

        /// <summary>Gets the kind of device.</summary>
        public PointerDeviceType PointerDeviceType { get; init; } = PointerDeviceType.Touch;
    }

    /// <summary>
    /// A long press on a view.
    /// </summary>
    public class LongPressEventArgs : EventArgs
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="LongPressEventArgs"/> class.
        /// </summary>
        /// <param name="touchPoint">Where, in the view's coordinates.</param>
        public LongPressEventArgs(Point touchPoint)
        {
            this.TouchPoint = touchPoint;
        }

        /// <summary>Gets where the press was.</summary>
        public Point TouchPoint { get; }

        /// <summary>Gets the state of the gesture.</summary>
        public GestureStatus Status { get; init; } = GestureStatus.Completed;
    }

    /// <summary>
    /// A step of a pinch on a view.
    /// </summary>
    public class PinchEventArgs : EventArgs
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PinchEventArgs"/> class.
        /// </summary>
        /// <param name="status">The state of the gesture.</param>
        /// <param name="touchPoint">The pinch's centre, in the view's coordinates.</param>
        /// <param name="angle">The angle between the two fingers, in degrees.</param>
        /// <param name="scale">The scale since the last step; 1 is no change.</param>
        public PinchEventArgs(GestureStatus status, Point touchPoint, double angle, float scale)
        {
            this.Status = status;
            this.TouchPoint = touchPoint;
            this.Angle = angle;
            this.Scale = scale;
        }

        /// <summary>Gets the state of the gesture.</summary>
        public GestureStatus Status { get; }

        /// <summary>Gets the pinch's centre.</summary>
        public Point TouchPoint { get; }

        /// <summary>Gets the angle between the two fingers.</summary>
        public double Angle { get; }

        /// <summary>Gets the scale since the last step.</summary>
        public float Scale { get; }
    }

    /// <summary>
    /// Receives gestures on a view it is added to.
    /// </summary>
    public interface IGestureListener
    {
        /// <summary>
        /// Gets a value indicating whether the listener keeps the gesture from its parents.
        /// </summary>
        bool IsTouchHandled => false;
    }

    /// <summary>
    /// Receives taps.
    /// </summary>
    public interface ITapGestureListener : IGestureListener
    {
        /// <summary>
        /// Called for a tap.
        /// </summary>
        /// <param name="e">The tap.</param>
        void OnTap(TapEventArgs e);
    }

    /// <summary>
    /// Receives double taps.
    /// </summary>
    public interface IDoubleTapGestureListener : IGestureListener
    {
        /// <summary>
        /// Called for a double tap.
        /// </summary>
        /// <param name="e">The double tap.</param>
        void OnDoubleTap(TapEventArgs e);
    }

    /// <summary>
    /// Receives long presses.
    /// </summary>
    public interface ILongPressGestureListener : IGestureListener
    {
        /// <summary>
        /// Called for a long press.
        /// </summary>
        /// <param name="e">The long press.</param>
        void OnLongPress(LongPressEventArgs e);
    }

    /// <summary>
    /// Receives pinches.
    /// </summary>
    public interface IPinchGestureListener : IGestureListener
    {
        /// <summary>
        /// Called for each step of a pinch.
        /// </summary>
        /// <param name="e">The step.</param>
        void OnPinch(PinchEventArgs e);
    }

    /// <summary>
    /// Keeps the touch and gesture listeners of views, and delivers touches and gestures to them.
    /// </summary>
    public static class TouchListenerExtensions
    {
        private static readonly ConditionalWeakTable<IView, List<ITouchListener>> TouchListeners = new();

        private static readonly ConditionalWeakTable<IView, List<IGestureListener>> GestureListeners = new();

        /// <summary>
        /// Adds a touch listener to the view.
        /// </summary>
        /// <param name="view">The view.</param>
        /// <param name="listener">The listener.</param>
        public static void AddTouchListener(this IView view, ITouchListener listener)
        {
            var listeners = TouchListeners.GetOrCreateValue(view);
            if (!listeners.Contains(listener))
            {
                listeners.Add(listener);
            }
        }

        /// <summary>
        /// Removes a touch listener from the view.
        /// </summary>
        /// <param name="view">The view.</param>
        /// <param name="listener">The listener.</param>
        public static void RemoveTouchListener(this IView view, ITouchListener listener)
        {
            if (TouchListeners.TryGetValue(view, out var listeners))
            {
                listeners.Remove(listener);
            }
        }

        /// <summary>
        /// Adds a gesture listener to the view.
        /// </summary>
        /// <param name="view">The view.</param>
        /// <param name="listener">The listener.</param>
        public static void AddGestureListener(this IView view, IGestureListener listener)
        {
            var listeners = GestureListeners.GetOrCreateValue(view);
            if (!listeners.Contains(listener))
            {
                listeners.Add(listener);
            }
        }

        /// <summary>
        /// Removes a gesture listener from the view.
        /// </summary>
        /// <param name="view">The view.</param>
        /// <param name="listener">The listener.</param>
        public static void RemoveGestureListener(this IView view, IGestureListener listener)
        {
            if (GestureListeners.TryGetValue(view, out var listeners))
            {
                listeners.Remove(listener);
            }
        }

        /// <summary>
        /// Delivers a pointer action to the view's touch listeners.
        /// </summary>
        /// <param name="view">The view.</param>
        /// <param name="action">What the pointer did.</param>
        /// <param name="point">Where, in the view's coordinates.</param>
        /// <param name="deviceType">The kind of device.</param>
        public static void SendTouch(this IView view, PointerActions action, Point point, PointerDeviceType deviceType = PointerDeviceType.Touch)
        {
            var args = new PointerEventArgs(1, action, deviceType, point);
            foreach (var listener in Listeners<ITouchListener>(TouchListeners, view))
            {
                listener.OnTouch(args);
            }
        }

        /// <summary>
        /// Delivers a tap, or a double tap when <paramref name="tapCount"/> is 2, to the view's
        /// gesture listeners.
        /// </summary>
        /// <param name="view">The view.</param>
        /// <param name="point">Where, in the view's coordinates.</param>
        /// <param name="tapCount">How many taps.</param>
        public static void SendTap(this IView view, Point point, int tapCount = 1)
        {
            var args = new TapEventArgs(point, tapCount);
            foreach (var listener in Listeners<IGestureListener>(GestureListeners, view))
            {
                if (tapCount == 2 && listener is IDoubleTapGestureListener doubleTap)
                {
                    doubleTap.OnDoubleTap(args);
                }
                else if (tapCount == 1 && listener is ITapGestureListener tap)
                {
                    tap.OnTap(args);
                }
            }
        }

        /// <summary>
        /// Delivers a long press to the view's gesture listeners.
        /// </summary>
        /// <param name="view">The view.</param>
        /// <param name="point">Where, in the view's coordinates.</param>
        public static void SendLongPress(this IView view, Point point)
        {
            var args = new LongPressEventArgs(point);
            foreach (var listener in Listeners<IGestureListener>(GestureListeners, view).OfType<ILongPressGestureListener>())
            {
                listener.OnLongPress(args);
            }
        }

        /// <summary>
        /// Delivers a step of a pinch to the view's gesture listeners.
        /// </summary>
        /// <param name="view">The view.</param>
        /// <param name="status">The state of the gesture.</param>
        /// <param name="point">The pinch's centre, in the view's coordinates.</param>
        /// <param name="scale">The scale since the last step.</param>
        public static void SendPinch(this IView view, GestureStatus status, Point point, float scale)
        {
            var args = new PinchEventArgs(status, point, 0, scale);
            foreach (var listener in Listeners<IGestureListener>(GestureListeners, view).OfType<IPinchGestureListener>())
            {
                listener.OnPinch(args);
            }
        }

        private static List<T> Listeners<T>(ConditionalWeakTable<IView, List<T>> table, IView view)
        {
            return table.TryGetValue(view, out var listeners) ? listeners.ToList() : new List<T>();
        }
    }
}
