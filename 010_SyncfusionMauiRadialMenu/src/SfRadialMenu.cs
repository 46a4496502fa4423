/*
 * A floating menu control that shows a center button and, when opened, a rear view whose items are
 * laid out in a radial pattern around it. Bindable properties hold all appearance and behaviour
 * settings, and their change callbacks correct invalid values and then redraw or remeasure the
 * center button or its rear view. Menu entries come from the Items collection, which is mirrored
 * into RadialMenuItems, or from ItemsSource when no such entries exist, and collection change
 * events are forwarded to the rear view. Layout places the center button from Point,
 * CenterButtonPlacement or drag offsets, and the rear view is centered on it. IsOpen drives the
 * expand and collapse animations, with cancellable events, and the isOpen field records whether an
 * open has finished.
 */
using System.Collections;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using Syncfusion.Maui.Core;
using Syncfusion.Maui.Themes;

namespace Syncfusion.Maui.RadialMenu
{
    /// <summary>
    /// The <see cref="SfRadialMenu"/> is a control that allows to display a floating menu
    /// item in a radial pattern view. 
    /// </summary>
    public sealed class SfRadialMenu : Syncfusion.Maui.Core.SfView, IParentThemeElement, IThemeElement
    {
        #region Fields

        /// <summary>
        /// Defines the roundViewSize.
        /// </summary>
        private Size roundViewSize;

        /// <summary>
        /// Defines the actualRoundRect.
        /// </summary>
        internal RectF actualRoundRect;

        /// <summary>
        /// Defines the actualRearViewRect.
        /// </summary>
        internal Rect actualRearViewRect;

        /// <summary>
        /// Defines the isDragged.
        /// </summary>
        internal bool isDragged = false;

        /// <summary>
        /// Defines the dragBeginPoint.
        /// </summary>
        private Point dragBeginPoint;

        /// <summary>
        /// Defines the positionX.
        /// </summary>
        private double positionX;

        /// <summary>
        /// Defines the positionY.
        /// </summary>
        private double positionY;

        /// <summary>
        /// Defines the resultByTwo.
        /// </summary>
        private const int resultByTwo = 2;

        /// <summary>
        /// Defines the circularRearView.
        /// </summary>
        internal RearView circularRearView = null;

        /// <summary>
        /// Defines the centerButtonView.
        /// </summary>
        private RoundButtonView centerButtonView = null;

        /// <summary>
        /// Defines the RadialMenuItems.
        /// </summary>
        internal ObservableCollection<SfRadialMenuItem> RadialMenuItems = null;

        /// <summary>
        /// Defines the defaultCenterButtonStrokeThickness.
        /// </summary>
        private double defaultCenterButtonStrokeThickness = 2.0d;

        /// <summary>
        /// Defines the defaultAnimationDuration.
        /// </summary>
        private int defaultAnimationDuration = 200;

        /// <summary>
        /// Defines the animateCircle.
        /// </summary>
        private double animateCircle;

        /// <summary>
        /// Defines the isBackCancelled.
        /// </summary>
        internal bool isBackCancelled;

        /// <summary>
        /// Defines the isOpen.
        /// </summary>
        internal bool isOpen = false;

        /// <summary>
        /// Defines the CenterButtonTextProperty.
        /// </summary>
        public static readonly BindableProperty CenterButtonTextProperty =
             BindableProperty.Create(nameof(CenterButtonText), typeof(string), typeof(SfRadialMenu), "RadialMenu", defaultBindingMode: BindingMode.Default, propertyChanged: OnTextStylePropertyChanged);

        /// <summary>
        /// Defines the CenterButtonBackTextProperty.
        /// </summary>
        public static readonly BindableProperty CenterButtonBackTextProperty =
               BindableProperty.Create(nameof(CenterButtonBackText), typeof(string), typeof(SfRadialMenu), "Sub Menu", defaultBindingMode: BindingMode.Default, propertyChanged: OnTextStylePropertyChanged);

        /// <summary>
        /// Defines the CenterButtonTextColorProperty.
        /// </summary>
        public static readonly BindableProperty CenterButtonTextColorProperty =
               BindableProperty.Create(nameof(CenterButtonTextColor), typeof(Microsoft.Maui.Graphics.Color), typeof(SfRadialMenu), Microsoft.Maui.Graphics.Color.FromArgb("#1C1B1F"), defaultBindingMode: BindingMode.Default, propertyChanged: OnTextStylePropertyChanged);

        /// <summary>
        /// Defines the CenterButtonBackTextColorProperty.
        /// </summary>
        public static readonly BindableProperty CenterButtonBackTextColorProperty =
               BindableProperty.Create(nameof(CenterButtonBackTextColor), typeof(Microsoft.Maui.Graphics.Color), typeof(SfRadialMenu), Microsoft.Maui.Graphics.Color.FromArgb("#1C1B1F"), defaultBindingMode: BindingMode.Default, propertyChanged: OnTextStylePropertyChanged);

        /// <summary>
        /// Defines the CenterButtonFontFamilyProperty.
        /// </summary>
        public static readonly BindableProperty CenterButtonFontFamilyProperty =
                BindableProperty.Create(nameof(CenterButtonFontFamily), typeof(string), typeof(SfRadialMenu), default(string), defaultBindingMode: BindingMode.Default, propertyChanged: OnTextStylePropertyChanged);

        /// <summary>
        /// Defines the CenterButtonBackFontFamilyProperty.
        /// </summary>
        public static readonly BindableProperty CenterButtonBackFontFamilyProperty =
               BindableProperty.Create(nameof(CenterButtonBackFontFamily), typeof(string), typeof(SfRadialMenu), default(string), defaultBindingMode: BindingMode.Default, propertyChanged: OnTextStylePropertyChanged);

        /// <summary>
        /// Defines the CenterButtonFontSizeProperty.
        /// </summary>
        public static readonly BindableProperty CenterButtonFontSizeProperty =
               BindableProperty.Create(nameof(CenterButtonFontSize), typeof(double), typeof(SfRadialMenu), 14.0, defaultBindingMode: BindingMode.Default, propertyChanged: OnTextStylePropertyChanged);

        /// <summary>
        /// Defines the CenterButtonBackFontSizeProperty.
        /// </summary>
        public static readonly BindableProperty CenterButtonBackFontSizeProperty =
               BindableProperty.Create(nameof(CenterButtonBackFontSize), typeof(double), typeof(SfRadialMenu), 14.0, defaultBindingMode: BindingMode.Default, propertyChanged: OnTextStylePropertyChanged);

        /// <summary>
        /// Defines the CenterButtonFontAttributesProperty.
        /// </summary>
        public static readonly BindableProperty CenterButtonFontAttributesProperty =
               BindableProperty.Create(nameof(CenterButtonFontAttributes), typeof(FontAttributes), typeof(SfRadialMenu), FontAttributes.None, defaultBindingMode: BindingMode.Default, propertyChanged: OnTextStylePropertyChanged);

        /// <summary>
        /// Defines the CenterButtonBackFontAttributesProperty.
        /// </summary>
        public static readonly BindableProperty CenterButtonBackFontAttributesProperty =
               BindableProperty.Create(nameof(CenterButtonBackFontAttributes), typeof(FontAttributes), typeof(SfRadialMenu), FontAttributes.None, defaultBindingMode: BindingMode.Default, propertyChanged: OnTextStylePropertyChanged);

        /// <summary>
        /// Defines the CenterButtonFontAutoScalingEnabledProperty.
        /// </summary>
        public static readonly BindableProperty CenterButtonFontAutoScalingEnabledProperty =
              BindableProperty.Create(nameof(CenterButtonFontAutoScalingEnabled), typeof(bool), typeof(SfRadialMenu), false, BindingMode.OneWay, propertyChanged: OnTextStylePropertyChanged);

        /// <summary>
        /// Defines the CenterButtonBackgroundColorProperty.
        /// </summary>
        public static readonly BindableProperty CenterButtonBackgroundColorProperty =
              BindableProperty.Create(nameof(CenterButtonBackgroundColor), typeof(Microsoft.Maui.Graphics.Color), typeof(SfRadialMenu), Microsoft.Maui.Graphics.Color.FromArgb("#FFFBFE"), defaultBindingMode: BindingMode.Default, propertyChanged: OnCenterButtonBackgroundColorChanged);

        /// <summary>
        /// Defines the CenterButtonViewProperty.
        /// </summary>
        public static readonly BindableProperty CenterButtonViewProperty =
                 BindableProperty.Create(nameof(CenterButtonView), typeof(View), typeof(SfRadialMenu), defaultValue: null, propertyChanged: OnCenterButtonViewChanged);

        /// <summary>
        /// Defines the CenterButtonBackViewProperty.
        /// </summary>
        public static readonly BindableProperty CenterButtonBackViewProperty =
                 BindableProperty.Create(nameof(CenterButtonBackView), typeof(View), typeof(SfRadialMenu), defaultValue: null, propertyChanged: OnCenterButtonBackViewChanged);

        /// <summary>
        /// Defines the CenterButtonRadiusProperty.
        /// </summary>
        public static readonly BindableProperty CenterButtonRadiusProperty =
                BindableProperty.Create(nameof(CenterButtonRadius), typeof(double), typeof(SfRadialMenu), 28.0, BindingMode.Default, null, new BindableProperty.BindingPropertyChangedDelegate(OnCenterButtonRadiusPropertyChanged));

        /// <summary>
        /// Defines the EnableCenterButtonAnimationProperty.
        /// </summary>
        public static readonly BindableProperty EnableCenterButtonAnimationProperty =
              BindableProperty.Create(nameof(EnableCenterButtonAnimation), typeof(bool), typeof(SfRadialMenu), true);

        /// <summary>
        /// Defines the DisplayMemberPathProperty.
        /// </summary>
        public static readonly BindableProperty DisplayMemberPathProperty =
            BindableProperty.Create(nameof(DisplayMemberPath), typeof(string), typeof(SfRadialMenu), string.Empty, BindingMode.Default, null, new BindableProperty.BindingPropertyChangedDelegate(OnDisplayMemberPathChanged));

        /// <summary>
        /// Defines the ItemsSourceProperty.
        /// </summary>
        public static readonly BindableProperty ItemsSourceProperty =
                BindableProperty.Create(nameof(ItemsSource), typeof(IEnumerable<object>), typeof(SfRadialMenu), null, BindingMode.Default, null, new BindableProperty.BindingPropertyChangedDelegate(OnItemsSourcePropertyChanged));

        /// <summary>
        /// Defines the StartAngleProperty.
        /// </summary>
        public static readonly BindableProperty StartAngleProperty =
                BindableProperty.Create(nameof(StartAngle), typeof(double), typeof(SfRadialMenu), 0d, BindingMode.Default, null, new BindableProperty.BindingPropertyChangedDelegate(OnStartAnglePropertyChanged));

        /// <summary>
        /// Defines the RimRadiusProperty.
        /// </summary>
        public static readonly BindableProperty RimRadiusProperty =
            BindableProperty.Create(nameof(RimRadius), typeof(double), typeof(SfRadialMenu), 300.0, propertyChanged: OnRimRadiusPropertyChanged);

        /// <summary>
        /// Defines the SelectionColorProperty.
        /// </summary>
        public static readonly BindableProperty SelectionColorProperty =
            BindableProperty.Create(nameof(SelectionColor), typeof(Microsoft.Maui.Graphics.Color), typeof(SfRadialMenu), Microsoft.Maui.Graphics.Color.FromArgb("#EADDFF"), defaultBindingMode: BindingMode.Default, propertyChanged: OnSelectionColorPropertyChanged);

        /// <summary>
        /// Defines the RimColorProperty.
        /// </summary>
        public static readonly BindableProperty RimColorProperty =
            BindableProperty.Create(nameof(RimColor), typeof(Microsoft.Maui.Graphics.Color), typeof(SfRadialMenu), Microsoft.Maui.Graphics.Color.FromArgb("#F3EDF7"), defaultBindingMode: BindingMode.Default, propertyChanged: OnRimColorPropertyChanged);

        /// <summary>
        /// Defines the SeparatorColorProperty.
        /// </summary>
        public static readonly BindableProperty SeparatorColorProperty =
            BindableProperty.Create(nameof(SeparatorColor), typeof(Microsoft.Maui.Graphics.Color), typeof(SfRadialMenu), Microsoft.Maui.Graphics.Colors.White, defaultBindingMode: BindingMode.Default, propertyChanged: OnSeparatorColorPropertyChanged);

        /// <summary>
        /// Defines the SeparatorThicknessProperty.
        /// </summary>
        public static readonly BindableProperty SeparatorThicknessProperty =
            BindableProperty.Create(nameof(SeparatorThickness), typeof(double), typeof(SfRadialMenu), 2d, BindingMode.Default, null, new BindableProperty.BindingPropertyChangedDelegate(OnSeparatorThicknessPropertyChanged));

        /// <summary>
        /// Defines the ItemsProperty.
        /// </summary>
        public static readonly BindableProperty ItemsProperty =
                BindableProperty.Create(nameof(Items), typeof(RadialMenuItemsCollection), typeof(SfRadialMenu), null, BindingMode.Default, null, new BindableProperty.BindingPropertyChangedDelegate(OnItemsPropertyChanged));

        /// <summary>
        /// Defines the CenterButtonSizeProperty.
        /// </summary>
        public static readonly BindableProperty CenterButtonSizeProperty =
            BindableProperty.Create(nameof(CenterButtonSize), typeof(double), typeof(SfRadialMenu), 56.0, BindingMode.Default, null, new BindableProperty.BindingPropertyChangedDelegate(OnCenterButtonSizePropertyChanged));

        /// <summary>
        /// Defines the CenterButtonStrokeProperty.
        /// </summary>
        public static readonly BindableProperty CenterButtonStrokeProperty =
            BindableProperty.Create(nameof(CenterButtonStroke), typeof(Brush), typeof(SfRadialMenu), new SolidColorBrush { Color = Microsoft.Maui.Graphics.Color.FromArgb("#6750A4") }, BindingMode.Default, null, new BindableProperty.BindingPropertyChangedDelegate(OnStrokeColorPropertyChanged));

        /// <summary>
        /// Defines the CenterButtonStrokeThicknessProperty.
        /// </summary>
        public static readonly BindableProperty CenterButtonStrokeThicknessProperty =
            BindableProperty.Create(nameof(CenterButtonStrokeThickness), typeof(double), typeof(SfRadialMenu), 2d, BindingMode.Default, null, new BindableProperty.BindingPropertyChangedDelegate(OnStrokeThicknessPropertyChanged));

        /// <summary>
        /// Defines the CenterButtonPlacementProperty.
        /// </summary>
        internal static readonly BindableProperty CenterButtonPlacementProperty =
            BindableProperty.Create(nameof(CenterButtonPlacement), typeof(CenterButtonPlacement), typeof(SfRadialMenu), CenterButtonPlacement.Center, BindingMode.Default, null, new BindableProperty.BindingPropertyChangedDelegate(OnCenterButtonPlacementChanged));

        /// <summary>
        /// Defines the PointProperty.
        /// </summary>
        public static readonly BindableProperty PointProperty =
            BindableProperty.Create(nameof(Point), typeof(Point), typeof(SfRadialMenu), Point.Zero, BindingMode.Default, null, new BindableProperty.BindingPropertyChangedDelegate(OnPointPropertyChanged));

        /// <summary>
        /// Defines the IsDragEnabledProperty.
        /// </summary>
        public static readonly BindableProperty IsDragEnabledProperty =
             BindableProperty.Create(nameof(IsDragEnabled), typeof(bool), typeof(SfRadialMenu), true, BindingMode.Default, null, new BindableProperty.BindingPropertyChangedDelegate(OnDragEnabledPropertyChanged));

        /// <summary>
        /// Defines the IsOpenProperty.
        /// </summary>
        public static readonly BindableProperty IsOpenProperty =
                 BindableProperty.Create(nameof(IsOpen), typeof(bool), typeof(SfRadialMenu), false, BindingMode.TwoWay, null, new BindableProperty.BindingPropertyChangedDelegate(OnIsOpenPropertyChanged));

        /// <summary>
        /// Defines the VisibleSegmentsCountProperty.
        /// </summary>
        public static readonly BindableProperty VisibleSegmentsCountProperty =
                 BindableProperty.Create(nameof(VisibleSegmentsCount), typeof(int), typeof(SfRadialMenu), 10, propertyChanged: OnVisibleSegmentsPropertyChanged);

        /// <summary>
        /// Defines the LayoutTypeProperty.
        /// </summary>
        public static readonly BindableProperty LayoutTypeProperty =
                BindableProperty.Create(nameof(LayoutType), typeof(LayoutType), typeof(SfRadialMenu), Syncfusion.Maui.RadialMenu.LayoutType.Default, propertyChanged: OnLayoutPropertyChanged);

        /// <summary>
        /// Defines the ItemTemplateProperty.
        /// </summary>
        public static readonly BindableProperty ItemTemplateProperty =
                BindableProperty.Create(nameof(ItemTemplate), typeof(DataTemplate), typeof(SfRadialMenu), null, BindingMode.Default, null, new BindableProperty.BindingPropertyChangedDelegate(OnItemTemplatePropertyChanged));

        /// <summary>
        /// Defines the ItemHeightProperty.
        /// </summary>
        public static readonly BindableProperty ItemHeightProperty =
                BindableProperty.Create(nameof(ItemHeight), typeof(double), typeof(SfRadialMenu), 40d, BindingMode.Default, null, new BindableProperty.BindingPropertyChangedDelegate(OnItemHeightPropertyChanged));

        /// <summary>
        /// Defines the ItemWidthProperty.
        /// </summary>
        public static readonly BindableProperty ItemWidthProperty =
                BindableProperty.Create(nameof(ItemWidth), typeof(double), typeof(SfRadialMenu), 40d, BindingMode.Default, null, new BindableProperty.BindingPropertyChangedDelegate(OnItemWidthPropertyChanged));

        /// <summary>
        /// Defines the AnimationDurationProperty.
        /// </summary>
        public static readonly BindableProperty AnimationDurationProperty =
                BindableProperty.Create(nameof(AnimationDuration), typeof(int), typeof(SfRadialMenu), 200, BindingMode.Default, null, new BindableProperty.BindingPropertyChangedDelegate(OnAnimationDurationPropertyChanged));

        /// <summary>
        /// Defines the EnableRotationProperty.
        /// </summary>
        public static readonly BindableProperty EnableRotationProperty =
                BindableProperty.Create(nameof(EnableRotation), typeof(bool), typeof(SfRadialMenu), true);

        /// <summary>
        /// Defines the EndAngleProperty.
        /// </summary>
        internal static readonly BindableProperty EndAngleProperty =
                BindableProperty.Create(nameof(EndAngle), typeof(double), typeof(SfRadialMenu), 360d);

        /// <summary>
        /// Defines the ImageMemberPathProperty.
        /// </summary>
        public static readonly BindableProperty ImageMemberPathProperty =
                BindableProperty.Create("ImageMemberPath", typeof(string), typeof(SfRadialMenu), string.Empty);

        /// <summary>
        /// Shared callback for every center button text, color, font and auto scaling property. It
        /// checks both font sizes on any of these changes, not only the one that changed, and puts
        /// a zero or negative size back to 14.
        /// </summary>
        private static void OnTextStylePropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            // Other bindable types are ignored, so the static callback only acts on a menu
            // instance.
            if (bindable is SfRadialMenu radialMenu)
            {
                // Setting the size from inside its own callback raises the callback once more with
                // 14. Setting -3 therefore becomes 14, the nested call passes both checks, and the
                // center button is redrawn twice.
                if (radialMenu.CenterButtonFontSize <= 0)
                    radialMenu.CenterButtonFontSize = 14;

                if (radialMenu.CenterButtonBackFontSize <= 0)
                    radialMenu.CenterButtonBackFontSize = 14;
                // Only the center button drawing is refreshed here, and the control is not
                // remeasured, so text changes never alter the measured size.
                radialMenu.CenterButtonInvalidate();
            }
        }

        /// <summary>
        /// Defines the OnCenterButtonBackgroundColorChanged.
        /// </summary>
        /// <param name="bindable">The bindable<see cref="BindableObject"/>.</param>
        /// <param name="oldValue">The oldValue<see cref="object"/>.</param>
        /// <param name="newValue">The newValue<see cref="object"/>.</param>
        private static void OnCenterButtonBackgroundColorChanged(BindableObject bindable, object oldValue, object newValue)
        {
            // A background color change needs only a center button redraw, since it affects
            // neither size nor position.
            if (bindable is SfRadialMenu circularMenu)
            {
                // Same helper that most center button callbacks use, which does nothing while
                // centerButtonView is null.
                circularMenu.CenterButtonInvalidate();
            }
        }

        /// <summary>
        /// Defines the OnDragEnabledPropertyChanged.
        /// </summary>
        /// <param name="bindable">The bindable<see cref="BindableObject"/>.</param>
        /// <param name="oldValue">The oldValue<see cref="object"/>.</param>
        /// <param name="newValue">The newValue<see cref="object"/>.</param>
        private static void OnDragEnabledPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            // Toggling drag support only requests a center button redraw, and nothing here starts
            // or stops a drag in progress.
            if (bindable is SfRadialMenu circularMenu)
            {
                circularMenu.CenterButtonInvalidate();
            }
        }

        /// <summary>
        /// Defines the OnCenterButtonViewChanged.
        /// </summary>
        /// <param name="bindable">The bindable<see cref="BindableObject"/>.</param>
        /// <param name="oldValue">The oldValue<see cref="object"/>.</param>
        /// <param name="newValue">The newValue<see cref="object"/>.</param>
        private static void OnCenterButtonViewChanged(BindableObject bindable, object oldValue, object newValue)
        {
            // Old and new views are both passed on so the center button can swap one for the
            // other. The casts accept null because the property defaults to null.
            if (bindable is SfRadialMenu sfRadialMenu)
            {
                // centerButtonView is null until InitializeMenuElements runs in the constructor,
                // and the null-conditionals make a change arriving before then do nothing.
                sfRadialMenu?.centerButtonView?.UpdateCenterView((View)oldValue, (View)newValue);
                // A redraw follows the swap so the new content shows without waiting for another
                // invalidation.
                sfRadialMenu?.centerButtonView?.Invalidate();
            }
        }

        /// <summary>
        /// Defines the OnCenterButtonBackViewChanged.
        /// </summary>
        /// <param name="bindable">The bindable<see cref="BindableObject"/>.</param>
        /// <param name="oldValue">The oldValue<see cref="object"/>.</param>
        /// <param name="newValue">The newValue<see cref="object"/>.</param>
        private static void OnCenterButtonBackViewChanged(BindableObject bindable, object oldValue, object newValue)
        {
            // The back view goes through the same UpdateCenterView call as CenterButtonView, with
            // the old and new values passed as they are.
            if (bindable is SfRadialMenu sfRadialMenu)
            {
                sfRadialMenu?.centerButtonView?.UpdateCenterView((View)oldValue, (View)newValue);
                // The redraw runs even when both old and new values are null.
                sfRadialMenu?.centerButtonView?.Invalidate();
            }
        }

        /// <summary>
        /// Defines the OnCenterButtonRadiusPropertyChanged.
        /// </summary>
        /// <param name="bindable">The bindable<see cref="BindableObject"/>.</param>
        /// <param name="oldValue">The oldValue<see cref="object"/>.</param>
        /// <param name="newValue">The newValue<see cref="object"/>.</param>
        private static void OnCenterButtonRadiusPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            // A radius change only redraws the center button and does not trigger a new measure.
            if (bindable is SfRadialMenu sfRadialMenu)
                sfRadialMenu.CenterButtonInvalidate();
        }

        /// <summary>
        /// Defines the OnStartAnglePropertyChanged.
        /// </summary>
        /// <param name="bindable">The bindable<see cref="BindableObject"/>.</param>
        /// <param name="oldValue">The oldValue<see cref="object"/>.</param>
        /// <param name="newValue">The newValue<see cref="object"/>.</param>
        private static void OnStartAnglePropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            // A start angle change has an effect only once the rear view exists; before that it is
            // stored and nothing is refreshed.
            if (bindable is SfRadialMenu circularMenu)
            {
                if (circularMenu.centerButtonView?.rearView != null)
                {
                    // The control is remeasured and the rear view redrawn so the items are drawn
                    // again from the new angle.
                    circularMenu.InvalidateMeasure();
                    circularMenu.centerButtonView?.rearView?.Invalidate();
                }
            }
        }

        /// <summary>
        /// Defines the OnDisplayMemberPathChanged.
        /// </summary>
        /// <param name="bindable">The bindable<see cref="BindableObject"/>.</param>
        /// <param name="oldValue">The oldValue<see cref="object"/>.</param>
        /// <param name="newValue">The newValue<see cref="object"/>.</param>
        private static void OnDisplayMemberPathChanged(BindableObject bindable, object oldValue, object newValue)
        {
            // A new display member path needs the item views rebuilt from the source, so it uses
            // the same clear, reinitialize and redraw path as an ItemTemplate change.
            if (bindable is SfRadialMenu circularMenu)
            {
                circularMenu.UpdatePropertyChanged(circularMenu);
            }
        }

        /// <summary>
        /// Defines the OnItemsPropertyChanged.
        /// </summary>
        /// <param name="bindable">The bindable<see cref="BindableObject"/>.</param>
        /// <param name="oldValue">The oldValue<see cref="object"/>.</param>
        /// <param name="newValue">The newValue<see cref="object"/>.</param>
        private static void OnItemsPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            // Replacing the Items collection goes to UpdateItems, which clears the old entries,
            // mirrors the new ones and subscribes to the new collection's changes.
            if (bindable is SfRadialMenu circularMenu)
            {
                circularMenu.UpdateItems(circularMenu, oldValue, newValue);
            }
        }

        /// <summary>
        /// Defines the OnItemsSourcePropertyChanged.
        /// </summary>
        /// <param name="bindable">The bindable<see cref="BindableObject"/>.</param>
        /// <param name="oldValue">The oldValue<see cref="object"/>.</param>
        /// <param name="newValue">The newValue<see cref="object"/>.</param>
        private static void OnItemsSourcePropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            // ItemsSource is applied only once the center button exists, and only while no
            // Items-based entries are held in RadialMenuItems.
            if (bindable is SfRadialMenu circularMenu && circularMenu.centerButtonView != null)
            {
                // RadialMenuItems may be null, for example after ClearItemsAndInvalidate, or
                // empty, as after construction; either state lets ItemsSource take effect. If it
                // holds entries, the new source is stored but not shown.
                if (circularMenu.RadialMenuItems?.Count == 0 || circularMenu.RadialMenuItems == null)
                {
                    // Subscribes to the current ItemsSource if it raises collection changes. The
                    // remove before the add keeps repeated calls on the same collection from
                    // attaching the handler twice.
                    circularMenu.ResetCollectionChangedSubscription();

                    // A null old value means no source was set before, so the rear view is
                    // initialized from the source before the circular rear view is set up and then
                    // redrawn.
                    if (oldValue == null)
                    {
                        // The rear view call runs before InitializeCircularRearView, so if the
                        // rear view does not exist yet, the null-conditional skips it.
                        circularMenu.centerButtonView.rearView?.InitializeRadialMenuItemsSource();
                        circularMenu.centerButtonView.InitializeCircularRearView();
                        circularMenu.centerButtonView.rearView?.Invalidate();
                    }
                    else
                    {
                        // For a replaced source, totals and item views from the previous source
                        // are cleared before the new source is read, so old and new entries are
                        // not mixed.
                        circularMenu.centerButtonView.rearView?.ClearTotalItems();
                        circularMenu.centerButtonView.rearView?.ClearRadialItemsView();
                        circularMenu.centerButtonView.rearView?.InitializeRadialMenuItemsSource();
                        circularMenu.centerButtonView.rearView?.Invalidate();
                    }
                }
            }
        }

        /// <summary>
        /// Defines the OnItemHeightPropertyChanged.
        /// </summary>
        /// <param name="bindable">The bindable<see cref="BindableObject"/>.</param>
        /// <param name="oldValue">The oldValue<see cref="object"/>.</param>
        /// <param name="newValue">The newValue<see cref="object"/>.</param>
        private static void OnItemHeightPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            // A negative height is replaced with the 40 default, while zero is accepted. For
            // example, -5 becomes 40, and the nested callback then passes this check.
            if (bindable is SfRadialMenu circularMenu)
            {
                if (circularMenu.ItemHeight < 0)
                {
                    circularMenu.ItemHeight = 40;
                }

                // Both the rear view drawing and its child item views are refreshed, because item
                // size affects the child views as well as the painted rim.
                circularMenu.centerButtonView?.rearView?.Invalidate();
                circularMenu.centerButtonView?.rearView?.InvalidateChildView();
            }
        }

        /// <summary>
        /// Defines the OnItemWidthPropertyChanged.
        /// </summary>
        /// <param name="bindable">The bindable<see cref="BindableObject"/>.</param>
        /// <param name="oldValue">The oldValue<see cref="object"/>.</param>
        /// <param name="newValue">The newValue<see cref="object"/>.</param>
        private static void OnItemWidthPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            // Mirrors the height rule: a negative width becomes 40 and zero is kept. The reset
            // raises this callback again before the redraw below.
            if (bindable is SfRadialMenu circularMenu)
            {
                if (circularMenu.ItemWidth < 0)
                {
                    circularMenu.ItemWidth = 40;
                }

                // The rear view and its child views are refreshed in the same order as for a
                // height change.
                circularMenu.centerButtonView?.rearView?.Invalidate();
                circularMenu.centerButtonView?.rearView?.InvalidateChildView();
            }
        }

        /// <summary>
        /// Defines the IsEnabledProperty.
        /// </summary>
        public static readonly BindableProperty IsEnabledProperty =
            BindableProperty.Create(nameof(IsEnabled), typeof(bool), typeof(SfRadialMenu), true, BindingMode.Default, null, new BindableProperty.BindingPropertyChangedDelegate(OnIsEnabledPropertyChanged));

        /// <summary>
        /// Defines the OnIsEnabledPropertyChanged.
        /// </summary>
        /// <param name="bindable">The bindable<see cref="BindableObject"/>.</param>
        /// <param name="oldValue">The oldValue<see cref="object"/>.</param>
        /// <param name="newValue">The newValue<see cref="object"/>.</param>
        private static void OnIsEnabledPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            // The control's own IsEnabled property is passed on through OnEnabledPropertyChanged,
            // which also sets the inherited base value and redraws every visible part.
            if (bindable is SfRadialMenu circularMenu)
            {
                circularMenu.OnEnabledPropertyChanged((bool)newValue, circularMenu);
            }
        }

        /// <summary>
        /// Defines the OnCenterButtonPlacementChanged.
        /// </summary>
        /// <param name="bindable">The bindable<see cref="BindableObject"/>.</param>
        /// <param name="oldValue">The oldValue<see cref="object"/>.</param>
        /// <param name="newValue">The newValue<see cref="object"/>.</param>
        private static void OnCenterButtonPlacementChanged(BindableObject bindable, object oldValue, object newValue)
        {
            // Placement changes the center button position chosen in GetRoundButtonRect, so the
            // control is remeasured as well as redrawn.
            if (bindable is SfRadialMenu circularMenu)
            {
                circularMenu.InvalidateMeasure();
                circularMenu.centerButtonView?.InvalidateDrawable();
            }
        }

        /// <summary>
        /// Defines the OnPointPropertyChanged.
        /// </summary>
        /// <param name="bindable">The bindable<see cref="BindableObject"/>.</param>
        /// <param name="oldValue">The oldValue<see cref="object"/>.</param>
        /// <param name="newValue">The newValue<see cref="object"/>.</param>
        private static void OnPointPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            // Point is read by GetRoundButtonRect during arrange, so a change triggers a remeasure
            // and a rear view layout pass.
            if (bindable is SfRadialMenu circularMenu)
            {
                circularMenu.InvalidateMeasure();
                circularMenu.centerButtonView?.rearView?.InvalidateLayout();
            }
        }

        /// <summary>
        /// Defines the OnIsOpenPropertyChanged.
        /// </summary>
        /// <param name="bindable">The bindable<see cref="BindableObject"/>.</param>
        /// <param name="oldValue">The oldValue<see cref="object"/>.</param>
        /// <param name="newValue">The newValue<see cref="object"/>.</param>
        private static void OnIsOpenPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            // Any value other than true, including false, collapses the menu. ExpandView and
            // CollapseView are async void, so this callback returns before the animation ends.
            if (bindable is SfRadialMenu radialMenu)
            {
                // If a handler cancels Opening, ExpandView sets IsOpen back to false, which
                // re-enters here and calls CollapseView. That call does nothing because isOpen is
                // still false.
                if ((newValue is bool) && ((bool)newValue))
                {
                    radialMenu.ExpandView();
                }
                else
                {
                    // Likewise, a cancelled Closing sets IsOpen back to true, and the resulting
                    // ExpandView call does nothing because isOpen is still true.
                    radialMenu.CollapseView();
                }
            }
        }

        /// <summary>
        /// Defines the OnCenterButtonSizePropertyChanged.
        /// </summary>
        /// <param name="bindable">The bindable<see cref="BindableObject"/>.</param>
        /// <param name="oldValue">The oldValue<see cref="object"/>.</param>
        /// <param name="newValue">The newValue<see cref="object"/>.</param>
        private static void OnCenterButtonSizePropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            // A zero or negative size is reset to the 56 default. The nested callback raised by
            // that reset remeasures too, so the work below runs twice.
            if (bindable is SfRadialMenu circularMenu)
            {
                if (circularMenu.CenterButtonSize <= 0)
                    circularMenu.CenterButtonSize = 56;
                // MeasureContent measures the center button with CenterButtonSize on both axes, so
                // a new size needs a fresh measure as well as a redraw.
                circularMenu.InvalidateMeasure();
                circularMenu.CenterButtonInvalidate();
            }
        }

        /// <summary>
        /// Defines the OnStrokeColorPropertyChanged.
        /// </summary>
        /// <param name="bindable">The bindable<see cref="BindableObject"/>.</param>
        /// <param name="oldValue">The oldValue<see cref="object"/>.</param>
        /// <param name="newValue">The newValue<see cref="object"/>.</param>
        private static void OnStrokeColorPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            // Only a redraw is needed, since the stroke brush affects neither size nor position.
            if (bindable is SfRadialMenu circularMenu)
            {
                circularMenu.CenterButtonInvalidate();
            }
        }

        /// <summary>
        /// Defines the OnStrokeThicknessPropertyChanged.
        /// </summary>
        /// <param name="bindable">The bindable<see cref="BindableObject"/>.</param>
        /// <param name="oldValue">The oldValue<see cref="object"/>.</param>
        /// <param name="newValue">The newValue<see cref="object"/>.</param>
        private static void OnStrokeThicknessPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            // Negative thickness falls back to defaultCenterButtonStrokeThickness, which is 2.0,
            // while zero is kept. The check reads newValue directly instead of the property.
            if (bindable is SfRadialMenu circularMenu)
            {
                if ((double)newValue < 0)
                {
                    circularMenu.CenterButtonStrokeThickness = circularMenu.defaultCenterButtonStrokeThickness;
                }

                // The redraw runs in both the outer and the nested call when the value was reset.
                circularMenu.CenterButtonInvalidate();
            }
        }

        /// <summary>
        /// Defines the OnRimRadiusPropertyChanged.
        /// </summary>
        /// <param name="bindable">The bindable<see cref="BindableObject"/>.</param>
        /// <param name="oldValue">The oldValue<see cref="object"/>.</param>
        /// <param name="newValue">The newValue<see cref="object"/>.</param>
        private static void OnRimRadiusPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            // A negative radius becomes the 300 default and zero is accepted. Only the rear view
            // is redrawn, and the control is not remeasured.
            if (bindable is SfRadialMenu circularMenu)
            {
                if (circularMenu.RimRadius < 0)
                {
                    circularMenu.RimRadius = 300;
                }

                circularMenu.centerButtonView?.rearView?.Invalidate();
            }
        }

        /// <summary>
        /// Defines the OnSelectionColorPropertyChanged.
        /// </summary>
        /// <param name="bindable">The bindable<see cref="BindableObject"/>.</param>
        /// <param name="oldValue">The oldValue<see cref="object"/>.</param>
        /// <param name="newValue">The newValue<see cref="object"/>.</param>
        private static void OnSelectionColorPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            // Selection color is applied only when the rear view paints, so a draw invalidation is
            // enough.
            if (bindable is SfRadialMenu circularMenu)
            {
                circularMenu.centerButtonView?.rearView?.InvalidateDraw();
            }
        }

        /// <summary>
        /// Defines the OnRimColorPropertyChanged.
        /// </summary>
        /// <param name="bindable">The bindable<see cref="BindableObject"/>.</param>
        /// <param name="oldValue">The oldValue<see cref="object"/>.</param>
        /// <param name="newValue">The newValue<see cref="object"/>.</param>
        private static void OnRimColorPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            // Rim color changes follow the same draw-only path as the selection color.
            if (bindable is SfRadialMenu circularMenu)
            {
                circularMenu.centerButtonView?.rearView?.InvalidateDraw();
            }
        }

        /// <summary>
        /// Defines the OnSeparatorColorPropertyChanged.
        /// </summary>
        /// <param name="bindable">The bindable<see cref="BindableObject"/>.</param>
        /// <param name="oldValue">The oldValue<see cref="object"/>.</param>
        /// <param name="newValue">The newValue<see cref="object"/>.</param>
        private static void OnSeparatorColorPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            // Separator color is repainted through the same draw invalidation.
            if (bindable is SfRadialMenu circularMenu)
            {
                circularMenu.centerButtonView?.rearView?.InvalidateDraw();
            }
        }

        /// <summary>
        /// Defines the OnSeparatorThicknessPropertyChanged.
        /// </summary>
        /// <param name="bindable">The bindable<see cref="BindableObject"/>.</param>
        /// <param name="oldValue">The oldValue<see cref="object"/>.</param>
        /// <param name="newValue">The newValue<see cref="object"/>.</param>
        private static void OnSeparatorThicknessPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            // Separator thickness has no range check here, so any value, including negatives,
            // reaches the rear view's next draw.
            if (bindable is SfRadialMenu circularMenu)
            {
                circularMenu.centerButtonView?.rearView?.InvalidateDraw();
            }
        }

        /// <summary>
        /// Defines the OnItemTemplatePropertyChanged.
        /// </summary>
        /// <param name="bindable">The bindable<see cref="BindableObject"/>.</param>
        /// <param name="oldValue">The oldValue<see cref="object"/>.</param>
        /// <param name="newValue">The newValue<see cref="object"/>.</param>
        private static void OnItemTemplatePropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            // A new template needs existing item views discarded and rebuilt, which
            // UpdatePropertyChanged does.
            if (bindable is SfRadialMenu circularMenu)
            {
                circularMenu.UpdatePropertyChanged(circularMenu);
            }
        }

        /// <summary>
        /// Defines the OnVisibleSegmentsPropertyChanged.
        /// </summary>
        /// <param name="bindable">The bindable<see cref="BindableObject"/>.</param>
        /// <param name="oldValue">The oldValue<see cref="object"/>.</param>
        /// <param name="newValue">The newValue<see cref="object"/>.</param>
        private static void OnVisibleSegmentsPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            // The visible segment count is acted on only in the Custom layout. In the Default
            // layout a change is stored but triggers no update until LayoutType changes.
            if (bindable is SfRadialMenu circularMenu)
            {
                // The count has no range check, so zero or negative values are passed through as
                // set.
                if (circularMenu.LayoutType == LayoutType.Custom)
                {
                    circularMenu.centerButtonView?.rearView?.UpdateLayoutAndVisibleSegments();
                }
            }
        }

        /// <summary>
        /// Defines the OnLayoutPropertyChanged.
        /// </summary>
        /// <param name="bindable">The bindable<see cref="BindableObject"/>.</param>
        /// <param name="oldValue">The oldValue<see cref="object"/>.</param>
        /// <param name="newValue">The newValue<see cref="object"/>.</param>
        private static void OnLayoutPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            // A layout type change always refreshes the layout and segments, which also applies
            // any count set earlier while the layout was Default.
            if (bindable is SfRadialMenu circularMenu)
            {
                circularMenu.centerButtonView?.rearView?.UpdateLayoutAndVisibleSegments();
            }
        }

        /// <summary>
        /// Defines the OnAnimationDurationPropertyChanged.
        /// </summary>
        /// <param name="bindable">The bindable<see cref="BindableObject"/>.</param>
        /// <param name="oldValue">The oldValue<see cref="object"/>.</param>
        /// <param name="newValue">The newValue<see cref="object"/>.</param>
        private static void OnAnimationDurationPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            // Negative durations fall back to defaultAnimationDuration, which is 200, while zero
            // is kept. Every animation casts the duration to uint, where -1 would otherwise become
            // 4294967295.
            if (bindable is SfRadialMenu circularMenu)
            {
                if ((int)newValue < 0)
                {
                    circularMenu.AnimationDuration = circularMenu.defaultAnimationDuration;
                }
            }
        }

        /// <summary>
        /// Gets or sets the CenterButtonText.
        /// </summary>
        public string CenterButtonText
        {
            get { return (string)GetValue(CenterButtonTextProperty); }
            set { SetValue(CenterButtonTextProperty, value); }
        }

        /// <summary>
        /// Gets or sets the CenterButtonBackText.
        /// </summary>
        public string CenterButtonBackText
        {
            get { return (string)GetValue(CenterButtonBackTextProperty); }
            set { SetValue(CenterButtonBackTextProperty, value); }
        }

        /// <summary>
        /// Gets or sets the CenterButtonTextColor.
        /// </summary>
        public Microsoft.Maui.Graphics.Color CenterButtonTextColor
        {
            get { return (Microsoft.Maui.Graphics.Color)GetValue(CenterButtonTextColorProperty); }
            set { SetValue(CenterButtonTextColorProperty, value); }
        }

        /// <summary>
        /// Gets or sets the CenterButtonBackTextColor.
        /// </summary>
        public Microsoft.Maui.Graphics.Color CenterButtonBackTextColor
        {
            get { return (Microsoft.Maui.Graphics.Color)GetValue(CenterButtonBackTextColorProperty); }
            set { SetValue(CenterButtonBackTextColorProperty, value); }
        }

        /// <summary>
        /// Gets or sets the CenterButtonFontAttributes.
        /// </summary>
        public FontAttributes CenterButtonFontAttributes
        {
            get { return (FontAttributes)GetValue(CenterButtonFontAttributesProperty); }
            set { SetValue(CenterButtonFontAttributesProperty, value); }
        }

        /// <summary>
        /// Gets or sets the CenterButtonBackFontAttributes.
        /// </summary>
        public FontAttributes CenterButtonBackFontAttributes
        {
            get { return (FontAttributes)GetValue(CenterButtonBackFontAttributesProperty); }
            set { SetValue(CenterButtonBackFontAttributesProperty, value); }
        }

        /// <summary>
        /// Gets or sets the CenterButtonFontAutoScalingEnabled.
        /// </summary>
        public bool CenterButtonFontAutoScalingEnabled
        {
            get { return (bool)GetValue(CenterButtonFontAutoScalingEnabledProperty); }
            set { SetValue(CenterButtonFontAutoScalingEnabledProperty, value); }
        }

        /// <summary>
        /// Gets or sets the CenterButtonBackFontFamily.
        /// </summary>
        public string CenterButtonBackFontFamily
        {
            get { return (string)GetValue(CenterButtonBackFontFamilyProperty); }
            set { SetValue(CenterButtonBackFontFamilyProperty, value); }
        }

        /// <summary>
        /// Gets or sets the CenterButtonFontFamily.
        /// </summary>
        public string CenterButtonFontFamily
        {
            get { return (string)GetValue(CenterButtonFontFamilyProperty); }
            set { SetValue(CenterButtonFontFamilyProperty, value); }
        }

        /// <summary>
        /// Gets or sets the CenterButtonBackFontSize.
        /// </summary>
        [TypeConverter(typeof(FontSizeConverter))]
        public double CenterButtonBackFontSize
        {
            get { return (double)GetValue(CenterButtonBackFontSizeProperty); }
            set { SetValue(CenterButtonBackFontSizeProperty, value); }
        }

        /// <summary>
        /// Gets or sets the CenterButtonFontSize.
        /// </summary>
        [TypeConverter(typeof(FontSizeConverter))]
        public double CenterButtonFontSize
        {
            get { return (double)GetValue(CenterButtonFontSizeProperty); }
            set { SetValue(CenterButtonFontSizeProperty, value); }
        }

        /// <summary>
        /// Gets or sets the CenterButtonSize.
        /// </summary>
        public double CenterButtonSize
        {
            get { return (double)GetValue(CenterButtonSizeProperty); }
            set { SetValue(CenterButtonSizeProperty, value); }
        }

        /// <summary>
        /// Gets or sets the Brush.
        /// </summary>
        public Brush CenterButtonStroke
        {
            get { return (Brush)GetValue(CenterButtonStrokeProperty); }
            set { SetValue(CenterButtonStrokeProperty, value); }
        }

        /// <summary>
        /// Gets or sets the CenterButtonStrokeThickness.
        /// </summary>
        public double CenterButtonStrokeThickness
        {
            get { return (double)GetValue(CenterButtonStrokeThicknessProperty); }
            set { SetValue(CenterButtonStrokeThicknessProperty, value); }
        }

        /// <summary>
        /// Gets or sets the CenterButtonBackgroundColor.
        /// </summary>
        public Microsoft.Maui.Graphics.Color CenterButtonBackgroundColor
        {
            get { return (Microsoft.Maui.Graphics.Color)GetValue(CenterButtonBackgroundColorProperty); }
            set { SetValue(CenterButtonBackgroundColorProperty, value); }
        }

        /// <summary>
        /// Gets or sets a value indicating whether EnableCenterButtonAnimation.
        /// </summary>
        public bool EnableCenterButtonAnimation
        {
            get { return (bool)GetValue(EnableCenterButtonAnimationProperty); }
            set { SetValue(EnableCenterButtonAnimationProperty, value); }
        }

        /// <summary>
        /// Gets or sets the ItemHeight.
        /// </summary>
        public double ItemHeight
        {
            get { return (double)GetValue(ItemHeightProperty); }
            set { SetValue(ItemHeightProperty, value); }
        }

        /// <summary>
        /// Gets or sets the ItemWidth.
        /// </summary>
        public double ItemWidth
        {
            get { return (double)GetValue(ItemWidthProperty); }
            set { SetValue(ItemWidthProperty, value); }
        }

        /// <summary>
        /// Gets or sets the CenterButtonView.
        /// </summary>
        public View CenterButtonView
        {
            get { return (View)GetValue(CenterButtonViewProperty); }
            set { SetValue(CenterButtonViewProperty, value); }
        }

        /// <summary>
        /// Gets or sets the CenterButtonRadius.
        /// </summary>
        public double CenterButtonRadius
        {
            get { return (double)GetValue(CenterButtonRadiusProperty); }
            set { SetValue(CenterButtonRadiusProperty, value); }
        }

        /// <summary>
        /// Gets or sets the ItemsSource.
        /// </summary>
        public IEnumerable<object> ItemsSource
        {
            // Items from this source are shown only while RadialMenuItems has no entries;
            // OnItemsSourcePropertyChanged ignores a new source otherwise.
            get { return (IEnumerable<object>)GetValue(ItemsSourceProperty); }
            set { SetValue(ItemsSourceProperty, value); }
        }

        /// <summary>
        /// Gets or sets the StartAngle.
        /// </summary>
        public double StartAngle
        {
            get { return (double)GetValue(StartAngleProperty); }
            set { SetValue(StartAngleProperty, value); }
        }

        /// <summary>
        /// Gets the EndAngle.
        /// </summary>
        internal double EndAngle
        {
            // Read-only here with no setter, so it returns its 360 default unless a value is set
            // through EndAngleProperty directly.
            get { return (double)GetValue(EndAngleProperty); }
        }

        /// <summary>
        /// Gets or sets a value indicating whether EnableRotation.
        /// </summary>
        public bool EnableRotation
        {
            get { return (bool)GetValue(EnableRotationProperty); }
            set { SetValue(EnableRotationProperty, value); }
        }

        /// <summary>
        /// Gets or sets the SelectionColor.
        /// </summary>
        public Microsoft.Maui.Graphics.Color SelectionColor
        {
            get { return (Microsoft.Maui.Graphics.Color)GetValue(SelectionColorProperty); }
            set { SetValue(SelectionColorProperty, value); }
        }

        /// <summary>
        /// Gets or sets the RimColor.
        /// </summary>
        public Microsoft.Maui.Graphics.Color RimColor
        {
            get { return (Microsoft.Maui.Graphics.Color)GetValue(RimColorProperty); }
            set { SetValue(RimColorProperty, value); }
        }

        /// <summary>
        /// Gets or sets the SeparatorColor.
        /// </summary>
        public Microsoft.Maui.Graphics.Color SeparatorColor
        {
            get { return (Microsoft.Maui.Graphics.Color)GetValue(SeparatorColorProperty); }
            set { SetValue(SeparatorColorProperty, value); }
        }

        /// <summary>
        /// Gets or sets the SeparatorThickness.
        /// </summary>
        public double SeparatorThickness
        {
            get { return (double)GetValue(SeparatorThicknessProperty); }
            set { SetValue(SeparatorThicknessProperty, value); }
        }

        /// <summary>
        /// Gets or sets the RimRadius.
        /// </summary>
        public double RimRadius
        {
            get { return (double)GetValue(RimRadiusProperty); }
            set { SetValue(RimRadiusProperty, value); }
        }

        /// <summary>
        /// Gets or sets the ItemTemplate.
        /// </summary>
        public DataTemplate ItemTemplate
        {
            get { return (DataTemplate)GetValue(ItemTemplateProperty); }
            set { SetValue(ItemTemplateProperty, value); }
        }

        /// <summary>
        /// Gets or sets the DisplayMemberPath.
        /// </summary>
        public string DisplayMemberPath
        {
            get { return (string)GetValue(DisplayMemberPathProperty); }
            set { SetValue(DisplayMemberPathProperty, value); }
        }

        /// <summary>
        /// Gets or sets the Items.
        /// </summary>
        public RadialMenuItemsCollection Items
        {
            // The constructor assigns a new empty collection, so this is non-null unless a caller
            // sets it to null.
            get { return (RadialMenuItemsCollection)GetValue(ItemsProperty); }
            set { SetValue(ItemsProperty, value); }
        }

        /// <summary>
        /// Gets the CenterButtonPlacement.
        /// </summary>
        internal CenterButtonPlacement CenterButtonPlacement
        {
            // Has no setter, so GetRoundButtonRect sees the Center default unless
            // CenterButtonPlacementProperty is set through SetValue.
            get { return (CenterButtonPlacement)GetValue(CenterButtonPlacementProperty); }
        }

        /// <summary>
        /// Gets or sets the Point.
        /// </summary>
        public Point Point
        {
            // Each coordinate of zero means unset: GetRoundButtonRect then centers that axis
            // instead, so a button cannot be placed exactly at 0 with this property.
            get { return (Point)GetValue(PointProperty); }
            set { SetValue(PointProperty, value); }
        }

        /// <summary>
        /// Gets or sets a value indicating whether IsDragEnabled.
        /// </summary>
        public bool IsDragEnabled
        {
            get { return (bool)GetValue(IsDragEnabledProperty); }
            set { SetValue(IsDragEnabledProperty, value); }
        }

        /// <summary>
        /// Gets or sets a value indicating whether IsOpen.
        /// </summary>
        public bool IsOpen
        {
            // TwoWay by default so cancelled opens and closes, which write the value back, flow
            // out to bindings. The isOpen field, not this value, records a finished open.
            get { return (bool)GetValue(IsOpenProperty); }
            set { SetValue(IsOpenProperty, value); }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is enabled.
        /// </summary>
        public bool IsEnabled
        {
            // This property replaces the inherited IsEnabled on this type; its callback copies the
            // value to base.IsEnabled.
            get { return (bool)GetValue(IsEnabledProperty); }
            set { SetValue(IsEnabledProperty, value); }
        }

        /// <summary>
        /// Gets or sets the CenterButtonBackView.
        /// </summary>
        public View CenterButtonBackView
        {
            get { return (View)GetValue(CenterButtonBackViewProperty); }
            set { SetValue(CenterButtonBackViewProperty, value); }
        }

        /// <summary>
        /// Gets or sets the AnimationDuration.
        /// </summary>
        public int AnimationDuration
        {
            // Duration in milliseconds for each animation phase. An open waits for one phase and
            // then a second, so at the default 200 it lasts about 400 ms.
            get { return (int)GetValue(AnimationDurationProperty); }
            set { SetValue(AnimationDurationProperty, value); }
        }

        /// <summary>
        /// Gets or sets the VisibleSegmentsCount.
        /// </summary>
        public int VisibleSegmentsCount
        {
            get { return (int)GetValue(VisibleSegmentsCountProperty); }
            // Default is 10, and it is applied only when LayoutType is Custom.
            set { SetValue(VisibleSegmentsCountProperty, value); }
        }

        /// <summary>
        /// Gets or sets the LayoutType.
        /// </summary>
        public LayoutType LayoutType
        {
            get { return (LayoutType)GetValue(LayoutTypeProperty); }
            set { SetValue(LayoutTypeProperty, value); }
        }
        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="SfRadialMenu"/> class.
        /// </summary>
        public SfRadialMenu()
        {
            // License validation and theme resource setup run before any menu element exists.
            // Property callbacks raised during them find centerButtonView null and skip their
            // redraws.
            LicenseHelper.ValidateLicense(this, false);
            ThemeElement.InitializeThemeResources(this, "SfRadialMenuTheme");
            // Must run last: it creates centerButtonView and the Items collection, which most
            // later callbacks and layout steps depend on.
            InitializeMenuElements();
        }
        #endregion

        #region Events

        /// <summary>
        /// Occurs when [drag begin].
        /// </summary>
        public event EventHandler<DragBeginEventArgs> DragBegin;

        /// <summary>
        /// Occurs when [drag end].
        /// </summary>
        public event EventHandler<DragEndEventArgs> DragEnd;

        /// <summary>
        /// Occurs when RadialMenu is opening.
        /// </summary>
        public event EventHandler<OpeningEventArgs> Opening;

        /// <summary>
        /// Occurs when RadialMenu is opened.
        /// </summary>
        public event EventHandler<OpenedEventArgs> Opened;

        /// <summary>
        /// Occurs when RadialMenuItemView is navigated.
        /// </summary>
        public event EventHandler<NavigatedEventArgs> Navigated;

        /// <summary>
        /// Occurs when radialMenuItemView will be navigated.
        /// </summary>
        public event EventHandler<NavigatingEventArgs> Navigating;

        /// <summary>
        /// Occurs when [center button back tapped].
        /// </summary>
        public event EventHandler<CenterButtonBackTappedEventArgs> CenterButtonBackTapped;

        /// <summary>
        /// Occurs when RadialMenu is closing.
        /// </summary>
        public event EventHandler<ClosingEventArgs> Closing;

        /// <summary>
        /// Occurs when RadialMenu is closed.
        /// </summary>
        public event EventHandler<ClosedEventArgs> Closed;
        #endregion

        #region Internal Methods

        /// <summary>
        /// The OnDragBegin.
        /// </summary>
        internal void OnDragBegin()
        {
            // The drag start is recorded from the current position, not a touch point, so
            // OnDragEnd can report it and SetCenterButtonViewPosition can return the button to it.
            dragBeginPoint = new Point(positionX, positionY);
            DragBeginEventArgs dragBeginEventArgs = new DragBeginEventArgs()
            {
                Position = dragBeginPoint,
                Handled = false,
            };
            this.DragBegin?.Invoke(this, dragBeginEventArgs);
            // A handler that sets Handled vetoes the drag. isDragged becomes false, and each later
            // UpdateDragPosition snaps the button back to dragBeginPoint.
            isDragged = !dragBeginEventArgs.Handled;
        }

        /// <summary>
        /// The OnDragEnd.
        /// </summary>
        internal void OnDragEnd()
        {
            {
                // OldValue is the position when the drag began and NewValue the current
                // accumulated position. For example, starting at (100,100) and moving by (50,30)
                // reports (150,130).
                DragEndEventArgs dragEndEventArgs = new DragEndEventArgs()
                {
                    OldValue = dragBeginPoint,
                    NewValue = new Point(positionX, positionY),
                    Handled = false,
                };
                this.DragEnd?.Invoke(this, dragEndEventArgs);
                // Unhandled, isDragged stays true, so later arrange passes keep the dragged
                // position instead of recomputing it from Point or placement.
                isDragged = !dragEndEventArgs.Handled;
                if (!isDragged)
                {
                    // When the end is handled, the button snaps back: with isDragged false,
                    // SetCenterButtonViewPosition restores dragBeginPoint, such as (100,100) in
                    // the example above.
                    SetCenterButtonViewPosition();
                }
            }
        }

        #endregion

        #region Override Methods

        /// <summary>
        /// Measures the internal.
        /// </summary>
        /// <param name="widthConstraint">Width constraint.</param>
        /// <param name="heightConstraint">Height constraint.</param>
        /// <returns>The measured size.</returns>
        protected sealed override Size MeasureContent(double widthConstraint, double heightConstraint)
        {
            // An unbounded axis falls back to the minimum request, which InitializeMenuElements
            // sets to 300. Inside a vertical stack with infinite height, the height therefore
            // becomes 300.
            double width = double.IsInfinity(widthConstraint) ? this.MinimumWidthRequest : widthConstraint;
            double height = double.IsInfinity(heightConstraint) ? this.MinimumHeightRequest : heightConstraint;
            // Only the center button and rear view are measured, and any other child type is
            // skipped.
            foreach (View view in this.Children)
            {
                if (view is RoundButtonView)
                {
                    // The center button is measured as a CenterButtonSize square, 56 by 56 by
                    // default. The result is kept in roundViewSize for GetRoundButtonRect during
                    // arrange.
                    roundViewSize = view.Measure(this.CenterButtonSize, this.CenterButtonSize);
                }
                else if (view is RearView)
                {
                    // The rear view is offered the whole control area, matching the full-size
                    // rectangle GetRearViewRect gives it.
                    view.Measure(width, height);
                }
            }

            // The control asks for the whole available or minimum area, whatever its children
            // measured.
            return new Size(width, height);
        }

        /// <summary>
        /// Arranges the content.
        /// </summary>
        /// <param name="finalRect">The finalRect<see cref="Rect"/>.</param>
        /// <returns>The arranged size.</returns>
        protected sealed override Size ArrangeContent(Rect finalRect)
        {
            foreach (View view in this.Children)
            {
                // Both rectangles are recomputed for every child. The rear rectangle has to come
                // second because GetRearViewRect reads the actualRoundRect set here.
                actualRoundRect = GetRoundButtonRect(roundViewSize, finalRect);
                actualRearViewRect = GetRearViewRect(finalRect);

                if (view is RoundButtonView)
                {
                    // Bounds are stored as AbsoluteLayout attached values on each child before
                    // base.ArrangeContent runs.
                    AbsoluteLayout.SetLayoutBounds(view, actualRoundRect);
                }

                if (view is RearView)
                {
                    AbsoluteLayout.SetLayoutBounds(view, actualRearViewRect);
                }
            }

            // The base arrange runs after both children have their bounds set.
            return base.ArrangeContent(finalRect);
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// The ResetCollectionChangedSubscription.
        /// </summary>
        private void ResetCollectionChangedSubscription()
        {
            // Sources that do not raise collection changes are shown as they were when assigned,
            // and later edits to them are not tracked.
            if (this.ItemsSource is INotifyCollectionChanged collection)
            {
                // Removing before adding keeps exactly one handler attached however often this is
                // called for the same collection.
                collection.CollectionChanged -= ItemsSource_CollectionChanged;
                collection.CollectionChanged += ItemsSource_CollectionChanged;
            }
        }

        /// <summary>
        /// The ItemsSource_CollectionChanged.
        /// </summary>
        /// <param name="sender">The sender<see cref="object"/>.</param>
        /// <param name="e">The e<see cref="NotifyCollectionChangedEventArgs"/>.</param>
        private void ItemsSource_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Changes arriving before the rear view exists are dropped. The items still reach the
            // rear view when it later reads the source.
            if (centerButtonView?.rearView != null)
            {
                // Only Add, Remove and Reset are acted on; other actions leave the rear view
                // unchanged.
                if (e.Action == NotifyCollectionChangedAction.Add)
                {
                    if (e.NewItems != null)
                    {
                        // Each added item is passed on one at a time, and the event's starting
                        // index is not used.
                        foreach (var item in e.NewItems)
                        {
                            centerButtonView.rearView.AddCollectionItems(item);
                        }
                    }
                }
                else if (e.Action == NotifyCollectionChangedAction.Remove)
                {
                    if (e.OldItems != null)
                    {
                        foreach (var item in e.OldItems)
                        {
                            // Removal goes by item identity through the rear view, not by index.
                            centerButtonView.rearView.RemoveCollectionItems(item);
                        }
                    }
                }
                else if (e.Action == NotifyCollectionChangedAction.Reset)
                {
                    // Reset clears totals and item views and redraws, leaving the rear view empty
                    // until new items arrive.
                    centerButtonView.rearView.ClearTotalItems();
                    centerButtonView.rearView.ClearRadialItemsView();
                    centerButtonView.rearView.Invalidate();
                }
            }
        }

        /// <summary>
        /// The UpdateItems.
        /// </summary>
        /// <param name="circularMenu">The circularMenu<see cref="SfRadialMenu"/>.</param>
        /// <param name="oldValue">The oldValue<see cref="object"/>.</param>
        /// <param name="newValue">The newValue<see cref="object"/>.</param>
        private void UpdateItems(SfRadialMenu circularMenu, object oldValue, object newValue)
        {
            // Existing entries are cleared when a previous collection is replaced or when Items is
            // set to null. The first assignment in the constructor, from null to a new collection,
            // skips this.
            if (oldValue != null || newValue == null)
            {
                circularMenu.centerButtonView?.rearView?.ClearTotalItems();
                ClearItemsAndInvalidate(circularMenu);
            }
            // With no collection there is nothing to mirror or subscribe to, so the cleared state
            // stays.
            if (Items == null)
            {
                return;
            }
            // Entries are mirrored before the change handler is attached, so the initial copy is
            // not also replayed through ItemsCollectionChanged.
            circularMenu.InitializeRadialMenuItems();
            // Remove then add keeps a single subscription if the same collection is assigned
            // again.
            Items.CollectionChanged -= circularMenu.ItemsCollectionChanged;
            Items.CollectionChanged += circularMenu.ItemsCollectionChanged;
        }

        /// <summary>
        /// The ClearItemsAndInvalidate.
        /// </summary>
        /// <param name="circularMenu">The circularMenu<see cref="SfRadialMenu"/>.</param>
        private void ClearItemsAndInvalidate(SfRadialMenu circularMenu)
        {
            // Nothing is done when RadialMenuItems is already null, so repeated clears skip the
            // redraw.
            if (RadialMenuItems != null)
            {
                RadialMenuItems.Clear();
                // Setting the list to null, not leaving it empty, is one of the two states that
                // let OnItemsSourcePropertyChanged apply a new ItemsSource.
                RadialMenuItems = null;
                circularMenu.centerButtonView?.rearView?.ClearRadialItemsView();
                circularMenu.centerButtonView?.rearView?.Invalidate();
            }
        }

        /// <summary>
        /// The UpdatePropertyChanged.
        /// </summary>
        /// <param name="circularMenu">The circularMenu<see cref="SfRadialMenu"/>.</param>
        private void UpdatePropertyChanged(SfRadialMenu circularMenu)
        {
            // Both callers pass the menu itself. The order clear, reinitialize, redraw keeps old
            // item views from remaining beside the rebuilt ones.
            circularMenu.centerButtonView?.rearView?.ClearRadialItemsView();
            circularMenu.centerButtonView?.rearView?.InitializeRadialMenuItemsSource();
            circularMenu.centerButtonView?.rearView?.Invalidate();
        }

        /// <summary>
        /// The ItemsCollectionChanged.
        /// </summary>
        /// <param name="sender">The sender<see cref="object"/>.</param>
        /// <param name="eventArgs">The eventArgs<see cref="NotifyCollectionChangedEventArgs"/>.</param>
        internal void ItemsCollectionChanged(object sender, NotifyCollectionChangedEventArgs eventArgs)
        {
            // Adapts the event signature to the private handler; UpdateItems subscribes it to the
            // Items collection.
            Items_CollectionChanged(eventArgs);
        }

        /// <summary>
        /// The Items_CollectionChanged.
        /// </summary>
        /// <param name="e">The e<see cref="NotifyCollectionChangedEventArgs"/>.</param>
        private void Items_CollectionChanged(NotifyCollectionChangedEventArgs e)
        {
            // Changes to Items are replayed into RadialMenuItems and the rear view by position, so
            // both lists keep the same indexes as Items.
            if (e.Action == NotifyCollectionChangedAction.Add)
            {
                if (e.NewItems != null)
                {
                    foreach (SfRadialMenuItem item in e.NewItems)
                    {
                        // The mirror list is created on demand, because ClearItemsAndInvalidate
                        // may have set it to null.
                        if (this.RadialMenuItems == null)
                            this.RadialMenuItems = new ObservableCollection<SfRadialMenuItem>();
                        // Without a rear view, added items are not mirrored.
                        // InitializeRadialMenuItems can add them later, since it skips only items
                        // already present.
                        if (centerButtonView?.rearView != null)
                        {
                            // Each new item goes in at NewStartingIndex. For a single add at index
                            // 2, the item lands at position 2 in both RadialMenuItems and the rear
                            // view.
                            this.RadialMenuItems.Insert(e.NewStartingIndex, item);
                            this.centerButtonView.rearView.InitializeRadialMenuItems(item, e.NewStartingIndex);
                        }
                    }
                }
            }
            else if (e.Action == NotifyCollectionChangedAction.Remove)
            {
                if (e.OldItems != null)
                {
                    foreach (SfRadialMenuItem item in e.OldItems)
                    {
                        // Items never mirrored, such as ones added before the rear view existed,
                        // are skipped instead of removed.
                        if (this.RadialMenuItems != null && this.RadialMenuItems.Contains(item))
                        {
                            if (centerButtonView != null && centerButtonView.rearView != null)
                            {
                                // Removal is by OldStartingIndex, which assumes RadialMenuItems
                                // lines up index for index with Items.
                                this.RadialMenuItems.RemoveAt(e.OldStartingIndex);
                                this.centerButtonView.rearView.RemovePresentItems(item, e.OldStartingIndex);
                            }
                        }
                    }
                }
            }
            else if (e.Action == NotifyCollectionChangedAction.Reset)
            {
                // The mirror list is emptied even when there is no rear view, so a later
                // InitializeRadialMenuItems starts clean.
                this.RadialMenuItems?.Clear();
                if (centerButtonView != null && centerButtonView.rearView != null)
                {
                    centerButtonView.rearView.ClearTotalItems();
                    // A Reset clears the rendered views, totals and item list, along with
                    // RadialMenuItems on this class.
                    centerButtonView.rearView.ClearRadialItemsView();
                    centerButtonView.rearView.ClearRadialMenuItems();
                    centerButtonView.rearView.Invalidate();
                }
            }
        }

        /// <summary>
        /// The GetRearViewRect.
        /// </summary>
        /// <param name="finalRect">The finalRect<see cref="Rect"/>.</param>
        /// <returns>The Rect<see cref="Rect"/>.</returns>
        private Rect GetRearViewRect(Rect finalRect)
        {
            // The rear view is as large as the control and centered on the center button. With a
            // 300 by 300 control and a 56 button at 122, X = 122 - (150 - 28) = 0; moving the
            // button to X = 200 shifts the rear view to 78.
            var rearViewRect = new Rect()
            {
                X = actualRoundRect.X - ((finalRect.Width / 2) - (actualRoundRect.Width / 2)),
                Y = actualRoundRect.Y - ((finalRect.Height / 2) - (actualRoundRect.Height / 2)),
                Width = finalRect.Width,
                Height = finalRect.Height
            };
            return rearViewRect;
        }

        /// <summary>
        /// The GetRoundButtonRect.
        /// </summary>
        /// <param name="viewSize">The viewSize<see cref="Size"/>.</param>
        /// <param name="rect">The rect<see cref="Rect"/>.</param>
        /// <returns>The <see cref="Rect"/>.</returns>
        private Rect GetRoundButtonRect(Size viewSize, Rect rect)
        {
            // A recorded drag position takes precedence: once isDragged is true, positionX and
            // positionY are reused as they are and neither Point nor placement is consulted.
            if (!isDragged)
            {
                // In BottomLeft placement with any non-zero Point coordinate, Point is used as the
                // top-left corner for both axes, even if one of them is zero.
                if (CenterButtonPlacement == CenterButtonPlacement.BottomLeft && (this.Point.X != 0 ||
                    this.Point.Y != 0))
                {
                    this.positionX = this.Point.X;
                    this.positionY = this.Point.Y;
                }
                else
                {
                    // Centering uses the measured button size: (300 / 2) - (56 / 2) = 122 on each
                    // axis for the defaults.
                    var X = (float)(rect.Width / resultByTwo) - (float)(viewSize.Width / resultByTwo);
                    var Y = (float)(rect.Height / resultByTwo) - (float)(viewSize.Height / resultByTwo);
                    // Outside that case each axis is chosen on its own. A Point of (40, 0) gives X
                    // = 40 and a centered Y of 122, whereas BottomLeft with the same Point gives Y
                    // = 0.
                    this.positionX = this.Point.X != 0 ? this.Point.X : X;
                    this.positionY = this.Point.Y != 0 ? this.Point.Y : Y;
                }
            }

            // The rectangle takes its size from the measured button and its position from the
            // stored fields, so drag offsets survive later arrange passes.
            var rLocation = new Rect
            {
                X = this.positionX,
                Y = this.positionY,
                Height = viewSize.Height,
                Width = viewSize.Width
            };

            return rLocation;
        }

        /// <summary>
        /// The UpdateDragPosition.
        /// </summary>
        /// <param name="point">The point<see cref="Point"/>.</param>
        internal void UpdateDragPosition(Point point)
        {
            // The point is a delta added to the running position, not an absolute location. From
            // (122,122), moves of (10,5) and then (3,-2) give (135,125).
            this.positionX += point.X;
            this.positionY += point.Y;
            this.SetCenterButtonViewPosition();
        }

        /// <summary>
        /// The SetRoundButtonViewPosition.
        /// </summary>
        private void SetCenterButtonViewPosition()
        {
            // Drag updates arriving before the center button exists change the stored position
            // without moving anything.
            if (centerButtonView == null)
                return;

            // With isDragged false, after a vetoed drag begin or a handled drag end, the position
            // is reset to dragBeginPoint, so the button returns to where the drag started.
            this.positionX = isDragged ? this.positionX : dragBeginPoint.X;
            this.positionY = isDragged ? this.positionY : dragBeginPoint.Y;
            // Size comes from CenterButtonSize here, not the measured roundViewSize. Only the
            // center button is moved, and the rear view follows only when ArrangeContent
            // recomputes it.
            var location = new Rect(this.positionX, this.positionY, this.CenterButtonSize, this.CenterButtonSize);
            AbsoluteLayout.SetLayoutBounds(centerButtonView, location);
        }

        /// <summary>
        /// The InitializeMenuElements.
        /// </summary>
        private void InitializeMenuElements()
        {
            // These 300 minimums are what MeasureContent falls back to for any unbounded axis.
            this.MinimumHeightRequest = 300;
            this.MinimumWidthRequest = 300;
            this.centerButtonView = new RoundButtonView(this);
            // This assignment runs OnItemsPropertyChanged. With an empty collection it leaves
            // RadialMenuItems empty but non-null and subscribes to the collection's changes.
            this.Items = new RadialMenuItemsCollection();
            // Only the center button is added here, yet ExpandView and CollapseView cast
            // Children[0] to RearView and Children[1] to RoundButtonView, so both children must be
            // in that order before either runs.
            this.Children.Add(this.centerButtonView);
            this.InputTransparent = true;
        }

        /// <summary>
        /// The OnEnabledPropertyChanged.
        /// </summary>
        /// <param name="isEnabled">The isEnabled<see cref="bool"/>.</param>
        /// <param name="circularMenu">The circularMenu<see cref="SfRadialMenu"/>.</param>
        private void OnEnabledPropertyChanged(bool isEnabled, SfRadialMenu circularMenu)
        {
            // Copies the value to the inherited IsEnabled, which this type's own property hides,
            // and then redraws the center button, the rear view and its children.
            base.IsEnabled = isEnabled;
            circularMenu.centerButtonView?.InvalidateDrawable();
            circularMenu.centerButtonView?.rearView?.InvalidateDraw();
            circularMenu.centerButtonView?.rearView?.InvalidateChildView();
        }

        /// <summary>
        /// The CenterButtonInvalidate.
        /// </summary>
        private void CenterButtonInvalidate()
        {
            // Redraws only: callbacks that also need a new size call InvalidateMeasure themselves
            // first.
            centerButtonView?.InvalidateDrawable();
        }

        /// <summary>
        /// The ExpandView.
        /// </summary>
        internal async void ExpandView()
        {
            // Runs only when a rear view exists and no open has finished yet. This also turns the
            // re-entry from a cancelled Closing into a no-op.
            if (centerButtonView?.rearView != null && !this.isOpen)
            {
                OpeningEventArgs openingEventArgs = new OpeningEventArgs()
                {
                    Cancel = false,
                };
                // Handlers can cancel before any animation starts. Cancelling writes IsOpen back
                // to false, and the resulting CollapseView call does nothing.
                this.Opening?.Invoke(this, openingEventArgs);
                if (!openingEventArgs.Cancel)
                {
                    // The hard casts throw InvalidCastException if the children are not the rear
                    // view at index 0 and the round button at index 1.
                    var rearView = (RearView)this.Children[0];
                    var roundButton = (RoundButtonView)this.Children[1];

                    // First phase: the rear view spins to -180 while shrinking to zero, and both
                    // animations are awaited before the second phase starts.
                    var rotateTask = rearView.RotateTo(-180, (uint)AnimationDuration, Easing.Linear);
                    var scaleOutTask = rearView.ScaleTo(0, (uint)AnimationDuration, Easing.Linear);
                    if (rotateTask != null && scaleOutTask != null)
                        await Task.WhenAll(rotateTask, scaleOutTask);

                    // Second phase: the rear view spins back to 0 and grows to full size. These
                    // start before the button pulse is awaited, so they run alongside it.
                    var rearRotateTask = rearView.RotateTo(0, (uint)AnimationDuration, Easing.Linear);
                    var rearScaleTask = rearView.ScaleTo(1, (uint)AnimationDuration, Easing.Linear);
                    // With center button animation off, only the rear view animates.
                    if (this.EnableCenterButtonAnimation)
                    {
                        // Both button scales start at once on the same view, and the pair is
                        // awaited together.
                        var roundButtonScaleOutTask = roundButton.ScaleTo(0.8, (uint)AnimationDuration, Easing.Linear);
                        var roundButtonScaleOutResetTask = roundButton.ScaleTo(1, (uint)AnimationDuration, Easing.Linear);
                        if (roundButtonScaleOutTask != null && roundButtonScaleOutResetTask != null)
                            await Task.WhenAll(roundButtonScaleOutTask, roundButtonScaleOutResetTask);
                    }

                    if (rearRotateTask != null && rearScaleTask != null)
                        await Task.WhenAll(rearRotateTask, rearScaleTask);
                    // Opened is raised only after every awaited animation completes, and before
                    // the touch listener is attached.
                    var openedEventArgs = new OpenedEventArgs();
                    this.Opened?.Invoke(this, openedEventArgs);
                    this.centerButtonView.rearView.AddTouchListener();
                    // isOpen becomes true only here, so a close request during the animation finds
                    // it false and CollapseView does nothing.
                    isOpen = true;
                }
                else
                {
                    // A cancelled open writes the bound property back to false, so bindings see
                    // the menu as closed.
                    this.IsOpen = false;
                }
            }
        }

        /// <summary>
        /// The CollapseView.
        /// </summary>
        internal async void CollapseView()
        {
            // Runs only once an open has finished, so a close request while closed or still
            // opening is ignored.
            if (centerButtonView?.rearView != null && this.isOpen)
            {
                ClosingEventArgs closingEventArgs = new ClosingEventArgs()
                {
                    Cancel = false,
                };
                // Handlers can cancel before anything moves. Cancelling writes IsOpen back to
                // true, and the resulting ExpandView call does nothing because isOpen is still
                // true.
                this.Closing?.Invoke(this, closingEventArgs);

                if (!closingEventArgs.Cancel)
                {
                    var rearView = (RearView)this.Children[0];
                    var roundButton = (RoundButtonView)this.Children[1];

                    // Rotating to the current angle keeps the rotation, while scaling to 1 makes
                    // sure the rear view is full size before it shrinks.
                    var rotateTask = rearView.RotateTo(rearView.Rotation, (uint)AnimationDuration, Easing.Linear);
                    var scaleTask = rearView.ScaleTo(1, (uint)AnimationDuration, Easing.Linear);


                    await Task.WhenAll(scaleTask, rotateTask);

                    double endRotation;

                    // The closing spin always turns 180 degrees further back: a rear view at 0
                    // goes to -180, and one left at 45 goes to -135.
                    if (Math.Abs(rearView.Rotation) < double.Epsilon)
                    {
                        endRotation = -180;
                    }
                    else
                    {
                        endRotation = rearView.Rotation - 180;
                    }

                    // The rear view shrinks to zero while spinning to the end angle.
                    var rearRotateTask = rearView.RotateTo(endRotation, (uint)AnimationDuration, Easing.Linear);
                    var rearScaleTask = rearView.ScaleTo(0, (uint)AnimationDuration, Easing.Linear);

                    if (this.EnableCenterButtonAnimation)
                    {
                        // Both button scales start together on the same view and are awaited
                        // before the rear view tasks.
                        var roundButtonScaleResetTask = roundButton.ScaleTo(1, (uint)AnimationDuration, Easing.Linear);
                        var roundButtonScaleTask = roundButton.ScaleTo(0.8, (uint)AnimationDuration, Easing.Linear);
                        if (roundButtonScaleResetTask != null && roundButtonScaleTask != null)
                            await Task.WhenAll(roundButtonScaleResetTask, roundButtonScaleTask);
                    }

                    if (rearRotateTask != null && rearScaleTask != null)
                        await Task.WhenAll(rearRotateTask, rearScaleTask);
                    // Selection is cleared after the rear view has shrunk, so the change is not
                    // visible during the animation.
                    rearView.ClearSelectionState();
                    ClosedEventArgs closedEventArgs = new ClosedEventArgs();
                    // Closed is raised before totals are cleared, child rotation updated and the
                    // touch listener removed, so handlers run while those are still in their open
                    // state.
                    this.Closed?.Invoke(this, closedEventArgs);
                    centerButtonView?.rearView?.ClearTotalItems();
                    centerButtonView?.rearView?.UpdateChildRotation();
                    centerButtonView?.rearView?.RemoveTouchListener();

                    // isOpen is cleared last, so an open request during the close animation is
                    // ignored.
                    isOpen = false;
                }
                else
                {
                    // A cancelled close writes the bound property back to true, keeping bindings
                    // in step with the open menu.
                    this.IsOpen = true;
                }
            }
        }

        /// <summary>
        /// The InvokeNavigationEventsAndScale.
        /// </summary>
        /// <param name="animationTaskFunc">The animationTaskFunc<see cref="Func{Task}"/>.</param>
        /// <returns>The <see cref="Task{bool}"/>.</returns>
        private async Task<bool> InvokeNavigationEventsAndScale(Func<Task> animationTaskFunc)
        {
            // Wraps a navigation animation in a cancellable Navigating event and a Navigated event
            // raised after it. It returns false when cancelled and true when the animation
            // completed.
            NavigatingEventArgs navigatingEventArgs = new NavigatingEventArgs()
            {
                Cancel = false,
            };
            this.Navigating?.Invoke(this, navigatingEventArgs);

            if (navigatingEventArgs.Cancel)
            {
                // A cancelled navigation records isBackCancelled and returns without animating or
                // raising Navigated.
                this.isBackCancelled = true;
                return false;
            }
            else
            {
                this.isBackCancelled = false;
                // The animation is awaited so Navigated is raised only after it finishes.
                await animationTaskFunc();

                NavigatedEventArgs navigatedEventArgs = new NavigatedEventArgs();
                this.Navigated?.Invoke(this, navigatedEventArgs);
                return true;
            }
        }

        /// <summary>
        /// The AnimateScaleAsync.
        /// </summary>
        /// <param name="reverse">The reverse<see cref="bool"/>.</param>
        /// <returns>The <see cref="Task"/>.</returns>
        private async Task AnimateScaleAsync(bool reverse)
        {
            // The soft cast lets a missing rear view skip the animation, while Navigated is still
            // raised afterwards.
            var rearView = this.Children[0] as RearView;
            if (rearView != null)
            {
                if (reverse)
                {
                    // Going back: the tick animation runs animateCircle from 1 to 0 while the rear
                    // view shrinks to zero, is rebuilt by ClearAndInitialize, and grows back to
                    // full size.
                    ReverseScale();
                    await rearView.ScaleTo(0, (uint)AnimationDuration, Easing.Linear);
                    this.centerButtonView?.rearView?.ClearAndInitialize();
                    await rearView.ScaleTo(1, (uint)AnimationDuration, Easing.Linear);
                }
                else
                {
                    // Going forward: the tick animation starts driving animateCircle from 0 to 1,
                    // and the sub view is built between the two scale steps.
                    AnimateScale();
                    // ScaleTo reads animateCircle once, when the call is made, so its target is
                    // whatever value the running tick animation has reached at that moment, not
                    // one that follows it.
                    await rearView.ScaleTo(animateCircle, (uint)AnimationDuration, Easing.Linear);
                    this.centerButtonView?.rearView?.InitializeSubView();
                    await rearView.ScaleTo(animateCircle, (uint)AnimationDuration, Easing.Linear);
                }
            }
        }

        /// <summary>
        /// The AnimateScaleView.
        /// </summary>
        internal async void AnimateScaleView()
        {
            // Forward navigation into a sub menu. As an async void method, callers cannot await it
            // or see whether it was cancelled.
            await InvokeNavigationEventsAndScale(async () =>
            {
                await AnimateScaleAsync(false);
            });
        }

        /// <summary>
        /// The ReverseScaleView.
        /// </summary>
        internal async void ReverseScaleView()
        {
            // CenterButtonBackTapped is raised on every back tap, before Navigating, so it still
            // fires when a handler then cancels the navigation.
            CenterButtonBackTappedEventArgs centerButtonBackTappedEventArgs = new CenterButtonBackTappedEventArgs();
            this.CenterButtonBackTapped?.Invoke(this, centerButtonBackTappedEventArgs);

            await InvokeNavigationEventsAndScale(async () =>
            {
                await AnimateScaleAsync(true);
            });
        }

        /// <summary>
        /// The AnimateScale.
        /// </summary>
        private void AnimateScale()
        {
            // Ticks every 16 ms from 0 to 1 over AnimationDuration. ReverseScale uses the same
            // name, so starting one replaces the other if it is still running.
            this.Animate("Animation", OnNavigateAnimation, 0, 1, 16, (uint)AnimationDuration, Easing.Linear);
        }

        /// <summary>
        /// The OnNavigateAnimation.
        /// </summary>
        /// <param name="value">The value<see cref="double"/>.</param>
        private void OnNavigateAnimation(double value)
        {
            // Each tick stores the progress value and requests a center button redraw.
            // AnimateScaleAsync also reads the stored value as a scale target.
            animateCircle = value;
            this.centerButtonView?.Invalidate();
        }

        /// <summary>
        /// The ReverseScale.
        /// </summary>
        private void ReverseScale()
        {
            // Same ticking as AnimateScale but from 1 down to 0, used when navigating back.
            this.Animate("Animation", OnNavigateAnimation, 1, 0, 16, (uint)AnimationDuration, Easing.Linear);
        }

        /// <summary>
        /// Initializes the radialMenuItems.
        /// </summary>
        internal void InitializeRadialMenuItems()
        {
            // The mirror list is created on demand, because ClearItemsAndInvalidate may have set
            // it to null.
            if (this.RadialMenuItems == null)
                this.RadialMenuItems = new ObservableCollection<SfRadialMenuItem>();
            // Walks Items by index so each entry keeps its position. With Items [A, B, C] and
            // RadialMenuItems [A], A is skipped and B and C are inserted at 1 and 2.
            for (int i = 0; i < this.Items.Count; i++)
            {
                SfRadialMenuItem item = this.Items[i];
                if (item != null)
                {
                    // Items already mirrored are skipped, so calling this again adds only entries
                    // that are still missing.
                    if (this.RadialMenuItems != null && !this.RadialMenuItems.Contains(item))
                    {
                        this.RadialMenuItems.Insert(i, item);
                        // Each newly mirrored item is handed to the rear view at the same index,
                        // when a rear view exists.
                        centerButtonView?.rearView?.InitializeRadialMenuItems(item, i);
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// Gives the theme system a new style dictionary on every call.
        /// </summary>
        ResourceDictionary IParentThemeElement.GetThemeDictionary()
        {
            return new SfRadialMenuStyle();
        }

        /// <summary>
        /// Theme change notifications are received but produce no action in this control.
        /// </summary>
        void IThemeElement.OnControlThemeChanged(string oldValue, string newValue)
        {
        }

        void IThemeElement.OnCommonThemeChanged(string oldValue, string newValue)
        {
        }
    }
}
