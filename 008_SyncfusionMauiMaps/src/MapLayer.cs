/*
 * Provides the base behaviour shared by map layers: bindable settings for markers, marker
 * tooltips, sublayers and zoom/pan, plus handlers that attach child elements and redraw the plot
 * area when those settings change. Most layout work waits until the owning map (Maps) is set and
 * its plot area has non-empty bounds; before that, handlers mostly record parents, binding
 * contexts and event subscriptions. Subclasses supply marker positioning, sublayer generation and
 * coordinate conversion. UpdateMarkerPath turns a marker position into Bounds and, when a
 * MarkerTemplate exists, into a view inside ElementLayout; without a template, DrawMarkers paints
 * icons onto a canvas. Taps reach SelectMarker, which shows a tooltip in MapTooltipLayout, and
 * ZoomLevel changes on ZoomPanBehavior are either animated or applied directly through the plot
 * area's pan/zoom listener.
 */
#nullable disable
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using Microsoft.Maui.Graphics.Text;
using Microsoft.Maui.Layouts;
using Syncfusion.Maui.Core;
using Syncfusion.Maui.Core.Internals;
using Syncfusion.Maui.Graphics.Internals;
using Syncfusion.Maui.Themes;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using Size = Microsoft.Maui.Graphics.Size;

namespace Syncfusion.Maui.Maps
{
    ///<summary>
    /// `MapLayer` is an abstract class which defines the core behaviors and properties of a map layer.
    ///</summary>
    public abstract class MapLayer : Element, IThemeElement
    {
        #region Bindable properties

        /// <summary>
        /// Identifies <see cref="MarkerTooltipSettings"/> bindable property.
        /// </summary>
        public static readonly BindableProperty MarkerTooltipSettingsProperty =
            BindableProperty.Create(nameof(MarkerTooltipSettings), typeof(MapTooltipSettings), typeof(MapLayer), null, BindingMode.OneWay,
            propertyChanged: OnMarkerTooltipSettingsChanged, defaultValueCreator: (bindable) =>
            {
                // The default value creator gives each layer its own settings instance, so layers
                // never share one default object through the static property.
                return new MapTooltipSettings();
            });

        /// <summary>
        /// Identifies <strong>Markers</strong> bindable property.
        /// </summary>
        public static readonly BindableProperty MarkersProperty =
            BindableProperty.Create("Markers", typeof(IEnumerable<MapMarker>), typeof(MapLayer), null, BindingMode.Default,
                                    propertyChanged: OnMarkersPropertyChanged);

        /// <summary>
        /// Identifies <strong>MarkerTemplate</strong> bindable property.
        /// </summary>
        public static readonly BindableProperty MarkerTemplateProperty =
           BindableProperty.Create("MarkerTemplate", typeof(DataTemplate), typeof(MapLayer), null, BindingMode.Default,
                                   propertyChanged: OnMarkerTemplatePropertyChanged);

        /// <summary>
        /// Identifies <strong>ShowMarkerTooltip</strong> bindable property.
        /// </summary>
        public static readonly BindableProperty ShowMarkerTooltipProperty =
          BindableProperty.Create("ShowMarkerTooltip", typeof(bool), typeof(MapLayer), false,
                                  propertyChanged: OnShowTooltipPropertyChanged);

        /// <summary>
        /// Identifies <strong>MarkerTooltipTemplate</strong> bindable property.
        /// </summary>
        public static readonly BindableProperty MarkerTooltipTemplateProperty =
         BindableProperty.Create("MarkerTooltipTemplate", typeof(DataTemplate), typeof(MapLayer), null, BindingMode.Default,
                                 propertyChanged: OnTooltipTemplatePropertyChanged);

        /// <summary>
        /// Identifies <strong>Sublayers</strong> bindable property.
        /// </summary>
        public static readonly BindableProperty SublayersProperty =
            BindableProperty.Create("Sublayers", typeof(ObservableCollection<MapSublayer>), typeof(MapLayer), null, BindingMode.Default,
                                    propertyChanged: OnSublayerPropertyChanged);

        /// <summary>
        /// Identifies <strong>ZoomPanBehavior</strong> bindable property.
        /// </summary>
        public static readonly BindableProperty ZoomPanBehaviorProperty =
           BindableProperty.Create("ZoomPanBehavior", typeof(MapZoomPanBehavior), typeof(MapLayer), null, BindingMode.Default,
                                   propertyChanged: OnZoomPanBehaviorPropertyChanged);

        /// <summary>
        /// Identifies <strong>EnableZoomingAnimation</strong> bindable property.
        /// </summary>
        public static readonly BindableProperty EnableZoomingAnimationProperty =
            BindableProperty.Create("EnableZoomingAnimation", typeof(bool), typeof(MapLayer), true);

        #endregion

        #region Fields

        /// <summary>
        /// Holds the marker whose tooltip was last shown by SelectMarker; comparing it with the
        /// next tapped marker tells the tooltip code whether it is already showing for that marker.
        /// </summary>
        internal MapMarker currentInteractedMarker;

        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="MapLayer"/> class.
        /// </summary>
        public MapLayer()
        {
            this.InitializeThemeResources("SfMapsTheme");
            // Assigning new collections here runs the Markers and Sublayers property-changed
            // handlers, which subscribe to CollectionChanged so later Add and Remove calls are
            // handled.
            this.Markers = new ObservableCollection<MapMarker>();
            this.Sublayers = new ObservableCollection<MapSublayer>();
            // ZIndex 5 keeps the tooltip host above other plot-area children with a lower ZIndex,
            // so tooltips draw on top of markers and shapes.
            this.MapTooltipLayout = new AbsoluteLayout() { ZIndex = 5 };
            this.ShapeHelper = new ShapeHelper();
            // ElementLayout hosts the views created from MarkerTemplate; it is added to the plot
            // area only when there are markers to show.
            this.ElementLayout = new AbsoluteLayout() { IgnoreSafeArea = true };
            this.MapTooltipLayout.IgnoreSafeArea = true;
        }

        #endregion

        #region Events

        /// <summary>
        /// Occurs when a marker in the map has been selected.
        /// </summary>
        public event EventHandler<MarkerSelectedEventArgs>? MarkerSelected;

        /// <summary>
        /// Occurs when the zoom level of the map is changing.
        /// </summary>
        public event EventHandler<ZoomLevelChangingEventArgs>? ZoomLevelChanging;

        /// <summary>
        /// Occurs while the map is being panned.
        /// </summary>
        public event EventHandler<PanningEventArgs>? Panning;

        /// <summary>
        /// Occurs when the map is tapped.
        /// </summary>
        public event EventHandler<TappedEventArgs>? Tapped;

        #endregion

        #region Properties

        #region Public properties

        /// <summary>
        /// Gets or sets the values that depicts a location on a map, represented by an icon and supports
        /// extension by allowing to customizing the markers to suit the requirement using the marker template option of
        /// the map.
        /// </summary>
        /// <value> It accepts the <see  cref="MapMarker"/> values and its default value is null.</value>
        /// <remarks>The <see cref="MapMarker"/> has X and Y properties, which determines the marker location.
        /// Also, the custom markers using the shapes in the map can also be loaded by using the <see cref="MapMarker.PathData"/> property, with <see cref="MapMarker.IconType"/>set to Path.</remarks>
        public IEnumerable<MapMarker>? Markers
        {
            get { return (IEnumerable<MapMarker>)GetValue(MarkersProperty); }
            set { SetValue(MarkersProperty, value); }
        }

        /// <summary>
        /// Gets or sets a value that acts as a customized marker which can be loaded to the map by determining the location in the reference layer item markers property.
        /// </summary>
        /// <value> It accepts the <see  cref="Microsoft.Maui.Controls.DataTemplate"/> values and its default value is null.</value>
        public DataTemplate? MarkerTemplate
        {
            get { return (DataTemplate)GetValue(MarkerTemplateProperty); }
            set { SetValue(MarkerTemplateProperty, value); }
        }

        /// <summary>
        /// Gets or sets a value that determines whether the tooltip for marker is displayed in the map.
        /// </summary>
        /// <value> It accepts the <see  cref="Boolean"/> values and the default value is false.</value>
        public bool ShowMarkerTooltip
        {
            get { return (bool)GetValue(ShowMarkerTooltipProperty); }
            set { SetValue(ShowMarkerTooltipProperty, value); }
        }

        /// <summary>
        /// Gets or sets a value that represents a custom view, which provides the option for customizing and adding it to the marker tooltip in the map.
        /// </summary>
        /// <value> It accepts the <see  cref="Microsoft.Maui.Controls.DataTemplate"/> values and its default value is null.</value>
        /// <remarks>When this property is set to null, the default tooltip view will be displayed for a tooltip.</remarks>
        public DataTemplate? MarkerTooltipTemplate
        {
            get { return (DataTemplate)GetValue(MarkerTooltipTemplateProperty); }
            set { SetValue(MarkerTooltipTemplateProperty, value); }
        }

        /// <summary>
        /// Gets or sets a value that defines a uniform style to the tooltip for all the markers in the map.
        /// </summary>
        /// <value> It accepts the <see  cref="MapTooltipSettings"/> values and its default value is a new <see  cref="MapTooltipSettings"/> instance.</value>
        /// <remarks>Specifies a uniform style to the tooltip for all the markers in the map. This customization can be done
        /// by using the properties of <see  cref="MapTooltipSettings"/> .</remarks>
        public MapTooltipSettings MarkerTooltipSettings
        {
            get { return (MapTooltipSettings)GetValue(MarkerTooltipSettingsProperty); }
            set { SetValue(MarkerTooltipSettingsProperty, value); }
        }

        /// <summary>
        /// Gets or sets a collection of layer that generated based on the shape files.
        /// </summary>
        /// <value> It accepts the <see  cref="MapSublayer"/> collection and sets its default value as empty collection.</value>
        public ObservableCollection<MapSublayer> Sublayers
        {
            get { return (ObservableCollection<MapSublayer>)GetValue(SublayersProperty); }
            set { SetValue(SublayersProperty, value); }
        }

        /// <summary>
        /// Gets or sets a value that enables or disables the rendering of map by animating with different zoom levels, based on the zoom factor.
        /// </summary>
        /// <value> It accepts the <see  cref="Boolean"/> values and its default value is true.</value>
        public bool EnableZoomingAnimation
        {
            get { return (bool)GetValue(EnableZoomingAnimationProperty); }
            set { SetValue(EnableZoomingAnimationProperty, value); }
        }

        /// <summary>
        /// Gets or sets the options to enable the zoom / pan behavior for a map.
        /// </summary>
        /// <value> It accepts the <see cref="MapZoomPanBehavior"/> values and its default value is null.</value>
        public MapZoomPanBehavior ZoomPanBehavior
        {
            get => (MapZoomPanBehavior)GetValue(ZoomPanBehaviorProperty);
            set => SetValue(ZoomPanBehaviorProperty, value);
        }

        #endregion

        #region Internal properties

        internal IMaps? Maps { get; set; }

        /// <summary>
        /// Host layout for the SfTooltip; it is added to or removed from Maps.PlotArea as
        /// ShowMarkerTooltip changes.
        /// </summary>
        internal AbsoluteLayout? MapTooltipLayout { get; set; }

        internal SfTooltip? MapTooltip { get; set; }

        /// <summary>
        /// Element whose tooltip content was last built; resetting it to None makes the next
        /// SetTooltipContent call rebuild the content instead of only moving the tooltip.
        /// </summary>
        internal ActiveElement PreviousActiveElement { get; set; }

        internal ShapeHelper ShapeHelper { get; set; }

        /// <summary>
        /// Set while the zoom animation is driving ZoomTo, so ZoomLevel changes that arrive during
        /// that time do not start another animation.
        /// </summary>
        internal bool IsZoomLevelChangedInternally { get; set; }

        /// <summary>
        /// Set around ZoomTo calls that were not started by a double tap, and cleared afterwards.
        /// </summary>
        internal bool PivotIsLatLng { get; set; }

        /// <summary>
        /// Marks a double-tap zoom; it shortens the zoom animation to 200 ms and keeps
        /// PivotIsLatLng false.
        /// </summary>
        internal bool IsDoubleTapped { get; set; }

        internal AbsoluteLayout? ElementLayout { get; set; }

        #endregion

        #endregion

        #region Methods

        #region Internal Methods

        /// <summary>
        /// In this class the answer is false, so OnShowTooltipChanged removes the tooltip layout
        /// when tooltips are turned off; subclasses can override it to keep the layout.
        /// </summary>
        internal virtual bool CanRemoveTooltipLayout()
        {
            return false;
        }

        /// <summary>
        /// In this class the answer is false, so AddTooltipLayout never adds the layout unless a
        /// subclass overrides this method.
        /// </summary>
        internal virtual bool CanAddTooltipLayout()
        {
            return false;
        }

        internal abstract void UpdateSublayers(MapLayer layer);

        internal abstract void InvalidateMapSublayer();

        internal abstract void GenerateSublayer(MapSublayer mapSublayer);

        /// <summary>
        /// Does nothing here; subclasses can override it to handle pointer input and set handled
        /// when they consume it.
        /// </summary>
        internal virtual void OnTouchListener(Core.Internals.PointerEventArgs e, ref bool handled)
        {
        }

        /// <summary>
        /// Returns the origin in this class; subclasses can override it to map coordinates to a
        /// point.
        /// </summary>
        internal virtual Point GetPoint(double x, double y)
        {
            return new Point(0, 0);
        }

        internal virtual void ShowTooltip(ActiveElement element, Point point, bool isTooltipActive, MapSegment? segment = null, MapBubble? bubble = null)
        {
        }

        /// <summary>
        /// Reacts to ShowMarkerTooltip changes, but only after the plot area exists and has been
        /// measured; before that the call has no effect.
        /// </summary>
        internal void OnShowTooltipChanged(bool newValue)
        {
            if (Maps != null && Maps.PlotArea != null &&
                !Maps.PlotAreaBounds.IsEmpty)
            {
                // Clearing the previous element forces the next tooltip to rebuild its content
                // rather than reuse the old one.
                PreviousActiveElement = ActiveElement.None;
                if (newValue)
                {
                    AddTooltipLayout();
                }
                else if (!CanRemoveTooltipLayout())
                {
                    // The Parent check avoids removing a layout that was never added to the plot
                    // area.
                    if (MapTooltipLayout!.Parent != null)
                        Maps.PlotArea.Remove(MapTooltipLayout);
                }
            }
        }

        /// <summary>
        /// Called when MarkerTooltipTemplate changes, so the next tooltip is built again from the
        /// new template.
        /// </summary>
        internal void OnTooltipTemplateChanged()
        {
            this.PreviousActiveElement = ActiveElement.None;
        }

        internal abstract void UpdateMarkerPosition(MapMarker marker);

        /// <summary>
        /// Adds the tooltip host to the plot area only once: the Parent check stops a second Add
        /// when the layout is already attached.
        /// </summary>
        internal void AddTooltipLayout()
        {
            if (Maps != null && Maps.PlotArea != null &&
                !Maps.PlotAreaBounds.IsEmpty && CanAddTooltipLayout() &&
                this.MapTooltipLayout!.Parent == null)
            {
                Maps.PlotArea.Add(this.MapTooltipLayout);
            }
        }

        /// <summary>
        /// Requests a redraw of the plot area's element renderer; if that view is null the call
        /// does nothing.
        /// </summary>
        internal void InvalidateMapElements()
        {
            if (Maps != null && Maps.PlotArea != null)
            {
                this.Maps.PlotArea.ElementRendererView?.InvalidateDrawable();
            }
        }

        /// <summary>
        /// Paints marker icons only when no MarkerTemplate is set, because templated markers are
        /// shown as views in ElementLayout instead; markers outside the view are skipped.
        /// </summary>
        internal void DrawMarkers(ICanvas canvas)
        {
            // The save and restore pair keeps any canvas state changed while drawing markers from
            // leaking into later drawing.
            canvas.SaveState();
            if (Markers != null && MarkerTemplate == null)
            {
                foreach (var marker in Markers!)
                {
                    if (marker.IsInsideView)
                    {
                        marker.DrawMarker(canvas, (Rect)marker.Bounds);
                    }
                }
            }
            canvas.RestoreState();
        }

        /// <summary>
        /// Attaches ElementLayout when there is at least one marker and then lets the layer type
        /// position every marker; a null Markers collection does nothing.
        /// </summary>
        internal void GenerateMarkers()
        {
            if (Markers != null)
            {
                if (Markers.Any() && this.ElementLayout!.Parent == null)
                {
                    if (Maps != null && Maps.PlotArea != null)
                    {
                        Maps.PlotArea.Add(this.ElementLayout);
                    }
                }

                // UpdateMarkerPosition is abstract, so each layer type decides how a marker's
                // latitude and longitude become a screen position.
                foreach (var marker in Markers)
                {
                    this.UpdateMarkerPosition(marker);
                }
            }
        }

        /// <summary>
        /// Removes the marker's templated view from ElementLayout and clears its binding context
        /// and CustomView, so the next UpdateMarkerPath call creates a fresh view from the current
        /// template.
        /// </summary>
        internal void RemoveMarker(MapMarker marker)
        {
            if (marker.CustomView != null && this.ElementLayout!.Contains(marker.CustomView))
            {
                this.ElementLayout.Remove(marker.CustomView);
            }
            marker.BindingContext = null;
            marker.CustomView = null;
        }

        /// <summary>
        /// Computes a marker's on-screen Bounds from its Position, Offset and alignment, decides
        /// whether it is inside the view, and creates, positions or removes its templated view. For
        /// a tile layer isTileLayer is true and the position is used as it is; for other layers it
        /// is first passed through GetScalePosition.
        /// </summary>
        internal void UpdateMarkerPath(MapMarker marker, bool isTileLayer = false)
        {
            Size size = new Size(0, 0);
            if (!isTileLayer)
            {
                marker.Position = GetScalePosition(marker.Position);
            }
            // This first pass uses the full icon size only to test visibility; the final position
            // is computed again below with half sizes once the real size is known.
            var temp = GetMarkerPosition(marker, (float)marker.IconWidth, (float)marker.IconHeight);

            // A 50-unit margin around the plot area counts as inside, so markers near the edge
            // stay drawn. For example, with a plot width of 400, a marker at X = 440 is inside and
            // one at X = 460 is outside.
            if (temp.X >= -50 && temp.Y >= -50 &&
                temp.X <= Maps!.PlotAreaBounds.Width + 50 &&
                temp.Y <= Maps.PlotAreaBounds.Height + 50)
            {
                marker.IsInsideView = true;

                if (MarkerTemplate != null)
                {
                    if (Maps != null)
                    {
                        // A view is created only when the marker has none, so existing views are
                        // reused across repositioning calls.
                        if (marker.CustomView == null)
                        {
                            var template = MarkerTemplate;

                            // A DataTemplateSelector picks a template for each marker, with the
                            // marker as the item and this layer as the container.
                            if (MarkerTemplate is DataTemplateSelector templateSelector)
                            {
                                template = templateSelector.SelectTemplate(marker, this);
                            }

                            var content = template.CreateContent();

                            // A template whose content is a ViewCell contributes its inner View;
                            // any other content that is not a View leaves CustomView null.
                            if (content is ViewCell cell)
                            {
                                marker.CustomView = cell.View;
                            }
                            else
                            {
                                marker.CustomView = content as View;
                            }
                        }

                        if (marker.CustomView != null)
                        {
                            marker.CustomView.BindingContext = marker;

                            if (!this.ElementLayout!.Contains(marker.CustomView))
                            {
                                this.ElementLayout.Add(marker.CustomView);
                            }

                            // The view's desired size within the plot area becomes the marker
                            // size, so templated markers are sized by their content instead of
                            // IconWidth and IconHeight.
                            size = marker.CustomView.ComputeDesiredSize(Maps.PlotAreaBounds.Width, Maps.PlotAreaBounds.Height);
                        }
                    }
                }

                // Without a template the icon size is used; with a template but no view, size
                // stays 0 by 0.
                var width = MarkerTemplate != null ? (float)size.Width : (float)marker.IconWidth;
                var height = MarkerTemplate != null ? (float)size.Height : (float)marker.IconHeight;

                var halfWidth = width / 2;
                var halfHeight = height / 2;

                // Alignment is applied with half sizes, and Bounds then subtract another half
                // size. For example, a marker at (100, 200) with width 20, height 10 and Start on
                // both axes gives temp = (90, 195) and Bounds from (80, 190) to (100, 200), so the
                // icon sits up and to the left of its point.
                temp = GetMarkerPosition(marker, halfWidth, halfHeight);

                marker.Bounds = new RectF(temp.X - halfWidth, temp.Y - halfHeight, width, height);

                // If the template was removed but the marker still has a view, that view is taken
                // out so only the drawn icon remains.
                if (MarkerTemplate == null)
                {
                    if (marker.CustomView != null)
                    {
                        RemoveMarker(marker);
                    }
                }
                else
                {
                    // The templated view gets the same rectangle as Bounds, so hit testing in
                    // SelectMarker matches what is shown on screen.
                    AbsoluteLayout.SetLayoutBounds(marker.CustomView, new Rect(temp.X - halfWidth, temp.Y - halfHeight, width, height));
                }
            }
            else
            {
                // Markers outside the view are not drawn by DrawMarkers, and their templated view
                // is taken out of ElementLayout but kept on the marker for reuse.
                marker.IsInsideView = false;

                if (this.ElementLayout!.Contains(marker.CustomView))
                {
                    this.ElementLayout.Remove(marker.CustomView);
                }
            }
        }

        internal void RaiseOnMarkerSelectionChanged(MapMarker e)
        {
            this.MarkerSelected?.Invoke(this, new MarkerSelectedEventArgs()
            {
                SelectedItem = e
            });
        }

        /// <summary>
        /// Hit-tests the touch point against marker Bounds and returns true only when a tooltip was
        /// shown for the hit marker.
        /// </summary>
        internal bool SelectMarker(Core.Internals.PointerEventArgs e)
        {
            if (Markers != null && Markers.Any())
            {
                var handled = false;
                // Markers are checked from last to first, so when markers overlap the one added
                // later wins the hit.
                for (int i = Markers.Count() - 1; i >= 0; i--)
                {
                    var marker = Markers.ElementAt(i);
                    if (marker.Bounds.Contains(e.TouchPoint))
                    {
                        // Passing whether this marker was the last one tapped lets the tooltip
                        // code only move an open tooltip instead of rebuilding it.
                        if (ShowMarkerTooltip)
                        {
                            ShowTooltip(ActiveElement.Marker, e.TouchPoint, this.currentInteractedMarker == marker, marker);
                            this.currentInteractedMarker = marker;
                            handled = true;
                        }
                        // The first marker that contains the point ends the search even when
                        // tooltips are off; in that case the result is false.
                        return handled;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Builds the tooltip data, makes sure the tooltip control exists, and anchors it above the
        /// marker before setting its content.
        /// </summary>
        private void ShowTooltip(ActiveElement element, Point point, bool isTooltipActive, MapMarker marker)
        {
            MapTooltipInfo tooltipInfo = this.GetTooltipInfo(marker);

            this.CreateMapTooltip();
            Rect tooltipRect = new Rect(point.X, point.Y, 1, 1);

            // Half the templated view's desired size is used when a view exists, and half the icon
            // size otherwise, matching how UpdateMarkerPath sized the marker.
            var iconHeight = marker.CustomView != null ? (marker.CustomView).DesiredSize.Height / 2 : marker.IconHeight / 2;
            var iconWidth = marker.CustomView != null ? (marker.CustomView).DesiredSize.Width / 2 : marker.IconWidth / 2;

            tooltipRect = GetMarkerTooltipPosition(marker, (float)iconWidth, (float)iconHeight, tooltipRect);
            SetTooltipContent(element, isTooltipActive, tooltipInfo, tooltipRect, marker);
        }

        /// <summary>
        /// Creates the tooltip control once, with Auto positioning, and places it in
        /// MapTooltipLayout; later calls reuse the same control.
        /// </summary>
        internal void CreateMapTooltip()
        {
            if (this.MapTooltip == null)
            {
                this.MapTooltip = new SfTooltip()
                {
                    InputTransparent = false,
                    Position = TooltipPosition.Auto
                };

                // The Contains check stops the control from being added to the layout twice.
                if (!this.MapTooltipLayout!.Contains(this.MapTooltip))
                {
                    this.MapTooltipLayout.Add(this.MapTooltip);
                }
            }
        }

        /// <summary>
        /// Rebuilds and shows the tooltip when it is not already active or when it now belongs to a
        /// different element; for the same active element it only shows it again at the new
        /// rectangle, passing false in place of true.
        /// </summary>
        internal void SetTooltipContent(ActiveElement element, bool isTooltipActive, MapTooltipInfo tooltipInfo, Rect tooltipRect, MapMarker marker)
        {
            if (this.MapTooltip != null)
            {
                if (!isTooltipActive || (isTooltipActive && PreviousActiveElement != element))
                {
                    this.MapTooltip.BindingContext = tooltipInfo;
                    this.PreviousActiveElement = element;
                    this.MapTooltip.Content = this.GetTooltipView(tooltipInfo, marker);
                    this.MapTooltip.Background = tooltipInfo.Background ?? Brush.Black;
                    // The display duration is read from the tooltip settings of the map's layer
                    // and converted to seconds.
                    this.MapTooltip.Duration = Maps!.Layer!.MarkerTooltipSettings!.Duration.TotalSeconds;
                    this.MapTooltip.Show(this.Maps!.PlotAreaBounds, tooltipRect, true);
                }
                else if (isTooltipActive)
                {
                    this.MapTooltip.Show(this.Maps!.PlotAreaBounds, tooltipRect, false);
                }
            }
        }

        /// <summary>
        /// Wraps the marker as the tooltip's data item and copies the layer's MarkerTooltipSettings
        /// styling onto it.
        /// </summary>
        private MapTooltipInfo GetTooltipInfo(MapMarker marker)
        {
            MapTooltipInfo tooltipInfo = new MapTooltipInfo();
            if (marker != null)
            {
                tooltipInfo.DataItem = marker;
            }

            return this.SetTooltipInfo(tooltipInfo, this.MarkerTooltipSettings);
        }

        /// <summary>
        /// Uses MarkerTooltipTemplate, resolved through a DataTemplateSelector when it is one, and
        /// falls back to the default label view when no template is set.
        /// </summary>
        private View GetTooltipView(MapTooltipInfo tooltipInfo, MapMarker marker)
        {
            DataTemplate? template = null;
            if (this.MarkerTooltipTemplate != null)
            {
                template = this.MarkerTooltipTemplate;
                if (this.MarkerTooltipTemplate is DataTemplateSelector templateSelector)
                {
                    template = templateSelector.SelectTemplate(marker, this);
                }
            }

            return this.GetTemplateView(tooltipInfo, ActiveElement.Marker, template, null, null);
        }

        /// <summary>
        /// Copies background, padding and the four text style values from the settings; with null
        /// settings the info is returned unchanged.
        /// </summary>
        internal MapTooltipInfo SetTooltipInfo(MapTooltipInfo tooltipInfo, MapTooltipSettings? tooltipSettings = null)
        {
            if (tooltipSettings != null)
            {
                tooltipInfo.Background = tooltipSettings.Background;
                tooltipInfo.Padding = tooltipSettings.Padding;
                tooltipInfo.TextStyle.TextColor = tooltipSettings.TextStyle.TextColor;
                tooltipInfo.TextStyle.FontFamily = tooltipSettings.TextStyle.FontFamily;
                tooltipInfo.TextStyle.FontSize = tooltipSettings.TextStyle.FontSize;
                tooltipInfo.TextStyle.FontAttributes = tooltipSettings.TextStyle.FontAttributes;
            }

            return tooltipInfo;
        }

        /// <summary>
        /// Creates the view from the template if there is one, unwraps a ViewCell to its View, and
        /// otherwise or on failure returns the default tooltip view built from tooltipInfo.
        /// </summary>
        internal View GetTemplateView(MapTooltipInfo tooltipInfo, ActiveElement element, DataTemplate? template = null, IShapeLayer? layer = null, string? tooltipText = null)
        {
            View? view;
            object? content = null;
            if (template != null)
                content = template.CreateContent();
            if (content is ViewCell cell)
                view = cell.View;
            else
                view = content as View;
            if (view == null) view = this.GetDefaultTooltipView(element, tooltipInfo, tooltipText, layer);

            return view;
        }

        /// <summary>
        /// Raises ZoomLevelChanging and returns the Cancel flag that handlers set, so callers skip
        /// the zoom when the result is true.
        /// </summary>
        internal bool RaiseOnZoomLevelChanging(double previousZoomLevel, double nextZoomLevel)
        {
            ZoomLevelChangingEventArgs zoomLevelChangingEventArgs = new ZoomLevelChangingEventArgs();
            zoomLevelChangingEventArgs.PreviousZoomLevel = previousZoomLevel;
            zoomLevelChangingEventArgs.NextZoomLevel = nextZoomLevel;
            this.ZoomLevelChanging?.Invoke(this, zoomLevelChangingEventArgs);
            return zoomLevelChangingEventArgs.Cancel;
        }

        /// <summary>
        /// Forwards pan progress and the touch position to Panning subscribers; nothing happens
        /// without subscribers.
        /// </summary>
        internal void RaiseOnPanning(bool isStarted, bool isCompleted, Point touchPosition)
        {
            PanningEventArgs panningEventArgs = new PanningEventArgs();
            panningEventArgs.IsStarted = isStarted;
            panningEventArgs.IsCompleted = isCompleted;
            panningEventArgs.Touchposition = touchPosition;
            this.Panning?.Invoke(this, panningEventArgs);
        }

        /// <summary>
        /// Raises Tapped with the touch position.
        /// </summary>
        internal void RaiseOnTapped(Point point)
        {
            TappedEventArgs tappedEventArgs = new TappedEventArgs();
            tappedEventArgs.Touchposition = point;
            this.Tapped?.Invoke(this, tappedEventArgs);
        }

        #endregion

        #region Private Methods

        #region Event Invoking Methods

        /// <summary>
        /// Keeps the settings object's Parent pointing at the layer that uses it and detaches the
        /// previous one.
        /// </summary>
        private static void OnMarkerTooltipSettingsChanged(BindableObject bindable, object oldValue, object
                                                                              newValue)
        {
            if (bindable is MapLayer mapLayer)
            {
                if (oldValue is MapTooltipSettings previousSettings)
                {
                    previousSettings.Parent = null;
                }

                if (newValue is MapTooltipSettings tooltipSettings)
                {
                    tooltipSettings.Parent = mapLayer;
                }
            }
        }
        /// <summary>
        /// Moves subscriptions and parent links from the old markers collection to the new one and
        /// then, if the plot area is measured, places the new markers and redraws.
        /// </summary>
        private static void OnMarkersPropertyChanged(BindableObject bindable, Object oldValue, Object newValue)
        {
            if (bindable is MapLayer mapLayer)
            {
                if (oldValue is INotifyCollectionChanged observableOld)
                {
                    // Unsubscribing from the old collection stops its later changes from reaching
                    // this layer.
                    observableOld.CollectionChanged -= mapLayer.Markers_CollectionChanged;

                    if (oldValue is IEnumerable<MapMarker> markersOld)
                    {
                        foreach (var marker in markersOld)
                        {
                            marker.PropertyChanged -= mapLayer.Marker_PropertyChanged;
                            marker.Parent = null;
                            // Templated views of the old markers are taken out of ElementLayout so
                            // they do not remain on screen.
                            if (mapLayer.ElementLayout != null && mapLayer.ElementLayout.Contains(marker.CustomView))
                            {
                                mapLayer.ElementLayout.Remove(marker.CustomView);
                            }
                        }
                    }
                }

                // Only a collection that raises change notifications is wired up here; a plain
                // enumerable still gets positioned below but its markers are not parented or
                // watched by this handler.
                if (newValue is INotifyCollectionChanged observable)
                {
                    observable.CollectionChanged += mapLayer.Markers_CollectionChanged;
                    if (newValue is IEnumerable<MapMarker> markersNew)
                    {
                        foreach (var marker in markersNew)
                        {
                            // Parenting and passing the layer's binding context let bindings on
                            // each marker resolve against the layer's data.
                            marker.Parent = mapLayer;
                            marker.SetInheritedBindingContext(mapLayer.BindingContext);
                            marker.PropertyChanged += mapLayer.Marker_PropertyChanged;
                        }
                    }
                }

                // Layout needs the plot area size, so before the first measure this step is
                // skipped.
                if (mapLayer.Maps != null && !mapLayer.Maps.PlotAreaBounds.IsEmpty)
                {
                    mapLayer.GenerateMarkers();
                    mapLayer.InvalidateMapElements();
                }
            }
        }

        /// <summary>
        /// Switches every marker between drawn icons and templated views when MarkerTemplate
        /// changes.
        /// </summary>
        private static void OnMarkerTemplatePropertyChanged(BindableObject bindable, Object oldValue, Object newValue)
        {
            if (bindable is MapLayer mapLayer)
            {
                // Marker template will be applied only when the markers is assigned. When the markers is null, template is added into the plot area and the marker exception, which is thrown while removing the styles leads to the API issue.
                if (mapLayer.Markers != null)
                {
                    if (mapLayer.Maps != null && mapLayer.Maps.PlotArea != null)
                    {
                        // Taking ElementLayout out of the plot area when a template existed before
                        // removes the old templated views from view.
                        if (oldValue != null)
                        {
                            if(mapLayer.ElementLayout.Parent != null)
                            {
                                mapLayer.Maps.PlotArea.Remove(mapLayer.ElementLayout);
                            }
                        }

                        // ElementLayout is added back only if there is a new template and at least
                        // one marker.
                        if (newValue != null)
                        {
                            if (mapLayer.Markers.Any() && mapLayer.ElementLayout!.Parent == null)
                            {
                                mapLayer.Maps.PlotArea.Add(mapLayer.ElementLayout);
                            }
                        }
                    }
                    if (mapLayer.Maps != null && !mapLayer.Maps.PlotAreaBounds.IsEmpty)
                    {
                        // Each marker loses its old view first, so UpdateMarkerPath builds a new
                        // one from the current template, or none when the template is now null.
                        foreach (var marker in mapLayer.Markers)
                        {
                            mapLayer.RemoveMarker(marker);
                            mapLayer.UpdateMarkerPath(marker, mapLayer is MapTileLayer);
                        }
                        mapLayer.InvalidateMapElements();
                    }
                }
            }
        }

        /// <summary>
        /// Watches each marker's properties: layout-related properties recompute its Bounds,
        /// coordinate properties reposition it, and any property change then redraws the plot area.
        /// </summary>
        private void Marker_PropertyChanged(object? sender, PropertyChangedEventArgs e)
        {
            if (Maps != null && !Maps.PlotAreaBounds.IsEmpty)
            {
                if (sender is MapMarker marker)
                {
                    // Icon type, offset, size and alignment all change Bounds without moving the
                    // marker's map position, so recomputing the path is enough.
                    if (e.PropertyName == MapMarker.IconTypeProperty.PropertyName
                        || e.PropertyName == MapMarker.OffsetProperty.PropertyName
                        || e.PropertyName == MapMarker.IconWidthProperty.PropertyName
                        || e.PropertyName == MapMarker.IconHeightProperty.PropertyName
                        || e.PropertyName == MapMarker.HorizontalAlignmentProperty.PropertyName
                        || e.PropertyName == MapMarker.VerticalAlignmentProperty.PropertyName)
                    {
                        this.UpdateMarkerPath(marker, Maps.Layer is MapTileLayer);
                    }
                    else if (e.PropertyName == MapMarker.LatitudeProperty.PropertyName
                        || e.PropertyName == MapMarker.LongitudeProperty.PropertyName)
                    {
                        // Latitude or longitude changes need the layer-specific conversion to a
                        // new screen position.
                        this.UpdateMarkerPosition(marker);
                    }
                    this.InvalidateMapElements();
                }
            }
        }

        /// <summary>
        /// Forwards the new ShowMarkerTooltip value to OnShowTooltipChanged.
        /// </summary>
        private static void OnShowTooltipPropertyChanged(BindableObject bindable, Object oldValue, Object newValue)
        {
            if (bindable is MapLayer mapLayer)
            {
                mapLayer.OnShowTooltipChanged((bool)newValue);
            }
        }

        /// <summary>
        /// A template change only resets the previous element, so the new template is used the next
        /// time a tooltip is shown.
        /// </summary>
        private static void OnTooltipTemplatePropertyChanged(BindableObject bindable, Object oldValue, Object newValue)
        {
            if (bindable is MapLayer mapLayer)
            {
                mapLayer.OnTooltipTemplateChanged();
            }
        }

        /// <summary>
        /// Moves the PropertyChanged subscription to the new behaviour and applies its zoom
        /// settings, either through the pan/zoom listener if one exists or by setting the layer's
        /// scale directly.
        /// </summary>
        private static void OnZoomPanBehaviorPropertyChanged(BindableObject bindable, Object oldValue, Object newValue)
        {
            if (bindable is MapLayer mapLayer)
            {
                if (oldValue is MapZoomPanBehavior mapZoomPanBehavior)
                {
                    mapZoomPanBehavior.PropertyChanged -= mapLayer.ZoomPanBehavior_PropertyChanged;
                }

                if (newValue is MapZoomPanBehavior zoomPanBehavior)
                {
                    zoomPanBehavior.PropertyChanged += mapLayer.ZoomPanBehavior_PropertyChanged;
                    // The requested zoom is kept within the behaviour's range; for example
                    // ZoomLevel 15 with MinZoomLevel 1 and MaxZoomLevel 10 gives 10.
                    var value = Math.Clamp(zoomPanBehavior.ZoomLevel, zoomPanBehavior.MinZoomLevel, zoomPanBehavior.MaxZoomLevel);
                    // When the plot area and listener exist, the limits and double-tap option are
                    // copied to the listener and it zooms to the clamped value.
                    if (mapLayer.Maps != null && mapLayer.Maps.PlotArea != null &&
                        mapLayer.Maps.PlotArea.MapPanZoomListener != null)
                    {
                        mapLayer.Maps.PlotArea.MapPanZoomListener.AllowDoubleTapZoom = zoomPanBehavior.EnableDoubleTapZooming;
                        mapLayer.Maps.PlotArea.MapPanZoomListener.MinZoomFactor = zoomPanBehavior.MinZoomLevel;
                        mapLayer.Maps.PlotArea.MapPanZoomListener.MaxZoomFactor = zoomPanBehavior.MaxZoomLevel;
                        mapLayer.Maps.PlotArea.MapPanZoomListener.ZoomTo(value);
                    }
                    else
                    {
                        // Without a listener, only a zoom above 1 is applied up front, and
                        // ZoomLevelChanging may cancel it.
                        if (value > 1)
                        {
                            if (mapLayer is MapTileLayer tileLayer)
                            {
                                if (!mapLayer.RaiseOnZoomLevelChanging(tileLayer.Scale, value))
                                {
                                    // The tile scale is an integer, so a fractional zoom is
                                    // truncated; for example 2.7 becomes 2.
                                    tileLayer.Scale = (int) value;
                                }
                            }
                            else if (mapLayer is MapShapeLayer shapeLayer)
                            {
                                if (!mapLayer.RaiseOnZoomLevelChanging(shapeLayer.ShapeHelper.ScaleFactor, value))
                                {
                                    shapeLayer.ShapeHelper.ScaleFactor = value;
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Applies later changes of the zoom/pan behaviour to the pan/zoom listener, animating
        /// ZoomLevel changes when EnableZoomingAnimation is true.
        /// </summary>
        private void ZoomPanBehavior_PropertyChanged(object? sender, PropertyChangedEventArgs e)
        {
            if (sender is MapZoomPanBehavior zoomPanBehavior)
            {
                if (this.Maps != null && this.Maps.PlotArea != null &&
                    this.Maps.PlotArea.MapPanZoomListener != null)
                {
                    if (e.PropertyName == MapZoomPanBehavior.ZoomLevelProperty.PropertyName)
                    {
                        // Changes that arrive while the zoom animation is updating the zoom are
                        // ignored here, which keeps one animation from starting another.
                        if (!IsZoomLevelChangedInternally)
                        {
                            if (EnableZoomingAnimation)
                            {
                                // The animation starts from the current effective zoom; 1.0 is
                                // used when the layer is neither a tile nor a shape layer.
                                var previousValue = 1.0;
                                if (this is MapTileLayer tileLayer)
                                {
                                    // The integer tile Scale plus the fractional part of the tile
                                    // layout's scale gives the current zoom; for example Scale 3
                                    // with a layout scale of 3.4 gives 3.4.
                                    var fractionalValue = this.Maps.PlotArea.MapTileLayerLayout!.Scale % 1;
                                    previousValue = tileLayer.Scale + fractionalValue;
                                }
                                else if (this is MapShapeLayer shapeLayer)
                                {
                                    // For shape layers the current zoom is the scale factor
                                    // divided by the actual scale; for example 4 divided by 2
                                    // gives 2.
                                    previousValue = (shapeLayer.ShapeHelper.ScaleFactor / shapeLayer.ShapeHelper.ActualScale);
                                }
                                // A running zoom animation is stopped first, so the new one starts
                                // from the value computed above.
                                if (this.Maps.PlotArea.AnimationIsRunning("ZoomingAnimation"))
                                {
                                    this.Maps.PlotArea.AbortAnimation("ZoomingAnimation");
                                }

                                // Double-tap zooms animate over 200 ms, and other zoom changes
                                // over 600 ms.
                                var length = this.IsDoubleTapped ? 200 : 600;
                                // Animates from the current zoom to the new ZoomLevel with a 16 ms
                                // frame rate and sine easing; each frame calls
                                // OnZoomLevelAnimationUpdate, and the end calls
                                // OnZoomLevelAnimationFinished.
                                this.Maps.PlotArea.Animate(
                                    "ZoomingAnimation",
                                    this.OnZoomLevelAnimationUpdate,
                                    previousValue,
                                    this.ZoomPanBehavior!.ZoomLevel,
                                    16,
                                    (uint)length,
                                    Easing.SinInOut,
                                    this.OnZoomLevelAnimationFinished);
                            }
                            else
                            {
                                // Without animation the zoom is applied at once, with
                                // PivotIsLatLng set only for zooms not started by a double tap;
                                // both flags are cleared right after.
                                this.PivotIsLatLng = IsDoubleTapped ? false : true;
                                this.Maps.PlotArea.MapPanZoomListener.ZoomTo(zoomPanBehavior.ZoomLevel);
                                this.PivotIsLatLng = false;
                                this.IsDoubleTapped = false;
                            }
                        }
                    }
                    else if (e.PropertyName == MapZoomPanBehavior.MinZoomLevelProperty.PropertyName)
                    {
                        this.Maps.PlotArea.MapPanZoomListener.MinZoomFactor = zoomPanBehavior.MinZoomLevel;
                    }
                    else if (e.PropertyName == MapZoomPanBehavior.MaxZoomLevelProperty.PropertyName)
                    {
                        this.Maps.PlotArea.MapPanZoomListener.MaxZoomFactor = zoomPanBehavior.MaxZoomLevel;
                    }
                    else if (e.PropertyName == MapZoomPanBehavior.EnableDoubleTapZoomingProperty.PropertyName)
                    {
                        this.Maps.PlotArea.MapPanZoomListener.AllowDoubleTapZoom = zoomPanBehavior.EnableDoubleTapZooming;
                    }
                }
            }
        }

        /// <summary>
        /// Moves the CollectionChanged subscription and parent links from the old sublayer
        /// collection to the new one, then rebuilds sublayers if the plot area is measured.
        /// </summary>
        private static void OnSublayerPropertyChanged(BindableObject bindable, Object oldValue, Object newValue)
        {
            if (bindable is MapLayer mapLayer)
            {
                if (oldValue is INotifyCollectionChanged observableOld)
                {
                    observableOld.CollectionChanged -= mapLayer.Sublayers_CollectionChanged;

                    if (oldValue is ObservableCollection<MapSublayer> mapSubLayerOld)
                    {
                        foreach (var mapSublayer in mapSubLayerOld)
                        {
                            mapSublayer.Parent = null;
                        }
                    }
                }

                // Only an ObservableCollection is wired up and parented here, matching the
                // property's declared type.
                if (newValue is ObservableCollection<MapSublayer> observable)
                {
                    observable.CollectionChanged += mapLayer.Sublayers_CollectionChanged;

                    foreach (var mapSublayer in observable)
                    {
                        mapSublayer.Parent = mapLayer;
                        mapSublayer.SetInheritedBindingContext(mapLayer.BindingContext);
                    }
                }

                if (mapLayer.Maps != null && !mapLayer.Maps.PlotAreaBounds.IsEmpty)
                    mapLayer.UpdateSublayers(mapLayer);
            }
        }

        /// <summary>
        /// Builds the fallback tooltip view: a label styled from tooltipInfo, showing the primary
        /// value for shape elements or a latitude and longitude pair for markers.
        /// </summary>
        internal View GetDefaultTooltipView(ActiveElement element, MapTooltipInfo tooltipInfo, string? tooltipText, IShapeLayer? layer = null)
        {
            var style = new Style(typeof(Label));
            style.Setters.Add(new Setter { Property = View.VerticalOptionsProperty, Value = LayoutOptions.Fill });
            style.Setters.Add(new Setter { Property = View.HorizontalOptionsProperty, Value = LayoutOptions.Fill });
            style.Setters.Add(new Setter { Property = View.MarginProperty, Value = tooltipInfo.Padding });
            style.Setters.Add(new Setter { Property = Label.VerticalTextAlignmentProperty, Value = Microsoft.Maui.TextAlignment.Center });
            style.Setters.Add(new Setter { Property = Label.HorizontalTextAlignmentProperty, Value = Microsoft.Maui.TextAlignment.Center });
            style.Setters.Add(new Setter { Property = Label.FontSizeProperty, Value = tooltipInfo.TextStyle.FontSize });
            // White text and, at 534, a black tooltip background are used when the settings leave
            // those colours null.
            style.Setters.Add(new Setter { Property = Label.TextColorProperty, Value = tooltipInfo.TextStyle.TextColor ?? Colors.White });
            style.Setters.Add(new Setter { Property = Label.FontAttributesProperty, Value = tooltipInfo.TextStyle.FontAttributes });
            style.Setters.Add(new Setter { Property = Label.FontFamilyProperty, Value = tooltipInfo.TextStyle.FontFamily });
            style.Setters.Add(new Setter { Property = VisualElement.BackgroundProperty, Value = tooltipInfo.Background });
            Label label = new Label() { Style = style };
            // Without a data item the styled label is returned with no text.
            if (tooltipInfo != null && tooltipInfo.DataItem != null)
            {
                // When tooltip text is given, its measured size is used as the label's requested
                // width and height.
                if (!string.IsNullOrEmpty(tooltipText))
                {
                    var tempSize = tooltipText!.Measure((float)tooltipInfo.TextStyle.FontSize, tooltipInfo.TextStyle.FontAttributes, tooltipInfo.TextStyle.FontFamily);
                    label.WidthRequest = tempSize.Width;
                    label.HeightRequest = tempSize.Height;
                }

                // The primary value is read only for elements other than markers or None, and only
                // when a shape layer is supplied to provide PrimaryValuePath.
                bool showPrimaryValue = element != ActiveElement.Marker && element != ActiveElement.None && layer != null;
                if (showPrimaryValue)
                {
                    object? propertyValue = this.GetPropertyValue(tooltipInfo.DataItem, layer!.PrimaryValuePath!);
                    label.Text = propertyValue != null ? propertyValue.ToString() : null;
                }

                // Marker tooltips show two labels side by side, with a 5-unit left margin on the
                // second one.
                if (element == ActiveElement.Marker)
                {
                    var stackLayout = new StackLayout()
                    {
                        Orientation = StackOrientation.Horizontal,
                    };
                    stackLayout.Children.Add(label);

                    Label longitudeLabel = new Label()
                    {
                        Style = style,
                        Margin = new Thickness(5, 0, 0, 0)
                    };
                    // Latitude and Longitude are read by property name through reflection; if the
                    // data item lacks either, that label stays empty.
                    object? latpropertyValue = this.GetPropertyValue(tooltipInfo.DataItem, "Latitude");
                    label.Text = latpropertyValue != null ? latpropertyValue.ToString() : null;
                    object? longpropertyValue = this.GetPropertyValue(tooltipInfo.DataItem, "Longitude");
                    longitudeLabel.Text = longpropertyValue != null ? longpropertyValue.ToString() : null;
                    stackLayout.Children.Add(longitudeLabel);
                    return stackLayout;
                }
            }

            return label;
        }

        /// <summary>
        /// Reads a property by name through reflection; null is returned for a null item, a blank
        /// path, or no matching property.
        /// </summary>
        private object? GetPropertyValue(object item, string valuePath)
        {
            if (item == null || string.IsNullOrWhiteSpace(valuePath)) return null;
            PropertyInfo? info = item.GetType().GetProperty(valuePath);
            return info?.GetValue(item);
        }

        /// <summary>
        /// Sends each collection change to AddMarkers, RemoveMarkers or ResetMarkers.
        /// </summary>
        private void Markers_CollectionChanged(object? sender, NotifyCollectionChangedEventArgs e)
        {
            e.ApplyCollectionChanges(AddMarkers, RemoveMarkers, ResetMarkers);
        }

        /// <summary>
        /// Handles a marker added to the collection: gives it the layer's binding context, lays it
        /// out if the plot area is measured, then watches it and sets its parent.
        /// </summary>
        private void AddMarkers(object obj, int index, bool isReset)
        {
            if (obj is MapMarker mapMarker)
            {
                mapMarker.SetInheritedBindingContext(this.BindingContext);
                if (Maps != null && !Maps.PlotAreaBounds.IsEmpty)
                {
                    // The first marker added makes sure ElementLayout is in the plot area, in the
                    // same way as GenerateMarkers.
                    if (Markers != null && Markers.Any() && this.ElementLayout!.Parent == null)
                    {
                        if (Maps != null && Maps.PlotArea != null)
                        {
                            Maps.PlotArea.Add(this.ElementLayout);
                        }
                    }
                    this.UpdateMarkerPosition(mapMarker);
                    this.InvalidateMapElements();
                }
                // Removing the handler before adding it means a marker added twice is still
                // watched only once.
                mapMarker.PropertyChanged -= Marker_PropertyChanged;
                mapMarker.PropertyChanged += Marker_PropertyChanged;
                mapMarker.Parent = this;
            }
        }

        /// <summary>
        /// Stops watching a removed marker, drops its templated view and redraws.
        /// </summary>
        private void RemoveMarkers(object obj, int index)
        {
            if (obj is MapMarker mapMarker)
            {
                mapMarker.PropertyChanged -= Marker_PropertyChanged;
                this.RemoveMarker(mapMarker);
                this.InvalidateMapElements();
            }
        }

        /// <summary>
        /// On a reset every view in ElementLayout is cleared and the plot area is redrawn.
        /// </summary>
        private void ResetMarkers()
        {
            this.ElementLayout!.Clear();
            this.InvalidateMapElements();
        }

        /// <summary>
        /// Only additions are acted on: each new sublayer gets the binding context, is generated if
        /// the plot area is measured, and is parented. Removals and resets are empty here, and
        /// InvalidateMapSublayer runs for every change.
        /// </summary>
        private void Sublayers_CollectionChanged(object? sender, NotifyCollectionChangedEventArgs e)
        {
            e.ApplyCollectionChanges((obj, index, isReset) =>
            {
                if (obj is MapSublayer mapSublayer)
                {
                    mapSublayer.SetInheritedBindingContext(this.BindingContext);
                    if (Maps != null && !Maps.PlotAreaBounds.IsEmpty)
                    {
                        this.GenerateSublayer(mapSublayer);
                    }
                    mapSublayer.Parent = this;
                }
            },
            (obj, index) =>
            {
            },
            () =>
            {
            });
            this.InvalidateMapSublayer();
        }

        /// <summary>
        /// Converts a geographic coordinate to a screen point in the layer's own projection.
        /// </summary>
        internal abstract PointF ScreenPointFromLatLng(double longitude, double latitude);

        /// <summary>
        /// Used by UpdateMarkerPath to turn a marker's position into the scaled plot position on
        /// non-tile layers.
        /// </summary>
        internal abstract PointF GetScalePosition(PointF point);

        /// <summary>
        /// Ends the zoom animation and clears the internal-change, pivot and double-tap flags so
        /// later ZoomLevel changes are handled normally again.
        /// </summary>
        private void OnZoomLevelAnimationFinished(double value, bool isCompleted)
        {
            if (this.Maps != null && this.Maps.PlotArea != null)
            {
                this.Maps.PlotArea.AbortAnimation("ZoomingAnimation");

                this.IsZoomLevelChangedInternally = false;
                this.PivotIsLatLng = false;
                this.IsDoubleTapped = false;
            }
        }

        /// <summary>
        /// Applies each animated zoom value through the listener while flagging the change as
        /// internal, so the ZoomLevel handler ignores changes during the animation.
        /// </summary>
        private void OnZoomLevelAnimationUpdate(double value)
        {
            if (this.Maps != null && this.Maps.PlotArea != null &&
                this.Maps.PlotArea.MapPanZoomListener != null)
            {

                IsZoomLevelChangedInternally = true;
                this.PivotIsLatLng = this.IsDoubleTapped ? false : true;
                this.Maps.PlotArea.MapPanZoomListener.ZoomTo(value);
            }
        }

        /// <summary>
        /// Shifts a marker's position plus Offset by the given width or height according to its
        /// alignment: Start subtracts and End adds, and any other alignment leaves that axis
        /// unchanged.
        /// </summary>
        private static PointF GetMarkerPosition(MapMarker marker, float width, float height)
        {
            PointF position = (PointF)new Point(marker.Position.X + marker.Offset.X, marker.Position.Y + marker.Offset.Y);
            switch (marker.HorizontalAlignment)
            {
                case MapAlignment.Start:
                    position.X -= width;
                    break;
                case MapAlignment.End:
                    position.X += width;
                    break;
            }
            switch (marker.VerticalAlignment)
            {
                case MapAlignment.Start:
                    position.Y -= height;
                    break;
                case MapAlignment.End:
                    position.Y += height;
                    break;
            }
            return position;
        }

        /// <summary>
        /// Anchors the tooltip at a 1 by 1 rectangle one half-height above the aligned marker
        /// point; for example a point at Y = 200 with iconHeight 10 gives a rectangle at Y = 190.
        /// </summary>
        private static Rect GetMarkerTooltipPosition(MapMarker marker, float iconWidth, float iconHeight, Rect rect)
        {
            if (marker != null)
            {
                PointF position = GetMarkerPosition(marker, iconWidth, iconHeight);
                rect = new Rect(position.X, position.Y - iconHeight, 1, 1);
            }

            return rect;
        }

        #endregion

        #endregion

        #endregion
        
        #region Theme
        /// <summary>
        /// Both theme callbacks do nothing; the theme resources are loaded once in the constructor.
        /// </summary>
        void IThemeElement.OnControlThemeChanged(string oldTheme, string newTheme) { }
        void IThemeElement.OnCommonThemeChanged(string oldTheme, string newTheme) { }
        #endregion
    }
}
