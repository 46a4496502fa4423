using System.ComponentModel;
using Syncfusion.Maui.AIAssistView.Helpers;

namespace Syncfusion.Maui.AIAssistView.Internals
{
    public partial class AssistRequestTemplate : SfGrid
    {
        /// <summary>
        /// Method to set the style properties of the request template
        /// </summary>
        protected virtual void SetStyle()
        {
            // With no chat view there is no style source yet; the next AssistView change calls
            // this method again.
            if (AssistView.AssistViewChat == null)
            {
                return;
            }

            requestAuthorView.SetStyle(AssistView, requestAuthorNameLabel);
        }

        /// <summary>
        /// Method to fired whenever the AssistView view property value has been changed
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnRequestTemplatePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // The comparison is an exact, case-sensitive string match on the property name.
            if (e.PropertyName == "AssistView")
            {
                SetStyle();
            }
        }
    }
}
