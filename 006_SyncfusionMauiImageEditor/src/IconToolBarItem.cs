/*
 * Draws one image editor toolbar button on a canvas. The button is a vector path icon, a vertical
 * separator, a solid colour circle or a checkered opacity circle, with an optional caption below
 * it. The state setters redraw only when a value changes. OnDraw paints the state backgrounds
 * first, then DrawIcon, then DrawText, which uses the vertical offset that DrawIcon reports. A
 * child SfEffectsView plays a ripple on press. While the effect or its animation is active the
 * state backgrounds are skipped, and the animation-completed handler redraws to bring them back.
 * Theme colours come from dynamic resources bound in the constructor.
 */
using System;
using System.Collections.Generic;

using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Shapes;
using Microsoft.Maui.Controls.Xaml;
using Microsoft.Maui.Graphics;

using Font = Microsoft.Maui.Font;
using Size = Microsoft.Maui.Graphics.Size;
using Color = Microsoft.Maui.Graphics.Color;
using Colors = Microsoft.Maui.Graphics.Colors;
using Rect = Microsoft.Maui.Graphics.Rect;

using Syncfusion.Maui.Core;
using Syncfusion.Maui.Graphics;
using Syncfusion.Maui.Graphics.Internals;
using Syncfusion.Maui.Themes;
using Syncfusion.Maui.Toolbar;
using CanvasExtensions = Syncfusion.Maui.Graphics.Internals.CanvasExtensions;

namespace Syncfusion.Maui.ImageEditor
{
    internal class IconToolBarItem : SfView
    {
        /// <summary>
        /// The backing store for the <see cref="IconHoverBackground"/> property.
        /// </summary>
        internal static readonly BindableProperty IconHoverBackgroundProperty = BindableProperty.Create(
            nameof(IconHoverBackground),
            typeof(Color),
            typeof(IconToolBarItem),
            default(Color),
            BindingMode.TwoWay,
            null,
            OnIconPropertyChanged,
            null,
            null,
            bindable => Color.FromArgb("#1449454f"));
        
        /// <summary>
        /// The backing store for the <see cref="IconSelectionBackground"/> property.
        /// </summary>
        internal static readonly BindableProperty IconSelectionBackgroundProperty =
            BindableProperty.Create(nameof(IconSelectionBackground), typeof(Color), typeof(IconToolBarItem), default(Color),
                BindingMode.TwoWay, defaultValueCreator: (bindable) => Color.FromArgb("#e2dde5"), propertyChanged: OnIconPropertyChanged);

        /// <summary>
        /// The backing store for the IconTextSize property.
        /// </summary>
        internal static readonly BindableProperty IconTextSizeProperty = BindableProperty.Create(
            "IconTextSize",
            typeof(double),
            typeof(IconToolBarItem),
            null,
            BindingMode.TwoWay,
            null,
            OnIconPropertyChanged,
            null,
            null,
            bindable => 12d);

        /// <summary>
        /// The backing store for the <see cref="ColorPaletteSelectionColor"/> property.
        /// </summary>
        internal static readonly BindableProperty ColorPaletteSelectionColorProperty =
            BindableProperty.Create(nameof(ColorPaletteSelectionColor), typeof(Color), typeof(IconToolBarItem), default(Color),
                BindingMode.TwoWay, defaultValueCreator: (bindable) => Color.FromArgb("#6750A4"), propertyChanged: OnIconPropertyChanged);
        
        /// <summary>
        /// The vector icon, drawn translated so that it sits centred above the caption. When it is
        /// null and the item is not a separator, DrawIcon draws a colour or opacity circle instead.
        /// </summary>
        private PathF? pathF;

        /// <summary>
        /// The caption is localized in the constructor. Null or empty means no caption is drawn,
        /// and MeasureContent gives the ripple a circular clip.
        /// </summary>
        private string? text;
        
        private bool isSelected;
    
        private Color iconColor;

        private bool isHovered;

        private bool isKeyboardPressed;

        private SfEffectsView effectsView;

        /// <summary>
        /// Set on Pressed and cleared by RemoveEffect. While it is set, OnDraw skips the selection,
        /// hover and focus backgrounds so they don't show under the ripple.
        /// </summary>
        private bool isEffectApplied;

        /// <summary>
        /// Set when a ripple starts and cleared only by OnEffectsViewAnimationCompleted, so the
        /// backgrounds stay hidden until the animation finishes.
        /// </summary>
        private bool isRippleAnimationRunning;

        private Color textColor;

        private string? name;

        /// <summary>
        /// Built once by GetSemanticsNodesCore and then reused.
        /// </summary>
        private List<SemanticsNode>? semanticsNodes;

        private ImageEditorTextStyle? textStyle;

        /// <summary>
        /// The colour of the bar under the TextColor and TextBackground icons, set through
        /// SetSelectedColor. Transparent or zero alpha draws a checkerboard instead.
        /// </summary>
        private Color textIconRectColor = Colors.Transparent;
        
        /// <summary>
        /// Initialization of ToolBarItem class
        /// </summary>
        /// <param name="pathF"></param>
        /// <param name="iconColor"></param>
        /// <param name="textColor"></param>
        /// <param name="name"></param>
        /// <param name="textStyle"></param>
        /// <param name="text"></param>
        internal IconToolBarItem(PathF? pathF, Color iconColor, Color textColor, string name, ImageEditorTextStyle textStyle, string? text = null)
        {
            // Theme resources are registered on the view first, and only then are the bindable
            // properties bound to their keys.
            ThemeElement.InitializeThemeResources(this, "SfImageEditorTheme");
            SetDynamicResources();
            this.pathF = pathF;
            this.textColor = textColor;
            this.text = text;
            this.iconColor = iconColor;
            this.isSelected = false;
            this.isHovered = false;
            this.name = name;
            AutomationId=this.name;
            this.textStyle = textStyle;
            // Renders the whole item at 85% of its laid-out size.
            this.Scale = 0.85;
            // Canvas drawing is painted beneath the child views, so the ripple from effectsView
            // appears over the icon.
            DrawingOrder = DrawingOrder.BelowContent;

            this.effectsView = new SfEffectsView();
            // The effects view takes no touches itself; ripples start only through ApplyEffect.
            this.effectsView.ShouldIgnoreTouches = true;
            this.effectsView.AnimationCompleted += OnEffectsViewAnimationCompleted;
            this.effectsView.ClipToBounds = true;
            this.Add(this.effectsView);

            SemanticProperties.SetDescription(this, name);

            // The caption is used as a resource key. If the lookup returns null or empty, the raw
            // text is kept.
            if (!string.IsNullOrEmpty(this.text))
            {
                var localizedString = SfImageEditorResources.GetLocalizedString(this.text!);
                this.text = string.IsNullOrEmpty(localizedString) ? this.text : localizedString;
            }

            this.IgnoreSafeArea = true;
        }

        #region Internal properties

        /// <summary>
        /// Gets the HoverBackground of Icon
        /// </summary>
        internal Color IconHoverBackground
        {
            get { return (Color)GetValue(IconHoverBackgroundProperty); }
        }

        /// <summary>
        /// Gets the SelectionColor of Icon
        /// </summary>
        internal Color IconSelectionBackground
        {
            get { return (Color)GetValue(IconSelectionBackgroundProperty); }
        }

        /// <summary>
        /// Gets the selection color of the color palette.
        /// </summary>
        internal Color ColorPaletteSelectionColor
        {
            get { return (Color)GetValue(ColorPaletteSelectionColorProperty); }
        }
        
        /// <summary>
        /// Gets or sets a value indicating whether the icon is selected.
        /// </summary>
        internal bool IsSelected
        {
            get { return isSelected; }
            set
            {
                // Like the other state setters, this returns early on an unchanged value, so
                // repeated assignments cause no redraw.
                if (isSelected == value)
                {
                    return;
                }

                isSelected = value;
                InvalidateDrawable();
            }
        }

        /// <summary>
        /// Colour palette items skip the selection background in OnDraw, because DrawIcon shows
        /// their selection as a ring.
        /// </summary>
        internal bool IsColorIcon { get; set; }

        /// <summary>
        /// When set, the path is stroked 4 units wide instead of filled.
        /// </summary>
        internal bool IsShapeStroke { get; set; }

        /// <summary>
        /// Separators draw a vertical line in DrawIcon and build no semantics node.
        /// </summary>
        internal bool IsSeparator { get; set; }

        internal Color TextColor
        { 
            get { return textColor;  }
            set
            {
                if(textColor == value)
                {
                    return;
                }

                textColor = value;
                InvalidateDrawable();
            }
        }

        internal ImageEditorTextStyle TextStyle
        {
            get { return this.textStyle!; }
        }

        internal Color IconColor
        {
            get
            {
                return iconColor;
            }
            set
            {
                if (iconColor == value)
                {
                    return;
                }

                iconColor = value;

                InvalidateDrawable();
            }
        }

        internal bool IsHovered
        {
            get
            {
                return isHovered;
            }
            set
            {
                if (isHovered == value)
                {
                    return;
                }

                isHovered = value;
                InvalidateDrawable();
            }
        }

        internal bool IsKeyboardPressed
        {
            get
            {
                return isKeyboardPressed;
            }
            set
            {
                if (isKeyboardPressed == value)
                {
                    return;
                }

                isKeyboardPressed = value;
                InvalidateDrawable();
            }
        }

        #endregion

        #region Internal methods

        /// <summary>
        /// Apply effect in toolbar item.
        /// </summary>
        /// <param name="args"></param>
        /// <returns></returns>
        internal IconToolBarItem? ApplyEffect(ToolbarItemTouchInteractionEventArgs args)
        {
            // Returns this item while a touch effect is active and null otherwise. Pressed starts
            // the ripple and returns this. Moved changes nothing. Released after a press clears
            // the effect and returns null. Any other action clears the effect too. Released with
            // no active effect reaches RemoveEffect, which returns at once.
            if (this.isEffectApplied && args.PointerActions == ToolbarItemPointerActions.Released)
            {
                RemoveEffect();
                return null;
            }

            if (args.PointerActions == ToolbarItemPointerActions.Pressed)
            {
                this.isEffectApplied = true;
                this.isRippleAnimationRunning = true;
                this.effectsView.ApplyEffects(SfEffects.Ripple, RippleStartPosition.Touch);
                return this;
            }
            else if (args.PointerActions != ToolbarItemPointerActions.Moved)
            {
                RemoveEffect();
            }

            return this.isEffectApplied ? this : null;
        }

        /// <summary>
        /// Remove applied effect
        /// </summary>
        internal void RemoveEffect()
        {
            // A no-op unless a press applied an effect.
            if (!this.isEffectApplied)
            {
                return;
            }

            this.isEffectApplied = false;
            // isRippleAnimationRunning is left for the AnimationCompleted handler to clear, so
            // backgrounds stay suppressed until that event fires.
            this.effectsView.Reset();
            InvalidateDrawable();
        } 

        #endregion

        internal void SetSelectedColor(Color color)
        {
            // Redraws only when the bar colour actually changes.
            if (textIconRectColor == color)
            {
                return;
            }

            this.textIconRectColor = color;
            InvalidateDrawable();
        }

        #region Private methods

        private static void OnIconPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var toolbarItem = bindable as IconToolBarItem;
            toolbarItem?.InvalidateDrawable();
        }
    
        private void DrawIcon(ICanvas canvas, RectF rect, float textheight, out float yPos)
        {
            // The colour bar is drawn before SaveState, under the icon and outside the translated
            // state below.
            if ((name == "TextColor" || name == "TextBackground") && textIconRectColor != null)
            {
                DrawColorRect(canvas, rect);
            }

            canvas.SaveState();

            yPos = 0;

            // Path fills and swatch circles use IconColor as their fill. Separators and stroked
            // shapes set it as the stroke colour too.
            canvas.FillColor = IconColor;

            if (IsSeparator)
            {
                canvas.StrokeColor = IconColor;
                canvas.StrokeSize = 1f;
                // The line runs the full height of rect at half its width.
                canvas.DrawLine(rect.Width / 2, rect.Y, rect.Width / 2, rect.Bottom);
            }
            else if (pathF != null)
            {
                // Space is reserved for the caption plus a 4-unit gap; with no caption nothing is
                // reserved. Example: a 60×60 rect, path height 24 and text height 12 give 16, so
                // yPos = 30 − (24 + 16) / 2 = 10. Both offsets are clamped at 0.
                textheight = textheight > 0 ? (textheight + 4) : 0;

                var xPos = MathF.Max(0, (rect.Left + rect.Center.X - pathF.Bounds.Center.X));
                yPos = MathF.Max(0, (rect.Top + rect.Center.Y) - ((pathF.Bounds.Height + textheight) / 2f));
                canvas.Translate(xPos, yPos);
                
                if(IsShapeStroke)
                {
                    canvas.StrokeSize = 4;
                    canvas.StrokeColor = IconColor;
                    canvas.DrawPath(pathF);
                }
                else
                {
                    canvas.FillPath(pathF);
                }
            }
            else
            {
                // A transparent IconColor selects the checkered opacity swatch.
                if(IconColor == Colors.Transparent)//Opacity Icon
                {
                    DrawOpacityIcon(canvas, rect);
                }
                else
                { 
                    // For a 50-wide rect, selected draws a ring of radius 17 stroked 5 wide around
                    // a fill of radius 10. Unselected draws a fill of radius 15. Every radius is
                    // clamped to at least 1.
                    if (IsSelected)
                    {
                        canvas.StrokeSize = 5f;
                        canvas.StrokeColor = this.ColorPaletteSelectionColor;
                        canvas.DrawCircle(rect.Center, MathF.Max(1f, rect.Width / 2 - 8));
                        canvas.FillCircle(rect.Center, MathF.Max(1f, rect.Width / 2 - 15));
                    }
                    else
                    {
                        canvas.FillCircle(rect.Center, MathF.Max(1f, rect.Width / 2 - 10));
                    }
                }
            }

            canvas.RestoreState();
         }

        private void DrawColorRect(ICanvas canvas, RectF rect)
        {
            canvas.SaveState();

            // The bar is 20×4, centred horizontally and 15 units below the vertical centre. For a
            // 60×60 rect it starts at (20, 43).
            float textRectXPos = 20;

            float textRectYPos = 4;
            var xPos = (rect.Left + rect.Right - textRectXPos) / 2;
            var yPos = (rect.Top + rect.Bottom - textRectYPos) / 2 + 15;

            if (textIconRectColor == Colors.Transparent || (textIconRectColor != null && textIconRectColor.Alpha == 0))
            {
                double opacityRectSize = 2.5;
                // The checkerboard is 5 high and is positioned using the 4-unit height computed
                // above. 2.5-unit squares give 8 columns by 2 rows.
                textRectYPos = 5;
                int opacityXRows = (int)(textRectXPos / opacityRectSize);
                int opacityYRows = (int)(textRectYPos / opacityRectSize);

                var opacityPF = new PathF();
                canvas.StrokeColor = ToolbarHelper.GetOpacityIconColor();

                for (int x = 0; x < opacityYRows; x++)
                {
                    for (int i = 0; i < opacityXRows; i++)
                    {
                        if ((x + i) % 2 == 0) // Color only alternate squares
                        {
                            canvas.FillColor = ToolbarHelper.GetOpacityIconColor();
                            var opacityXPos = (float)(xPos + (i * opacityRectSize));
                            var opacityYPos = (float)(yPos + (x * opacityRectSize));
                            Rect opacityRect = new Rect(opacityXPos, opacityYPos, opacityRectSize, opacityRectSize);
                            opacityPF.AppendRectangle(opacityRect);
                        }
                    }
                }

                // All the squares are appended to one path, so they are filled in a single call.
                canvas.FillPath(opacityPF);
            }
            else
            {
                canvas.FillColor = textIconRectColor;
                canvas.FillRectangle(xPos, yPos, textRectXPos, textRectYPos);
            }

            canvas.RestoreState();
        }

        private void DrawOpacityIcon(ICanvas canvas, RectF rect)
        {
            // This holds the circle's radius, not an x position.
            float xPos;

            int opacityRectSize = 6;

            if (IsSelected)
            {
                canvas.StrokeSize = 5f;
                canvas.StrokeColor = this.ColorPaletteSelectionColor;
                canvas.DrawCircle(rect.Center, MathF.Max(1f, rect.Width / 2 - 8));
                // When selected, the circle shrinks inside the selection ring and the squares drop
                // from 6 to 4 units.
                xPos = MathF.Max(1f, rect.Width / 2 - 15);
                opacityRectSize = 4;
            }
            else
            {
                xPos = MathF.Max(1f, rect.Width / 2 - 10);
            }

            var xPoint = rect.Center.X;

            // The grid covers the circle's diameter. Example: an unselected 50-wide rect gives
            // radius 15, so 30 / 6 makes 5×5 cells, with the cells where row plus column is even
            // filled.
            int opacityXRows = (int)(((xPos *2)) / opacityRectSize);
            int opacityYRows = (int)(((xPos * 2))/ opacityRectSize);

            var circlePF = new PathF();
            // The circle centre uses rect.Center.X for both coordinates.
            circlePF.AppendCircle(xPoint, xPoint, xPos);
            // The clip trims the square grid to a circle. The SaveState and RestoreState pair in
            // DrawIcon removes the clip afterwards.
            canvas.ClipPath(circlePF);

            var pf=new PathF();
            canvas.FillColor = ToolbarHelper.GetOpacityIconColor();

            for (int x = 0; x < opacityYRows; x++)
            {
                for (int i = 0; i < opacityXRows; i++)
                {
                    if ((x + i) % 2 == 0)
                    {
                        var opacityXPos = (xPoint - xPos) + (i * opacityRectSize);
                        var opacityYPos = (xPoint - xPos) + (x * opacityRectSize);
                        Rect opacityRect = new Rect(opacityXPos, opacityYPos, opacityRectSize, opacityRectSize);
                        pf.AppendRectangle(opacityRect);
                    }
                }
            }

            canvas.FillPath(pf);
        }

        private void DrawText(ICanvas canvas, RectF rect, float textheight, float yPos)
        {
            if (text == null)
            {
                return;
            }

            canvas.SaveState();

            canvas.FontColor = TextColor;

            canvas.FontSize = textheight;

            // The icon offset counts only when a path with height is drawn. Otherwise the caption
            // area starts at the top of rect.
            yPos = pathF?.Bounds.Height > 0 ? yPos : 0;

            // The caption fills the area from the icon's bottom edge to the bottom of rect.
            // Example: yPos 10 and path height 24 in a 60-high rect give a box at y 34 that is 26
            // high, with the text centred in it.
            var textRect = new RectF(0, yPos + (pathF?.Bounds.Height ?? 0), rect.Width, rect.Height - (yPos + (pathF?.Bounds.Height ?? 0)));

            // The item's text style is combined with the computed font size.
            var textStyle = ImageHelper.GetTextStyle(this.textStyle, textheight);

            canvas.DrawText(text!, textRect, HorizontalAlignment.Center, VerticalAlignment.Center, textStyle!, lineBreakMode:LineBreakMode.WordWrap, null);
            canvas.RestoreState();
        }

        private void OnEffectsViewAnimationCompleted(object? sender, EventArgs e)
        {
            this.isRippleAnimationRunning = false;
            // Only selected or hovered items have backgrounds that the ripple suppressed, so only
            // they need a redraw.
            if (this.IsSelected || this.IsHovered)
            {
                InvalidateDrawable();
            }
        }

        protected override void OnDraw(ICanvas canvas, RectF dirtyRect)
        {
            // Nothing is drawn for an empty or negative area.
            if (dirtyRect.Width <= 0 || dirtyRect.Height <= 0)
            {
                return;
            }

            if (!this.isEffectApplied && !isRippleAnimationRunning)
            {
                bool hasText = !string.IsNullOrEmpty(this.text);
                // Backgrounds layer in a fixed order: selection, then hover, then keyboard focus
                // on top.
                if (IsSelected && !IsColorIcon)
                {
                    ToolbarHelper.DrawSelection(canvas, dirtyRect, hasText, this.IconSelectionBackground);
                }

                if (this.IsHovered)
                {
                    ToolbarHelper.DrawHover(canvas, dirtyRect, hasText, this.IconHoverBackground);
                }

                if (this.IsKeyboardPressed)
                {
                    ToolbarHelper.DrawKeyboardFocus(canvas, dirtyRect, hasText, this.IconHoverBackground, this.ColorPaletteSelectionColor);
                }
            }

            // Determine secondary text height (which will be subtracted from height for Icon)
            float textheight = string.IsNullOrEmpty(text)
                              ? 0
                              : (float)ImageHelper.GetTextFontSize(this.TextStyle.FontSize, true);

            // yPos returns the vertical offset the path was translated by, so DrawText can start
            // the caption below the icon.
            DrawIcon(canvas, dirtyRect, textheight, out var yPos);

            if (!string.IsNullOrEmpty(text))
            {
                DrawText(canvas, dirtyRect, textheight, yPos);
            }
        }

        /// <summary>
        /// Measure's the view
        /// </summary>
        /// <param name="widthConstraint"></param>
        /// <param name="heightConstraint"></param>
        /// <returns>Returns size.</returns>
        protected override Size MeasureContent(double widthConstraint, double heightConstraint)
        {
            // Items with no caption get a circular ripple clip sized from the first positive width
            // constraint. It is set only once, because Clip is no longer null afterwards.
            // Captioned items keep the rectangular clip from ClipToBounds.
            if (this.effectsView.Clip == null && string.IsNullOrEmpty(this.text) && widthConstraint > 0 && heightConstraint > 0)
            {
                double radius = widthConstraint / 2;
                this.effectsView.Clip = new EllipseGeometry()
                {
                    Center = new Point(radius, radius),
                    RadiusX = radius,
                    RadiusY = radius
                };
            }

            return base.MeasureContent(widthConstraint, heightConstraint);
        }

        /// <inheritdoc/>
        protected override List<SemanticsNode>? GetSemanticsNodesCore(double width, double height)
        {
            // After the first build the cached list is returned. For a separator the list is never
            // built, so the result stays null.
            if (semanticsNodes?.Count > 0 || IsSeparator)
                return semanticsNodes;

            semanticsNodes = new List<SemanticsNode>(1);
            // The accessible text is the localized item name followed by the localized word for
            // "Button".
            var text = ToolbarHelper.GetLocalizedText(name!);
            SemanticsNode itemNode = new SemanticsNode()
            {
                Bounds = new Rect(0, 0, width, height),
                Text = text + " " + ToolbarHelper.GetLocalizedText("Button")
            };

            semanticsNodes.Add(itemNode);

            return semanticsNodes;
        }

        /// <summary>
        /// Binds the four theme keys to the bindable properties. OnIconPropertyChanged redraws when
        /// a resource value arrives or changes.
        /// </summary>
        private void SetDynamicResources()
        {
            this.SetDynamicResource(IconHoverBackgroundProperty, "SfImageEditorHoverToolbarIconBackground");
            this.SetDynamicResource(IconSelectionBackgroundProperty, "SfImageEditorPressedToolbarIconBackground");
            this.SetDynamicResource(IconTextSizeProperty, "SfImageEditorNormalToolbarTextFontSize");
            this.SetDynamicResource(ColorPaletteSelectionColorProperty, "SfImageEditorFocusedColorPaletteColor");
         }
        #endregion
    }
}
