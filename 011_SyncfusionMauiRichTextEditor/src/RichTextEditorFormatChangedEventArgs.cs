using Syncfusion.Maui.Toolbar;
using System;

namespace Syncfusion.Maui.RichTextEditor
{
    #region RichTextEditorFormatChangedEventArgs

    /// <summary>
    /// Provides data for the <see cref="SfRichTextEditor.FormatChanged"/> event.
    /// </summary>
    public class RichTextEditorFormatChangedEventArgs : EventArgs
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="RichTextEditorFormatChangedEventArgs"/> class.
        /// </summary>
        /// <param name="newFormat">The new format state.</param>
        /// <param name="oldFormat">The previous format state.</param>
        public RichTextEditorFormatChangedEventArgs(RichTextEditorFormatType newFormat,
                                                    RichTextEditorFormatType oldFormat)
        {
            // Only the new format is required; the old format may be null, for example when no
            // earlier format state exists.
            NewFormat = newFormat ?? throw new ArgumentNullException(nameof(newFormat));
            OldFormat = oldFormat;
        }

        /// <summary>
        /// Gets the new format state.
        /// </summary>
        public RichTextEditorFormatType NewFormat { get; internal set; }

        /// <summary>
        /// Gets the previous format state.
        /// </summary>
        public RichTextEditorFormatType OldFormat { get; internal set; }
    }

    #endregion
}
