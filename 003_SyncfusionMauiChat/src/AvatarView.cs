using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using Syncfusion.Maui.Core;

namespace Syncfusion.Maui.Chat
{
    /// <summary>
    /// Represents the Avatar displayed in a chat view.
    /// </summary>
    public sealed class AvatarView : SfAvatarView
    {
        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="AvatarView"/> class.
        /// </summary>
        public AvatarView()
        {
            // Screen readers announce this fixed text for every avatar, whatever picture or
            // initials it shows.
            SemanticProperties.SetDescription(this, "Avatar");
            // A transparent stroke and background keep the badge from drawing any outline or fill
            // over the message list.
            this.Stroke = Colors.Transparent;
            this.Background = Colors.Transparent;
        }

        #endregion
    }
}
