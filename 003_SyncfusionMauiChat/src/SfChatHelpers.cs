/*
 * Static helpers for the chat control, sharing no state. One picks bubble corner radii from the
 * message shape, the author side and the list's flow direction. One walks up the element tree to
 * an ancestor of a given type. One reports whether a style under a resource key sets
 * BackgroundColor, searching page, navigation and application resources in turn. One builds a
 * header-less picker popup that sizes to its content.
 */
using System.Linq;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Shapes;

namespace Syncfusion.Maui.Chat
{
    #region SfChat Helpers

    /// <summary>
    /// A class that represents helpers for the <see cref="SfChat"/>.
    /// </summary>
    internal static class SfChatHelpers
    {
        /// <summary>
        /// Gets the border shape for the message.
        /// </summary>
        /// <param name="chat">Chat control whose message shape is used.</param>
        /// <param name="author">Type of author(Incoming or Outgoing).</param>
        /// <param name="cornerRadius">Corner Radius of the message.</param>
        /// <returns>Border shape to be applied for message.</returns>
        internal static CornerRadius GetBorderShape(SfChat chat, string author, double cornerRadius = 8)
        {
            // CornerRadius takes top-left, top-right, bottom-left, bottom-right. TearDrop squares
            // one corner: outgoing left-to-right gives (8,8,8,0) with the default radius, and
            // right-to-left mirrors it to (0,8,8,8). Incoming is the reverse.
            if (chat.MessageShape == MessageShape.TearDrop)
            {
                // The comparison is exact and case-sensitive, so any other string, such as
                // "outgoing", takes the incoming branch.
                if (author.Equals("Outgoing"))
                    return chat.ChatListView.FlowDirection == FlowDirection.RightToLeft ? new CornerRadius(0, cornerRadius, cornerRadius, cornerRadius) : new CornerRadius(cornerRadius, cornerRadius, cornerRadius, 0);
                else
                    return chat.ChatListView.FlowDirection == FlowDirection.RightToLeft ? new CornerRadius(cornerRadius, cornerRadius, cornerRadius, 0) : new CornerRadius(0, cornerRadius, cornerRadius, cornerRadius);
            }
            else if (chat.MessageShape == MessageShape.RoundedRectangle)
            {
                return new CornerRadius(cornerRadius, cornerRadius, cornerRadius, cornerRadius);
            }
            else if (chat.MessageShape == MessageShape.DualTearDrop)
            {
                // DualTearDrop squares top-left and bottom-right whatever the author or flow
                // direction. Any other shape gets all-zero corners.
                return new CornerRadius(0, cornerRadius, cornerRadius, 0);
            }
            else
                return new CornerRadius(0, 0, 0, 0);
        }

        /// <summary>
        /// Walks the Parent chain until an ancestor's exact type equals type, or until an
        /// ancestor's direct base type equals it. Returns null if the chain runs out or the match
        /// is not a View.
        /// </summary>
        internal static View? GetDesiredParent(View child, Type type)
        {
            var parent = child.Parent;

            while (parent != null && parent.GetType() != type)
            {
                parent = parent.Parent;
                // The base-type test runs only after stepping up, so the immediate parent matches
                // only by exact type, and only one level of derivation is accepted.
                if (parent != null && parent.GetType().BaseType == type) break;
            }

            return parent as View;
        }

        /// <summary>
        /// Uses the first window's page. If that page holds the key, only its style is checked, and
        /// the application dictionary is not consulted even when that style lacks BackgroundColor.
        /// </summary>
        internal static bool ShouldApplyBackgroundFromResources(string dataTemplateColorKey)
        {
            Page? page = null;
            var mauiApplication = IPlatformApplication.Current?.Application as Microsoft.Maui.Controls.Application;

            if (mauiApplication != null && mauiApplication.Windows[0] != null)
            {
                page = mauiApplication.Windows[0].Page;
                if (page != null)
                {
                    if (page.Resources.ContainsKey(dataTemplateColorKey))
                    {
                        var styles = page.Resources[dataTemplateColorKey] as Style;
                        if (styles != null && styles.Setters.Any(s => s.Property.PropertyName == "BackgroundColor"))
                        {
                            styles = null;
                            return true;
                        }

                        styles = null;
                    }
                    else if (page.GetType() == typeof(NavigationPage))
                    {
                        var navigationPage = (page as NavigationPage);
                        // When the current page lacks the key, the application dictionary is the
                        // fallback.
                        if (navigationPage != null && navigationPage.CurrentPage.Resources.ContainsKey(dataTemplateColorKey))
                        {
                            var styles = navigationPage.CurrentPage.Resources[dataTemplateColorKey] as Style;
                            if (styles != null && styles.Setters.Any(s => s.Property.PropertyName == "BackgroundColor"))
                            {
                                styles = null;
                                return true;
                            }

                            styles = null;
                        }
                        else if (mauiApplication.Resources.ContainsKey(dataTemplateColorKey))
                        {
                            var styles = mauiApplication.Resources[dataTemplateColorKey] as Style;
                            if (styles != null && styles.Setters.Any(s => s.Property.PropertyName == "BackgroundColor"))
                            {
                                styles = null;
                                return true;
                            }

                            styles = null;
                        }
                    }
                    else if (mauiApplication.Resources.ContainsKey(dataTemplateColorKey))
                    {
                        var styles = mauiApplication.Resources[dataTemplateColorKey] as Style;
                        if (styles != null && styles.Setters.Any(s => s.Property.PropertyName == "BackgroundColor"))
                        {
                            styles = null;
                            return true;
                        }

                        styles = null;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// The caller receives the popup unopened. Without a view, RelativeView stays null while
        /// AlignBottom is still set.
        /// </summary>
        internal static Syncfusion.Maui.Popup.SfPopup GetPickerPopup(View? view = null)
        {
            var popup = new Popup.SfPopup();
            popup.ShowHeader = false;
            popup.AutoSizeMode = Popup.PopupAutoSizeMode.Both;
            popup.RelativeView = view != null ? view : null;
            popup.RelativePosition = Popup.PopupRelativePosition.AlignBottom;
            popup.ShowOverlayAlways = false;
            popup.PopupStyle.CornerRadius = 16;
            popup.PopupStyle.HasShadow = true;

            return popup;
        }
    }
    #endregion
}
