using System;
using Microsoft.Maui.Controls;

namespace Syncfusion.TreeView.Engine
{
    /// <summary>
    /// Names the property that holds the child items of the data items of one type.
    /// </summary>
    public class HierarchyPropertyDescriptor : BindableObject
    {
        #region Fields

        /// <summary>
        /// Identifies the <see cref="TargetType"/> bindable property.
        /// </summary>
        public static readonly BindableProperty TargetTypeProperty =
            BindableProperty.Create(nameof(TargetType), typeof(Type), typeof(HierarchyPropertyDescriptor), null);

        /// <summary>
        /// Identifies the <see cref="ChildPropertyName"/> bindable property.
        /// </summary>
        public static readonly BindableProperty ChildPropertyNameProperty =
            BindableProperty.Create(nameof(ChildPropertyName), typeof(string), typeof(HierarchyPropertyDescriptor), null);

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the type of the data items that the descriptor applies to.
        /// </summary>
        public Type TargetType
        {
            get { return (Type)this.GetValue(TargetTypeProperty); }
            set { this.SetValue(TargetTypeProperty, value); }
        }

        /// <summary>
        /// Gets or sets the name of the property that holds the child items.
        /// </summary>
        public string ChildPropertyName
        {
            get { return (string)this.GetValue(ChildPropertyNameProperty); }
            set { this.SetValue(ChildPropertyNameProperty, value); }
        }

        #endregion
    }
}
