/*
 * Keeps a bindable collection of MapArc items, listens to changes of the collection and of each
 * arc, and turns each arc into a cached quadratic curve that is later stroked on the canvas. When
 * Arcs is replaced or items are added, the handlers are wired, and CreateArc projects From and To
 * to screen points, computes a control point and stores the path in the arc's ArcPath.
 * DrawSublayers then only strokes those cached paths, so CreateArc or UpdateSublayer has to run
 * before drawing, because ArcPath stays null until then. FromPoint, ToPoint, ControlPoint and
 * ArcPath on MapArc are shared state written only by this layer.
 */
using Microsoft.Maui.Controls;
using System.Collections.ObjectModel;
using System.ComponentModel;
using Microsoft.Maui.Graphics;
using Microsoft.Maui;
using Syncfusion.Maui.Themes;
using System.Collections.Specialized;
using Syncfusion.Maui.Graphics.Internals;

namespace Syncfusion.Maui.Maps
{
    /// <summary>
    /// The MapArcLayer control is a subclass of MapSubLayer that displays a collection of <see cref="MapArc"/>.
    /// </summary>
    public sealed class MapArcLayer : MapSublayer
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="MapArcLayer" /> class.
        /// </summary>
        public MapArcLayer()
        {
            // Assigning through the bindable property runs OnArcsPropertyChanged, which subscribes
            // to this collection's CollectionChanged event.
            this.Arcs = new ObservableCollection<MapArc>();
        }

        /// <summary>
        /// Gets a collection of <see cref="MapArc"/> that displays on the <see cref="MapArcLayer"/>.
        /// </summary>
        /// <example>            
        /// <code><![CDATA[
        /// <maps:MapArcLayer>
        ///  <maps:MapArc From="55,10" To="65,35"/>
        ///  <maps:MapArc From="20,15" To="0,5"/>
        ///  <maps:MapArc From="-15,-10" To="-45,-35"/>
        /// </maps:MapArcLayer>
        /// ]]></code>
        /// </example>
        /// <example>            
        /// <code><![CDATA[
        /// MapArcLayer layer = new MapArcLayer();
        /// layer.Arcs =new ObservableCollection<MapArc>()
        ///  {
        ///    new MapArc() { From = new MapLatLng(55, 10), To = new MapLatLng(65, 35) },
        ///    new MapArc() { From = new MapLatLng(20, 15), To = new MapLatLng(0, 5) },
        ///    new MapArc() { From = new MapLatLng(-15, -10), To = new MapLatLng(-45, -35) }
        ///  };
        /// this.Maps.Layers.Add(layer);
        /// ]]></code>
        /// </example>
        /// <value>It accepts <see cref="MapArc"/> values and its default value is an empty collection. </value>
        public ObservableCollection<MapArc> Arcs
        {
            get { return (ObservableCollection<MapArc>)GetValue(ArcsProperty); }
            set { this.SetValue(ArcsProperty, value); }
        }

        /// <summary>
        /// The dependency property for the Arcs of the <see cref="MapArcLayer"/>.
        /// </summary>
        /// <returns>The <see cref="BindableProperty"/> for <see cref="Arcs" />.</returns>
        public static readonly BindableProperty ArcsProperty =
            BindableProperty.Create(nameof(Arcs), typeof(ObservableCollection<MapArc>), typeof(MapArcLayer), null, BindingMode.Default, null, OnArcsPropertyChanged);

        /// <summary>
        /// Passes the binding context of the layer on to its arcs.
        /// </summary>
        protected override sealed void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();
            // Arcs can be null if a caller assigns null to it.
            if (this.Arcs != null)
            {
                foreach (var element in this.Arcs)
                {
                    Microsoft.Maui.Controls.BindableObject.SetInheritedBindingContext(element, this.BindingContext);
                }
            }
        }

        private void Arcs_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Added items go to AddArcs and removed items go to RemoveArcs; the third action is
            // empty, so nothing extra is done for that case.
            e.ApplyCollectionChanges(
                (obj, index, isShadow) => AddArcs(obj),
                (obj, index) => RemoveArcs(obj),
                () => { });

            if (this.Maps != null && this.Maps.PlotArea != null)
            {
                this.Maps.PlotArea.SubVectorLayerRendererView?.InvalidateDrawable();
            }
        }

        private void AddArcs(object? e)
        {
            // Items that are not MapArc are skipped.
            var shapeElement = e as MapArc;
            if (shapeElement != null)
            {
                Microsoft.Maui.Controls.BindableObject.SetInheritedBindingContext(shapeElement, BindingContext);
                // The path is built before the handler is attached, so the new arc can be drawn at
                // the next redraw; if Maps is null it gets an empty path.
                CreateArc(shapeElement);
                shapeElement.PropertyChanged += MapArcPropertyChanged;
                shapeElement.Parent = this;
            }
        }

        private void RemoveArcs(object? e)
        {
            var shapeElement = e as MapArc;
            if (shapeElement != null)
            {
                shapeElement.PropertyChanged -= MapArcPropertyChanged;
            }
        }

        private static void OnArcsPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var mapLayer = bindable as MapArcLayer;
            if (mapLayer != null)
            {
                if (oldValue is ObservableCollection<MapArc> oldCollection)
                {
                    // The old collection is unhooked so its later changes no longer rebuild or
                    // redraw this layer.
                    oldCollection.CollectionChanged -= mapLayer.Arcs_CollectionChanged;
                    foreach (var shapeElement in oldCollection)
                    {
                        shapeElement.PropertyChanged -= mapLayer.MapArcPropertyChanged;
                        shapeElement.Parent = null;
                    }
                }

                if (newValue is ObservableCollection<MapArc> newCollection)
                {
                    // Arcs already returns newValue here, so the new collection is the one that
                    // gets subscribed.
                    mapLayer.Arcs.CollectionChanged += mapLayer.Arcs_CollectionChanged;

                    foreach (var element in mapLayer.Arcs)
                    {
                        Microsoft.Maui.Controls.BindableObject.SetInheritedBindingContext(element, mapLayer.BindingContext);
                        element.Parent = mapLayer;
                        element.PropertyChanged += mapLayer.MapArcPropertyChanged;
                    }
                }

                // Paths are built only once the plot area has a size; before that, projected
                // points would be meaningless, so building waits for a later UpdateSublayer call.
                if (mapLayer.Maps != null && !mapLayer.Maps.PlotAreaBounds.IsEmpty)
                {
                    mapLayer.UpdateSublayer();
                    if (mapLayer.Maps.PlotArea != null)
                    {
                        mapLayer.Maps.PlotArea.SubVectorLayerRendererView?.InvalidateDrawable();
                    }
                }
            }
        }

#pragma warning disable IDE0060
        private void MapArcPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            var shapeElement = sender as MapArc;
            if (shapeElement != null)
            {
                if (this.Maps != null && this.Maps.PlotArea != null && !this.Maps.PlotAreaBounds.IsEmpty)
                {
                    // These four properties change the geometry, so the path is rebuilt; the
                    // stroke properties below are read by DrawArcs at every draw, so a redraw is
                    // enough for them.
                    if (e.PropertyName == MapArc.HeightFactorProperty.PropertyName ||
                        e.PropertyName == MapArc.ControlPointFactorProperty.PropertyName ||
                        e.PropertyName == MapArc.FromProperty.PropertyName ||
                        e.PropertyName == MapArc.ToProperty.PropertyName)
                    {
                        this.CreateArc(shapeElement);
                        this.Maps.PlotArea.SubVectorLayerRendererView?.InvalidateDrawable();
                    }
                    else if (e.PropertyName == MapArc.StrokeProperty.PropertyName ||
                        e.PropertyName == MapArc.StrokeThicknessProperty.PropertyName ||
                        e.PropertyName == MapArc.StrokeDashArrayProperty.PropertyName)
                    {
                        this.Maps.PlotArea.SubVectorLayerRendererView?.InvalidateDrawable();
                    }
                }
            }
        }

#pragma warning restore IDE0060
        internal override sealed void DrawSublayers(ICanvas e)
        {
            this.DrawArcs(e);
        }

        internal void DrawArcs(ICanvas e)
        {
            if (this.Arcs == null)
            {
                return;
            }

            // The state is saved and restored so that the stroke settings of the arcs do not carry
            // over to later drawing on the same canvas.
            e.SaveState();
            foreach(var item in Arcs)
            {
                // Each arc sets its own color, dash pattern and thickness, so every arc is drawn
                // with its own style.
                e.StrokeColor = item.Stroke.ToColor();
                e.StrokeDashPattern = item.StrokeDashArray.ToFloatArray();
                e.StrokeSize = (float)item.StrokeThickness;
                e.DrawPath(item.ArcPath);
            }

            e.RestoreState();
        }

        internal override sealed void UpdateSublayer()
        {
            if (this.Arcs == null)
            {
                return;
            }

            // Rebuilds every path from the current projection, for example after the plot area
            // bounds change.
            foreach (MapArc shape in Arcs)
            {
                this.CreateArc(shape);
            }
        }

        /// <summary>
        /// Returns a point on the segment at ControlPointFactor, shifted sideways by HeightFactor
        /// times the segment length.
        /// </summary>
        Point CalculateControlPoint(MapArc shape)
        {
            double controlX, controlY;

            var x_dist = shape.ToPoint.X - shape.FromPoint.X;

            var y_dist = shape.ToPoint.Y - shape.FromPoint.Y;

            // The offset (k, -j) is perpendicular to the From-To direction (x_dist, y_dist), so
            // its length is HeightFactor times the distance between the two points.
            var k = shape.HeightFactor * y_dist;
            var j = shape.HeightFactor * x_dist;

            // Linear interpolation: with factor 0 the base point is FromPoint, with 1 it is
            // ToPoint.
            controlX = ((1 - shape.ControlPointFactor) * shape.FromPoint.X) +
                                            (shape.ControlPointFactor * shape.ToPoint.X);
            controlY = ((1 - shape.ControlPointFactor) * shape.FromPoint.Y) +
                                            (shape.ControlPointFactor * shape.ToPoint.Y);

            // Flipping the sign when From is right of To keeps the bulge on the same side when the
            // endpoints are swapped. Example: From (0,0), To (100,0), HeightFactor 0.2, factor 0.5
            // gives k = 0, j = 20, base (50,0) and control point (50,-20). Swapping the endpoints
            // also yields (50,-20). Equal X values take the else branch.
            if (shape.FromPoint.X < shape.ToPoint.X)
            {
                controlX += k;
                controlY -= j;
            }
            else
            {
                controlX -= k;
                controlY += j;
            }

            return new Point(controlX, controlY);
        }

        void CreateArc(MapArc shape)
        {
            var path = new PathF();

            if(this.Maps != null)
            {
                // The projection call takes longitude first, then latitude.
                shape.FromPoint = (Point)this.Maps.Layer.ScreenPointFromLatLng(shape.From.Longitude, shape.From.Latitude);
                shape.ToPoint = (Point)this.Maps.Layer.ScreenPointFromLatLng(shape.To.Longitude, shape.To.Latitude);
                shape.ControlPoint = this.CalculateControlPoint(shape);
                path.MoveTo((float)shape.FromPoint.X, (float)shape.FromPoint.Y);
                // The quadratic curve bends toward the control point but does not pass through it.
                // In the example above its peak is at (50,-10), half the offset.
                path.QuadTo((PointF)shape.ControlPoint, (PointF)shape.ToPoint);
            }
            // The path is always replaced, and it is empty when Maps is null.
            shape.ArcPath = path;

        }
    }
}
