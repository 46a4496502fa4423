using Syncfusion.Maui.Core;
using Microsoft.Maui.Controls;

namespace Syncfusion.Maui.AIAssistView.Helpers
{
    /// <summary>
    /// This class represents a Syncfusion custom <see cref="SfChipGroup"/> class.
    /// </summary>
    public sealed class AssistViewChipGroup : SfChipGroup
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="AssistViewChipGroup"/> class.
        /// </summary>
        public AssistViewChipGroup()
        {
            // Empty own-type style, so implicit SfChipGroup styles do not apply.
            this.Style = new Style(typeof(AssistViewChipGroup));
        }
    }
}
