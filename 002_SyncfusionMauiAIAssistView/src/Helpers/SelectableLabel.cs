using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using Microsoft.Maui.Handlers;
using Microsoft.Maui.Platform;
using Syncfusion.Maui.Core.Internals;
using UIKit;

namespace Syncfusion.Maui.AIAssistView.Helpers
{
    /// <summary>
    /// Represents the class which contains the properties of Syncfusion custom SelectableLabel.
    /// </summary>
    internal sealed class SelectableLabel : SelectableLabelExt
    {
        #region Properties

        /// <summary>
        /// The platform view is cached while a handler is attached and cleared when the handler is
        /// removed.
        /// </summary>
        PlatformSelectableLabel? nativeView = null;

        /// <summary>
        /// Identifies the <see cref="EnableTextSelection"/>.
        /// </summary>
        public static readonly BindableProperty EnableTextSelectionProperty =
            BindableProperty.Create(nameof(EnableTextSelection), typeof(bool), typeof(SelectableLabel), false);

        /// <summary>
        /// Identifies the <see cref="HighLightTextColor" /> bindable property.
        /// </summary>
        public static readonly BindableProperty HighLightTextColorProperty =
            BindableProperty.Create(nameof(HighLightTextColor), typeof(Color), typeof(SelectableLabel), Colors.Transparent, propertyChanged: OnHighLightTextColorProperty);

        /// <summary>
        /// Gets or sets a value that indicates whether the text selecting is enabled or not.
        /// </summary>
        public bool EnableTextSelection 
        {
            get => (bool)GetValue(EnableTextSelectionProperty);
            set
            {
                SetValue(EnableTextSelectionProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the style used for highlighted text.
        /// </summary>
        public Color HighLightTextColor
        {
            get => (Color)GetValue(HighLightTextColorProperty);
            set => SetValue(HighLightTextColorProperty, value);
        }
        #endregion
       
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="SelectableLabel"/> class.
        /// </summary>
        public SelectableLabel()
        {
            // Uses the runtime type, so the empty style always targets the concrete class.
            this.Style = new Style(this.GetType());
        }
        #endregion

        #region Interface

        private static void OnHighLightTextColorProperty(BindableObject bindable, object oldValue, object newValue)
        {
            if (bindable is SelectableLabel labelExt)
            {
                labelExt.UpdateHighlightTextColor();
            }
        }
        #endregion

        #region Overrides

        /// <summary>
        /// Pushes the current selection setting and highlight colour onto each new platform view,
        /// because values set before the handler existed are never applied otherwise.
        /// </summary>
        protected sealed override void OnHandlerChanged()
        {
            if (Handler != null)
            {
                nativeView = Handler.PlatformView as PlatformSelectableLabel;

                if (nativeView != null)
                {
                    nativeView.Selectable = EnableTextSelection;
                    UpdateHighlightTextColor();
                }
            }
            else
            {
                nativeView = null;
            }

            base.OnHandlerChanged();
        }

        private void UpdateHighlightTextColor()
        {
            if (nativeView != null)
            {
                // On iOS the tint colour drives the selection highlight, so HighLightTextColor
                // appears through TintColor.
                nativeView.TintColor = HighLightTextColor.ToPlatform();
            }
        }
        #endregion
    }
}
