using Microsoft.Maui.Controls;
using Syncfusion.Maui.Core;
using System.Runtime.CompilerServices;

namespace Syncfusion.Maui.AIAssistView.Helpers
{
    /// <summary>
    /// Represents the class which contains the properties of Syncfusion custom Grid.
    /// </summary>
    public class SfGrid : Grid
    {
        /// <summary>
        /// View instance of the SfAssistView
        /// </summary>
        internal static readonly BindableProperty AssistViewProperty =
            BindableProperty.Create(nameof(AssistView), typeof(SfAIAssistView), typeof(SfGrid), null);

        /// <summary>
        /// Read-only from code; the value is set only through AssistViewProperty, and it is null
        /// until assigned.
        /// </summary>
        internal SfAIAssistView AssistView
        {
            get
            {
                return (SfAIAssistView)GetValue(AssistViewProperty);
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SfGrid"/> class.
        /// </summary>
        public SfGrid()
        {
            // Each of these reusable controls is given an empty Style targeting its own type, so
            // an implicit app style aimed at the base control type does not apply to it.
            this.Style = new Style(typeof(SfGrid));
        }

        /// <summary>
        /// It is used to invalidate the size of the layout when there is a change in layout such as adding or removing a child.
        /// </summary>
        internal void InValidForceLayout()
        {
            this.InvalidateMeasure();
        }
    }
}
