using Microsoft.Maui.Controls;
using System;
using System.ComponentModel;
using System.Collections.ObjectModel;
using System.Linq;
using Microsoft.Maui;
using System.Collections.Specialized;
using Syncfusion.Maui.Graphics.Internals;
using Microsoft.Maui.Graphics;

namespace Syncfusion.Maui.Maps
{
    /// <summary>
    /// Represents a line layer that draws a collection of lines on the specified points.
    /// </summary>
    /// <remarks>
    /// <para>The <see cref="MapLineLayer" /> initialize draw <see cref="MapLine"/> in the map. The <see cref="MapLine"/> is the line element that elaborates geographical shapes on a layer.</para>
    /// <para><see cref="MapLineLayer"/> class inherits from <see cref="MapSublayer"/> class and represents map line collection to show on the map.</para>
    /// <para><see cref="MapLineLayer"/> sets to the map as a <see cref="MapShapeLayer.Sublayer"/>.</para>
    /// </remarks>
    /// <example>
    /// <para>The following code sample explains how to import the Syncfusion.Maui.Maps library and how to instantiate the Maps, <see cref="MapShapeLayer"/> and MapLineLayer controls.</para>
    /// <code> 
    /// region:importNamespace
    /// using Syncfusion.Maui.Maps;
    /// endregion
    /// </code>
    /// <para>In XAML, the ssm.skinid.MapLineLayerExample sample provides the information about drawing several <see cref="MapLine"/> using the MapLineLayer.</para>
    /// <para>The following code example is the simple sample that helps to draw line collection without using <see cref="MapLineLayer"/>.</para>
    /// <code>
    ///  region:shape_source_C#
    ///  <maps:SfMaps>
    ///       
    ///       <maps:MapShapeLayer ShapesSource="{local:ImageResource World_map.json}">
    ///       
    ///           <maps:MapShapeLayer.Sublayer>
    ///       
    ///               <maps:MapLineLayer>
    ///       
    ///                   <maps:MapLine StrokeThickness="5" Stroke="Red"
    ///                       From="{Binding Source={x:Reference equator},Path=Locations}" 			                    To="{x:Static local:Equator.Location1}"/>
    ///                   <maps:MapLine StrokeThickness="5" Stroke="Red" 
    ///                       From="{Binding Source={x:Reference equator},Path=Locations}" 			                    To="{x:Static local:Equator.Location2}"/>
    ///                   <maps:MapLine StrokeThickness="5" Stroke="Red" 
    ///                       From="{Binding Source={x:Reference equator},Path=Locations}"			                        To="{x:Static local:Equator.Location3}"/>
    ///                    <maps:MapLine StrokeThickness="5" Stroke="Red" 
    ///                         From="{Binding Source={x:Reference equator},Path=Locations}"                                      To="{x:Static local:Equator.Location4}"/>
    ///       
    ///               </maps:MapLineLayer>
    ///       
    ///           </maps:MapShapeLayer.Sublayer>
    ///       
    ///       </maps:MapShapeLayer>
    ///       
    /// </maps:SfMaps>
    /// endregion
    /// </code>
    /// </example>
    public sealed class MapLineLayer : MapSublayer
    {
        #region Fields

        /// <summary>
        /// This flag allows the draw animation to run once per layer. After the first update that
        /// starts it, the flag stays false, so later updates and collection replacements never
        /// replay the animation.
        /// </summary>
        private bool canAnimate;

        #endregion

        #region Bindable Properties

        /// <summary>
        /// The bindable property for the <see cref="Lines"/>.
        /// </summary>
        /// <value><c>LinesProperty</c> to represent information about <see cref="Lines"/>.</value>
        public static readonly BindableProperty LinesProperty =
            BindableProperty.Create(
                nameof(Lines),
                typeof(ObservableCollection<MapLine>),
                typeof(MapLineLayer),
                null,
                BindingMode.Default,
                propertyChanged: OnLinesPropertyChanged);

        /// <summary>
        /// The _easing factor for animation of the <see cref="MapLine"/>, the default value is Easing.Linear.
        /// </summary>
        /// <value><c>AnimationEasingProperty</c> to represent information about <see cref="AnimationEasing"/>.</value>
        public static readonly BindableProperty AnimationEasingProperty =
            BindableProperty.Create(
                nameof(AnimationEasing),
                typeof(Easing),
                typeof(MapLineLayer),
                Easing.Linear);

        /// <summary>
        /// The duration time for animation of the <see cref="MapLine"/> the default value is 0.0.
        /// </summary>
        /// <value><c>AnimationDurationProperty</c> to represent information about <see cref="AnimationDuration"/>.</value>
        public static readonly BindableProperty AnimationDurationProperty =
            BindableProperty.Create(
                nameof(AnimationDuration),
                typeof(double),
                typeof(MapLineLayer),
                0.0);

        #endregion

        #region Public properties

        /// <summary>
        /// Gets or sets the collection of <see cref="MapLine"/> elements. Need to set the collection to draw line in a map.
        /// </summary>
        /// <remarks>
        /// <para>The <see cref="MapLine"/> is the collection of <see cref="MapLine"/> elements. Element is a subclass in a .NET MAUI framework that represents a basic building block for user interface (UI) components or elements.</para>
        /// <para>Based on this collection, the <see cref="MapLineLayer"/> line will appear on the map with specified line properties.</para>
        /// </remarks>
        /// <value>It takes <see cref="ObservableCollection"/> of type <see cref="MapLine"/> elements.</value>
        /// <example>
        /// <para>The below example illustrates the initialization of items with <see cref="MapLineLayer"/>.</para>
        /// <code>
        /// region:maplinelayer
        /// 
        /// <maps:SfMaps>
        ///
        ///    <maps:MapShapeLayer ShapesSource="{local:ImageResource World_map.json}">
        ///
        ///       <maps:MapShapeLayer.Sublayer>
        ///
        ///          <maps:MapLineLayer Lines="{Binding Lines}"/>
        ///
        ///       </maps:MapShapeLayer.Sublayer>
        ///
        ///    </maps:MapShapeLayer>
        ///
        /// </maps:SfMaps>
        ///
        /// public class LineViewModel
        /// {
        ///     public ObservableCollection<MapLine> Lines { get; set; }
        ///     public LineViewModel()
        ///     {
        ///        Lines = new ObservableCollection<MapLine>()
        ///        {
        ///            new MapLine()
        ///            {
        ///                From = new MapLatLng(44.078021, 3.862702),
        ///                To = new MapLatLng(30.273032, 120.19939),
        ///                Stroke = Colors.Red,
        ///                StrokeThickness = 5
        ///            },
        ///
        ///            new MapLine
        ///            {
        ///                 From = new MapLatLng(-42.45788169094589, -46.28495418598073),
        ///                To = new MapLatLng(-4.1036461696360435, 39.571175436407116),
        ///                Stroke = Colors.Orange,
        ///                StrokeThickness = 5
        ///            },
        ///
        ///            new MapLine
        ///            {
        ///                From = new MapLatLng(56.86885182226537, -24.65665107472422),
        ///                To = new MapLatLng(23.13644815425316, -117.15080014625922),
        ///                Stroke = Colors.Green,
        ///                StrokeThickness = 5
        ///            },
        ///
        ///            new MapLine
        ///            {
        ///                From = new MapLatLng(10.43678425009974, 75.28648183194687),
        ///                To = new MapLatLng(41.27231490602332, -95.42345295536683),
        ///                Stroke = Colors.Pink,
        ///                StrokeThickness = 5
        ///            },
        ///
        ///            new MapLine
        ///            {
        ///                From = new MapLatLng(12.449698151731584, 131.41770637794968),
        ///                To = new MapLatLng(35.59309404576539, -144.73157815138156),
        ///                Stroke = Colors.Pink,
        ///                StrokeThickness = 5
        ///            },
        ///        };
        ///    }
        /// }
        /// endregion
        /// </code>
        /// </example>
        public ObservableCollection<MapLine>? Lines
        {
            get { return (ObservableCollection<MapLine>)GetValue(LinesProperty); }
            set { SetValue(LinesProperty, value); }
        }

        /// <summary>
        /// Gets or sets the animation and easing factor for <see cref="MapLine"/> in a <see cref="MapLineLayer"/>.
        /// </summary>
        /// <value>
        /// The <see cref="AnimationEasing"/> factor of <see cref="Easing"/> of the shapes.
        /// The default value is <see cref="Easing.Linear"/>.
        /// </value>
        /// <remarks>
        /// To show animation in <see cref="MapLine"/>, it must contain the <see cref="AnimationDuration"/>.
        /// </remarks>
        /// <example>
        /// The following sample illustrates the initialization of items with <see cref="MapLineLayer"/>.
        /// <code>
        /// region:animation
        /// <maps:SfMaps>
        ///
        ///    <maps:MapShapeLayer ShapesSource="{local:ImageResource World_map.json}">
        ///
        ///       <maps:MapShapeLayer.Sublayer>
        ///
        ///          <maps:MapLineLayer Lines="{Binding Lines}" AnimationEasing="SinIn" AnimationDuration="3"/>
        ///
        ///       </maps:MapShapeLayer.Sublayer>
        ///
        ///    </maps:MapShapeLayer>
        ///
        /// </maps:SfMaps>
        /// endregion
        /// </code>
        /// </example>
        public Easing? AnimationEasing
        {
            get
            {
                return (Easing)GetValue(AnimationEasingProperty);
            }

            set
            {
                SetValue(AnimationEasingProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the duration time to show animation for <see cref="MapLine"/> in a <see cref="MapLineLayer"/>.
        /// </summary>
        /// <value>
        /// The animation <see cref="AnimationDuration"/> time of <see cref="Double"/> for the shapes.
        /// The default value is <c>0.0</c>.
        /// </value>
        /// <remarks>
        /// To show animation in Shapes, it must contain <see cref="AnimationEasing"/>.
        /// </remarks>
        /// <example>
        /// The following sample illustrates the initialization of items with <see cref="MapLineLayer"/>.
        /// <code>
        /// region:animation
        /// <maps:SfMaps>
        ///
        ///    <maps:MapShapeLayer ShapesSource="{local:ImageResource World_map.json}">
        ///
        ///       <maps:MapShapeLayer.Sublayer>
        ///
        ///          <maps:MapLineLayer Lines="{Binding Lines}" AnimationEasing="SinIn" AnimationDuration="3"/>
        ///
        ///       </maps:MapShapeLayer.Sublayer>
        ///
        ///    </maps:MapShapeLayer>
        ///
        /// </maps:SfMaps>
        /// endregion
        /// </code>
        /// </example>
        public double AnimationDuration
        {
            get
            {
                return (double)GetValue(AnimationDurationProperty);
            }

            set
            {
                SetValue(AnimationDurationProperty, value);
            }
        }

        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="MapLineLayer"/> class.
        /// </summary>
        /// <remarks>
        ///  Represents a line layer that draws a collection of lines on the specified points. <see cref="MapLine"/> class resembles the <see cref="MapLineLayer"/>.
        /// </remarks>
        public MapLineLayer()
        {
            // Assigning a fresh collection goes through OnLinesPropertyChanged, which subscribes
            // to CollectionChanged. Without it, lines added to the default collection would not be
            // tracked. Each layer gets its own instance.
            Lines = [];
            // The flag starts true so the first UpdateSublayer with a positive duration starts the
            // animation.
            canAnimate = true;
        }

        #endregion

        #region Overriding methods

        /// <remarks>
        /// This member overrides <see cref="BindableObject.OnBindingContextChanged" />.
        /// </remarks>
        protected override sealed void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();

            if (Lines is not null)
            {
                // https://learn.microsoft.com/en-us/dotnet/maui/xaml/binding/binding-objects#reusing-bindings
                // Whenever using a single binding specification on multiple target objects,
                // must use SetInheritedBindingContext on each object explicitly.
                foreach (MapLine line in Lines)
                {
                    // Lines are not in the visual tree as children, so they do not inherit the
                    // context on their own and need it pushed down each time the layer's context
                    // changes.
                    SetInheritedBindingContext(line, BindingContext);
                }
            }
        }

        internal sealed override void DrawSublayers(ICanvas canvas)
        {
            DrawLines(canvas);
        }

        internal sealed override void UpdateSublayer()
        {
            // Projection needs the plot area. Before layout, this method does nothing and leaves
            // the stored points unchanged.
            if (Maps is not null && Maps.PlotArea is not null)
            {
                foreach (MapLine line in Lines ?? Enumerable.Empty<MapLine>())
                {
                    CalculateLine(line);
                }

                // Screen points are computed first, so FromPoint is valid before the first
                // animation frame moves ToPoint back toward From.
                if (AnimationDuration > 0 && canAnimate)
                {
                    CreateLineAnimation();
                    // The flag is cleared immediately, so the animation is never started again
                    // even if this update runs again while it is in progress.
                    canAnimate = false;
                }
            }
        }

        #endregion

        #region Other private methods

        /// <summary>
        /// Draws the line for the map to the provided path.
        /// </summary>
        /// <param name="e">The canvas to draw the lines on.</param>
        internal void DrawLines(ICanvas e)
        {
            // Each line changes stroke colour, cap, dash and size on the shared canvas. Save and
            // restore keep those settings from leaking into whatever draws after this layer.
            e.SaveState();

            foreach (MapLine mapLine in Lines ?? Enumerable.Empty<MapLine>())
            {
                e.StrokeColor = mapLine.Stroke!.ToColor();
                e.StrokeLineCap = mapLine.StrokeLineCap;
                // An empty dash collection becomes an empty pattern, which the canvas draws as a
                // solid stroke.
                e.StrokeDashPattern = mapLine.StrokeDashArray.ToFloatArray();
                e.StrokeSize = (float)mapLine.StrokeThickness;
                e.DrawLine(mapLine.FromPoint, mapLine.ToPoint);
            }

            e.RestoreState();
        }

        internal void CreateLineAnimation()
        {
            if (Maps is not null && Maps.PlotArea is not null)
            {
                // Values run from 0 to 1 over 16 ms frames, and the duration is cast to uint
                // milliseconds. For example, a duration of 3 gives a 3 ms animation, so fractional
                // values are truncated. The "LineAnimation" name must match the one aborted in
                // OnAnimationFinished.
                this.Maps.PlotArea.SubVectorLayerRendererView!.Animate("LineAnimation", OnAnimationUpdate, 0, 1, 16, (uint)AnimationDuration, AnimationEasing, OnAnimationFinished);
            }
        }

        /// <summary>
        /// This moves each line's end along the straight path from From to To in latitude and
        /// longitude, then projects that point. For example, at a value of 0.5, a line from
        /// longitude 30 to 50 has its end at longitude 40. This interpolates in degrees, not along
        /// the projected screen line.
        /// </summary>
        internal void OnAnimationUpdate(double value)
        {
            if (Maps is not null && Maps.PlotArea is not null)
            {
                foreach (MapLine line in Lines ?? Enumerable.Empty<MapLine>())
                {
                    double lineToLong = (line.To.Longitude - line.From.Longitude) * value;
                    double lineToLat = (line.To.Latitude - line.From.Latitude) * value;

                    // Only ToPoint moves. FromPoint stays where CalculateLine put it.
                    line.ToPoint = (Point)Maps.Layer!.ScreenPointFromLatLng(lineToLong + line.From.Longitude, lineToLat + line.From.Latitude);
                }

                this.Maps.PlotArea.SubVectorLayerRendererView?.InvalidateDrawable();
            }
        }

        private void OnAnimationFinished(double value, bool isCompleted)
        {
            if (Maps is not null && Maps.PlotArea is not null)
            {
                // The animation is aborted by name even when it completed normally, so the named
                // animation is cleared on the view.
                this.Maps.PlotArea.SubVectorLayerRendererView!.AbortAnimation("LineAnimation");
            }
        }

        private void Lines_CollectionChanged(object? sender, NotifyCollectionChangedEventArgs e)
        {
            // Reset actions are ignored, so clearing the collection does not unsubscribe the
            // per-line handlers and does not clear Parent.
            e.ApplyCollectionChanges(
                (obj, index, group) => AddLines(obj!),
                (obj, index) => RemoveLines(obj!),
                () => { });

            if (Maps is not null && Maps.PlotArea is not null)
            {
                this.Maps.PlotArea.SubVectorLayerRendererView?.InvalidateDrawable();
            }
        }

        private void AddLines(object e)
        {
            if (e is MapLine mapLine)
            {
                // Binding context is set before projection, so bound From and To values are
                // resolved when the points are computed.
                SetInheritedBindingContext(mapLine, BindingContext);
                CalculateLine(mapLine);
                mapLine.PropertyChanged += MapLinePropertyChanged;
                // Parent is assigned here, but RemoveLines does not clear it, so a removed line
                // keeps this layer as its parent.
                mapLine.Parent = this;
            }
        }

        private void RemoveLines(object e)
        {
            if (e is MapLine mapLine)
            {
                mapLine.PropertyChanged -= MapLinePropertyChanged;
            }
        }

        private static void OnLinesPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            if (bindable is MapLineLayer layer)
            {
                // Detaching the old collection and its lines keeps a replaced collection from
                // driving redraws of this layer through leftover handlers.
                if (oldValue is ObservableCollection<MapLine> oldValues)
                {
                    // Supposing that '.NET MAUI Collection unsubscribes CollectionChanged event upon collection loses all the references'.
                    // If so, this makes unsubscribing unnecessary.
                    // In .NET MAUI, Column, Row, SearchResults, and ItemsSource use the Clear() API to erase the item collection without them being re-assigned.
                    // They subscribe to the CollectionChanged event in OnLoaded() and unsubscribe from the CollectionChanged event in OnUnLoaded().
                    // Source: https://github.com/dotnet/maui/blob/main/src/Controls/src/Core/ObservableCollection.cs
                    oldValues.CollectionChanged -= layer.Lines_CollectionChanged;

                    foreach (MapLine item in oldValues)
                    {
                        item.PropertyChanged -= layer.MapLinePropertyChanged;
                        item.Parent = null;
                    }
                }

                if (newValue is ObservableCollection<MapLine> newValues)
                {
                    newValues.CollectionChanged += layer.Lines_CollectionChanged;

                    // Existing items never pass through AddLines, so their context, parent and
                    // handler are wired here. Screen points come only from the UpdateSublayer call
                    // below, and only once the plot area has bounds.
                    foreach (MapLine item in newValues)
                    {
                        SetInheritedBindingContext(item, layer.BindingContext);
                        item.Parent = layer;
                        item.PropertyChanged += layer.MapLinePropertyChanged;
                    }
                }

                // With empty bounds, projection would place points against an unsized plot area,
                // so the update is deferred until the plot area has bounds.
                if (layer.Maps is not null && !layer.Maps.PlotAreaBounds.IsEmpty)
                {
                    layer.UpdateSublayer();

                    if (layer.Maps.PlotArea != null)
                    {
                        layer.Maps.PlotArea.SubVectorLayerRendererView?.InvalidateDrawable();
                    }
                }
            }
        }

        private void MapLinePropertyChanged(object? sender, PropertyChangedEventArgs e)
        {
            if (sender is MapLine mapLine)
            {
                // Changes made before layout are skipped. The points are computed later by
                // UpdateSublayer.
                if (Maps is not null && Maps.PlotArea is not null && !Maps.PlotAreaBounds.IsEmpty)
                {
                    // Only coordinate changes need reprojection. Style changes reuse the stored
                    // points and just redraw.
                    if (e.PropertyName == MapLine.FromProperty.PropertyName || e.PropertyName == MapLine.ToProperty.PropertyName)
                    {
                        CalculateLine(mapLine);
                        this.Maps.PlotArea.SubVectorLayerRendererView?.InvalidateDrawable();
                    }
                    else if (e.PropertyName == MapLine.StrokeThicknessProperty.PropertyName ||
                        e.PropertyName == MapLine.StrokeProperty.PropertyName ||
                        e.PropertyName == MapLine.StrokeLineCapProperty.PropertyName ||
                        e.PropertyName == MapLine.StrokeDashArrayProperty.PropertyName)
                    {
                        this.Maps.PlotArea.SubVectorLayerRendererView?.InvalidateDrawable();
                    }
                }
            }
        }

        /// <summary>
        /// Calculate the line points from the maps instance to the point the app specified.
        /// </summary>
        /// <param name="e">The line whose screen points are calculated.</param>
        private void CalculateLine(MapLine e)
        {
            // This projects both ends from the current coordinates, which resets any partial
            // ToPoint an animation left. Note that the longitude is passed before the latitude.
            if (Maps is not null)
            {
                e.FromPoint = (Point)Maps.Layer!.ScreenPointFromLatLng(e.From.Longitude, e.From.Latitude);
                e.ToPoint = (Point)Maps.Layer!.ScreenPointFromLatLng(e.To.Longitude, e.To.Latitude);
            }
        }

        #endregion
    }
}
