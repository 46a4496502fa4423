/*
 * Builds the action row under a response item: copy and retry sit at the start, like and dislike
 * at the end. Each action is a 40x40 ActionIconView that hosts one icon-font label and is
 * identified by its StyleId. All of these are created in the constructor. SetStyle must run
 * afterwards to hand each action view the assist view's chat and to bind the icon colors. The like
 * and dislike labels bind to the item's IsLiked through converters, so their glyph and color
 * follow the item's liked state.
 */
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using Microsoft.Maui.Devices;
using Syncfusion.Maui.Core;
using Syncfusion.Maui.Core.Internals;
using Syncfusion.Maui.AIAssistView.Helpers;
using Microsoft.Maui;

namespace Syncfusion.Maui.AIAssistView
{
    /// <summary>
    /// Represents the actions view of a response item. 
    /// </summary>
    public sealed class ResponseActionsView : ContentView
    {
        /// <summary>
        /// Set by SetStyle and null before it runs.
        /// </summary>
        private SfAIAssistView? aiAssistView;
        private ActionIconView copyView;
        private ActionIconView retryView;
        private ActionIconView likeView;
        private ActionIconView dislikeView;
        private SfLabel copyLabel;
        private SfLabel retryLabel;
        private SfLabel likeLabel;
        private SfLabel dislikeLabel;
        /// <summary>
        /// Initialize a new instance of <see cref="ResponseActionsView"/>.
        /// </summary>
        public ResponseActionsView()
        {
            SetResponseActionsViewContent();
        }

        /// <summary>
        /// The assist view is dereferenced without a check, so it must not be null. The like and
        /// dislike bindings pass the BindingContext current at this call, in the same slot the
        /// color bindings use for AssistStyle as their source. This method should therefore run
        /// after the item has been assigned.
        /// </summary>
        internal void SetStyle(SfAIAssistView assistView)
        {
            aiAssistView = assistView;

            copyView?.SetProperties(aiAssistView.AssistViewChat);

            retryView?.SetProperties(aiAssistView.AssistViewChat);

            likeView?.SetProperties(aiAssistView.AssistViewChat);

            dislikeView?.SetProperties(aiAssistView.AssistViewChat);

            // Copy and retry use the style's fixed normal icon color; only like and dislike change
            // with the item's state.
            copyLabel?.SetBinding(SfLabel.TextColorProperty, BindingHelper.CreateBinding("NormalActionViewIconColor", (AssistStyle style) => style.NormalActionViewIconColor, null, BindingMode.Default, null, null, aiAssistView.AssistStyle));

            retryLabel?.SetBinding(SfLabel.TextColorProperty, BindingHelper.CreateBinding("NormalActionViewIconColor", (AssistStyle style) => style.NormalActionViewIconColor, null, BindingMode.Default, null, null, aiAssistView.AssistStyle));

            // The color follows IsLiked through a converter, which receives the assist view as its
            // converter parameter.
            likeLabel?.SetBinding(SfLabel.TextColorProperty, BindingHelper.CreateBinding("IsLiked", (AssistItem item) => item.IsLiked, null, BindingMode.Default, new ActionLikeIconColorConverter(), aiAssistView, BindingContext));

            dislikeLabel?.SetBinding(SfLabel.TextColorProperty, BindingHelper.CreateBinding("IsLiked", (AssistItem item) => item.IsLiked, null, BindingMode.Default, new ActionDislikeIconColorConverter(), aiAssistView, BindingContext));

            // The glyph also follows IsLiked: the shared ActionIconConverter gets "Like" or
            // "Dislike" as its parameter to pick an icon set, replacing the glyph assigned in
            // CreateActionIconLabel.
            likeLabel?.SetBinding(SfLabel.TextProperty, BindingHelper.CreateBinding("IsLiked", (AssistItem item) => item.IsLiked, null, BindingMode.Default, new ActionIconConverter(), "Like", BindingContext));

            dislikeLabel?.SetBinding(SfLabel.TextProperty, BindingHelper.CreateBinding("IsLiked", (AssistItem item) => item.IsLiked, null, BindingMode.Default, new ActionIconConverter(), "Dislike", BindingContext));
        }

        /// <summary>
        /// The root grid splits the width into two equal halves. The left group hugs the start edge
        /// with copy and retry 8 units apart, and the right group hugs the end edge with like and
        /// dislike.
        /// </summary>
        private void SetResponseActionsViewContent()
        {
            SfGrid rootGrid = new()
            {
                ColumnDefinitions =
                {
                    new ColumnDefinition { Width = GridLength.Star },
                    new ColumnDefinition { Width = GridLength.Star }
                }
            };
            SfGrid lefGrid = new()
            {
                HorizontalOptions = LayoutOptions.Start,
                ColumnSpacing = 8,
                ColumnDefinitions =
                {
                    new ColumnDefinition { Width = GridLength.Star },
                    new ColumnDefinition { Width = GridLength.Star }
                }
            };

            SfGrid rightGrid = new()
            {
                HorizontalOptions = LayoutOptions.End,
                ColumnDefinitions =
                {
                    new ColumnDefinition { Width = GridLength.Star },
                    new ColumnDefinition { Width = GridLength.Star }
                }
            };

            // Each icon label becomes the only child of its action view, and the fields keep both
            // so SetStyle can reach them.
            copyView = CreateActionView("copy");
            copyLabel = CreateActionIconLabel("\uE7A0");
            copyView.Children.Add(copyLabel);

            retryView = CreateActionView("retry");
            retryLabel = CreateActionIconLabel("\uE7A2");
            retryView.Children.Add(retryLabel);

            likeView = CreateActionView("like");
            likeLabel = CreateActionIconLabel("\uE7A3");
            likeView.Children.Add(likeLabel);

            dislikeView = CreateActionView("dislike");
            dislikeLabel = CreateActionIconLabel("\uE7A4");
            dislikeView.Children.Add(dislikeLabel);

            // Copy and retry fill columns 0 and 1 of the left group, and like and dislike fill
            // columns 0 and 1 of the right group.
            lefGrid.Add(copyView, 0, 0);
            lefGrid.Add(retryView, 1, 0);
            rightGrid.Add(likeView, 0, 0);
            rightGrid.Add(dislikeView, 1, 0);
            rootGrid.Add(lefGrid, 0, 0);
            rootGrid.Add(rightGrid, 1, 0);            
            this.Content = rootGrid;
        }

        /// <summary>
        /// The StyleId marks which of the four actions this view represents.
        /// </summary>
        private ActionIconView CreateActionView(string id)
        {
            ActionIconView actionView = new()
            {
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center,
                HeightRequest = 40,
                WidthRequest = 40,
                StyleId = id
            };

            return actionView;
        }

        /// <summary>
        /// The label matches its 40x40 host and centers the glyph both ways. On WinUI the font is
        /// referenced by file name, then '#', then family name; other platforms use the registered
        /// family name alone.
        /// </summary>
        private SfLabel CreateActionIconLabel(string text)
        {
            SfLabel iconLabel = new()
            {
                Text = text,
                FontSize = 18,
                VerticalTextAlignment = TextAlignment.Center,
                HorizontalTextAlignment = TextAlignment.Center,
                HeightRequest = 40,
                WidthRequest = 40,
                FontFamily = DeviceInfo.Platform == DevicePlatform.WinUI ? "MauiMaterialAssets.ttf#MauiMaterialAssets" : "MauiMaterialAssets"
            };

            return iconLabel;
        }
    }
}
