using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using Microsoft.Maui.Graphics;

namespace Syncfusion.Maui.RadialMenu
{

    /// <summary>
    /// Represents a collection of radial menu items in the radial menu navigation system.
    /// </summary>
    /// <remarks>
    /// <para>This class encapsulates a collection of <see cref="SfRadialMenuItem"/> objects that
    /// are arranged in a circular pattern. It inherits from ObservableCollection to provide automatic
    /// notification capabilities when items are added, removed, or modified.</para>
    /// </remarks>
    public sealed class RadialMenuItemsCollection : ObservableCollection<SfRadialMenuItem>
    {
        /// <summary>
        /// Initializes a new instance of the RadialMenuItemsCollection class.
        /// </summary>
        /// <remarks>
        /// <para>Creates an empty collection that can be populated with <see cref="SfRadialMenuItem"/> objects.</para>
        /// </remarks>
        public RadialMenuItemsCollection() : base()
        {
        }
    }

    /// <summary>
    /// Represents a collection of submenu items.
    /// </summary>
    public sealed class SubMenuItemsCollection : ObservableCollection<SfRadialMenuItem>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SubMenuItemsCollection"/> class.
        /// </summary>
        public SubMenuItemsCollection() : base()
        {
        }
    }

    /// <summary>
    /// Provides data for the <see cref="SfRadialMenu.CenterButtonBackTapped"/> event.
    /// </summary>
    /// <remarks>
    /// <para>
    /// This class is used when the center button's back functionality is triggered.
    /// </para>
    /// </remarks>
    public sealed class CenterButtonBackTappedEventArgs : EventArgs
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CenterButtonBackTappedEventArgs"/> class.
        /// </summary>
        public CenterButtonBackTappedEventArgs() : base()
        {    
        }
    }

    /// <summary>
    /// Provides data for the <see cref="SfRadialMenu.Closed"/> event.
    /// </summary>
    /// <remarks>
    /// <para>
    /// This class provides information when the radial menu has completed its closing animation.
    /// It can be used to perform cleanup operations after the menu has been fully closed.
    /// </para>
    /// </remarks>
    public sealed class ClosedEventArgs : EventArgs
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ClosedEventArgs"/> class.
        /// </summary>
        public ClosedEventArgs() : base()
        {
        }
    }

    /// <summary>
    /// Provides data for the <see cref="SfRadialMenu.Closing"/> event.
    /// </summary>
    /// <remarks>
    /// <para>
    /// This class is used when the radial menu is about to close. It allows cancellation
    /// of the closing operation to prevent the menu from closing if needed.
    /// </para>
    /// </remarks>
    public sealed class ClosingEventArgs : CancelEventArgs
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ClosingEventArgs"/> class.
        /// </summary>
        public ClosingEventArgs() : base()
        {
        }
    }

    /// <summary>
    /// Provides data for the <see cref="SfRadialMenu.DragBegin"/> event.
    /// </summary>
    /// <remarks>
    /// <para>
    /// This class is used when a drag operation begins on the radial menu.
    /// It allows for custom drag handling.
    /// </para>
    /// </remarks>
    public sealed class DragBeginEventArgs : EventArgs
    {
        /// <summary>
        /// Backing store for the set-only Position property. Point is a struct, so the assignment
        /// copies the value, and later changes to the caller's variable do not reach it. This class
        /// declares no getter, so the stored value can be read only from inside the class. Default
        /// is the zero point until the raiser assigns it.
        /// </summary>
        private Point position;

        /// <summary>
        /// Gets or sets a value indicating whether the drag operation has been handled.
        /// </summary>
        /// <value>
        /// <c>true</c> to mark the operation as handled and prevent default behavior; 
        /// otherwise, <c>false</c>.
        /// </value>
        public bool Handled { get; set; }

        /// <summary>
        /// Sets the position where the drag operation begins.
        /// </summary>
        public Point Position { set => position = value; }

        /// <summary>
        /// Initializes a new instance of the <see cref="DragBeginEventArgs"/> class.
        /// </summary>
        public DragBeginEventArgs() : base()
        {
        }
    }

    /// <summary>
    /// Provides data for the <see cref="SfRadialMenu.DragEnd"/> event.
    /// </summary>
    /// <remarks>
    /// <para>
    /// This class is used when a drag operation ends on the radial menu.
    /// </para>
    /// </remarks>
    public sealed class DragEndEventArgs : EventArgs
    {
        /// <summary>
        /// Holds the drag start point, written through the set-only OldValue property and copied by
        /// value because Point is a struct. This class reads it nowhere, so assigning it has no
        /// effect on Handled.
        /// </summary>
        private Point oldValue;
        /// <summary>
        /// Holds the drag end point, written through the set-only NewValue property. The two fields
        /// are stored on their own, so the class does not check that NewValue differs from OldValue
        /// or that either was ever set. An unset field stays at the zero point.
        /// </summary>
        private Point newValue;

        /// <summary>
        /// Sets the starting position of the drag operation.
        /// </summary>
        public Point OldValue { set => oldValue = value; }

        /// <summary>
        /// Sets the ending position of the drag operation.
        /// </summary>
        public Point NewValue { set => newValue = value; }

        /// <summary>
        /// Gets or sets a value indicating whether the drag end operation has been handled.
        /// </summary>
        /// <value>
        /// <c>true</c> to mark the operation as handled and prevent default behavior; 
        /// otherwise, <c>false</c>.
        /// </value>
        public bool Handled { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="DragEndEventArgs"/> class.
        /// </summary>
        public DragEndEventArgs() : base()
        {
        }
    }

    /// <summary>
    /// Provides data for the <see cref="SfRadialMenu.ItemTapped"/> event.
    /// </summary>
    /// <remarks>
    /// <para>
    /// This class is used when a radial menu item is tapped.
    /// </para>
    /// </remarks>
    public sealed class ItemTappedEventArgs : EventArgs
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ItemTappedEventArgs"/> class.
        /// </summary>
        public ItemTappedEventArgs() : base()
        {    
        }
    }

    /// <summary>
    /// Provides data for the <see cref="SfRadialMenu.Navigated"/> event.
    /// </summary>
    /// <remarks>
    /// <para>
    /// This class is used when navigation within the radial menu has been completed.
    /// </para>
    /// </remarks>
    public sealed class NavigatedEventArgs : EventArgs
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="NavigatedEventArgs"/> class.
        /// </summary>
        public NavigatedEventArgs() : base()
        {    
        }
    }

    /// <summary>
    /// Provides data for the <see cref="SfRadialMenu.Navigating"/> event.
    /// </summary>
    /// <remarks>
    /// <para>
    /// This class is used when navigation within the radial menu is about to occur.
    /// It allows cancellation of the navigation operation to prevent unwanted transitions.
    /// </para>
    /// </remarks>
    public sealed class NavigatingEventArgs : CancelEventArgs
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="NavigatingEventArgs"/> class.
        /// </summary>
        public NavigatingEventArgs() : base()
        {
        }
    }

    /// <summary>
    /// Provides data for the <see cref="SfRadialMenu.Opened"/> event.
    /// </summary>
    /// <remarks>
    /// <para>
    /// This class provides information when the radial menu has completed its opening animation.
    /// It can be used to perform actions after the menu has been fully opened.
    /// </para>
    /// </remarks>
    public sealed class OpenedEventArgs : EventArgs
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="OpenedEventArgs"/> class.
        /// </summary>
        public OpenedEventArgs() : base()
        {
        }
    }

    /// <summary>
    /// Provides data for the <see cref="SfRadialMenu.Opening"/> event.
    /// </summary>
    /// <remarks>
    /// <para>
    /// This class is used when the radial menu is about to open. It allows cancellation
    /// of the opening operation to prevent the menu from opening if needed.
    /// </para>
    /// </remarks>
    public sealed class OpeningEventArgs : CancelEventArgs
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="OpeningEventArgs"/> class.
        /// </summary>
        public OpeningEventArgs() : base()
        {
        }
    }

    /// <summary>
    /// Represents event data for radial menu item events.
    /// </summary>
    public sealed class RadialMenuItemEventArgs : EventArgs
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="RadialMenuItemEventArgs"/> class.
        /// </summary>
        public RadialMenuItemEventArgs() : base()
        {
        }
    }
}
