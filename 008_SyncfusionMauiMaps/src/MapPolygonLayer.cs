using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using Syncfusion.Maui.Graphics.Internals;
using System.Collections.ObjectModel;
using System.ComponentModel;

namespace Syncfusion.Maui.Maps
{
	/// <summary>
	/// Represents a MapPolygonLayer that displays a collection of <see cref="MapPolygon"></see> objects.
	/// </summary>
	/// <remarks>
	/// Polygons define a list of LatLongs that represent a polygon's on the map. The Fill property is used to set the fill color of the polygons. Similarly, the Stroke, 
	/// StrokeThickness properties are used to set the stroke(border) style of the polygons. 
	/// </remarks>
	public sealed class MapPolygonLayer : MapSublayer
	{
		#region Property
		/// <summary>
		/// The Polygons property of the MapPolygonLayer.
		/// </summary>
		/// <remarks>A collection of <see cref="MapPolygon"/> objects to be drawn in the <see cref="SfMaps"/>.</remarks>
		public static readonly BindableProperty PolygonsProperty =
			BindableProperty.Create(nameof(Polygons), typeof(ObservableCollection<MapPolygon>), typeof(MapPolygonLayer), null, BindingMode.Default, null, OnPolygonsPropertyChanged);
		#endregion

		#region Constructor

		/// <summary>
		/// Initializes a new instance of the <see cref="MapPolygonLayer"/> class.
		/// </summary>
		public MapPolygonLayer()
		{
			// Assigning here goes through OnPolygonsPropertyChanged, which hooks
			// CollectionChanged, so polygons added later get a path, a parent and change tracking.
			Polygons = new ObservableCollection<MapPolygon>();
		}
		#endregion

		#region Properties
		/// <summary>
		/// Gets or sets the collection of <see cref="MapPolygon"/> objects to be drawn in the <see cref="SfMaps"/>.
		/// </summary>
		/// <value>Represents the MapPolygon collection object. The default value is <see langword="null"/></value>
		public ObservableCollection<MapPolygon> Polygons
		{
			get { return (ObservableCollection<MapPolygon>)GetValue(PolygonsProperty); }
			set { SetValue(PolygonsProperty, value); }
		}
		#endregion

		#region Methods

		#region Virtual methods
		/// <inheritdoc/>
		protected sealed override void OnBindingContextChanged()
		{
			base.OnBindingContextChanged();
			// Polygons can be set to null, so the loop is skipped rather than throwing; each
			// polygon takes the layer's binding context unless it has its own.
			if (Polygons != null)
			{
				foreach (MapPolygon mapelement in Polygons)
				{
					SetInheritedBindingContext(mapelement, BindingContext);
				}
			}
		}
		#endregion

		#region Internal methods

		/// <inheritdoc/>
		internal sealed override void DrawSublayers(ICanvas e)
		{
			this.DrawPolygons(e);
		}

		/// <inheritdoc/>
		internal sealed override void UpdateSublayer()
		{
			// Rebuilds every path from the current projection, so it must run again whenever the
			// map's screen mapping changes.
			if (Polygons == null)
			{
				return;
			}

			foreach (MapPolygon polygon in Polygons)
			{
				CreatePolygon(polygon);
			}
		}

		internal void DrawPolygons(ICanvas e)
		{
			if (Polygons == null)
			{
				return;
			}

			// Saving and restoring keeps these stroke and fill settings from leaking into
			// sublayers drawn afterwards.
			e.SaveState();
			foreach (MapPolygon polygon in Polygons)
			{
				e.StrokeSize = (float)polygon.StrokeThickness;
				e.FillColor = polygon.Fill.ToColor();
				e.StrokeColor = polygon.Stroke.ToColor();
				// Fill comes before the outline so the border is drawn on top and is not half
				// covered by the fill.
				e.FillPath(polygon.PolygonPath);
				e.DrawPath(polygon.PolygonPath);
			}
			e.RestoreState();
		}
		#endregion

		#region Private methods
		private void Polygons_CollectionChanged(object? sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
		{
			// The reset callback does nothing, so after a Clear the removed polygons keep their
			// PropertyChanged handlers.
			e.ApplyCollectionChanges(
				AddPolygons,
				RemovePolygons,
				() =>
				{

				});
			// Redraw even when no map is attached yet is skipped; paths created without a map are
			// empty and drawn as nothing.
			if (Maps != null && Maps.PlotArea != null)
			{
				Maps.PlotArea.SubVectorLayerRendererView?.InvalidateDrawable();
			}
		}

		private void AddPolygons(object? e)
		{
			if (e is MapPolygon mapPolygon)
			{
				// Context and path are set up before subscribing, so a property change raised
				// during setup cannot reach a half-built polygon.
				SetInheritedBindingContext(mapPolygon, BindingContext);
				CreatePolygon(mapPolygon);
				mapPolygon.PropertyChanged += MapPolygonPropertyChanged;
				// Setting Parent last makes the layer own the polygon only once it is fully
				// prepared.
				mapPolygon.Parent = this;
			}
		}

		private void RemovePolygons(object? e)
		{
			if (e is MapPolygon mapPolygon)
			{
				mapPolygon.PropertyChanged -= MapPolygonPropertyChanged;
			}
		}

		private static void OnPolygonsPropertyChanged(BindableObject bindable, object oldValue, object newValue)
		{
			if (bindable is MapPolygonLayer mapPolygonLayer)
			{
				// unsubscribe to the old observable collection
				if (oldValue is ObservableCollection<MapPolygon> oldObservable)
				{
					// The old collection is detached completely, so its later changes no longer
					// redraw this layer and its polygons are released.
					oldObservable.CollectionChanged -= mapPolygonLayer.Polygons_CollectionChanged;
					foreach (MapPolygon mapElement in oldObservable)
					{
						mapElement.PropertyChanged -= mapPolygonLayer.MapPolygonPropertyChanged;
						mapElement.Parent = null;
					}
				}

				// subscribe to the new observable collection
				if (newValue is ObservableCollection<MapPolygon> newObservable)
				{
					// The new collection is read back through the property, which already holds
					// newValue at this point.
					mapPolygonLayer.Polygons.CollectionChanged += mapPolygonLayer.Polygons_CollectionChanged;
					foreach (MapPolygon mapElement in mapPolygonLayer.Polygons)
					{
						SetInheritedBindingContext(mapElement, mapPolygonLayer.BindingContext);
						mapElement.Parent = mapPolygonLayer;
						mapElement.PropertyChanged += mapPolygonLayer.MapPolygonPropertyChanged;
					}
				}

				// Projection needs a laid-out plot area; with empty bounds the paths are built
				// later by the map's own UpdateSublayer call.
				if (mapPolygonLayer.Maps != null && !mapPolygonLayer.Maps.PlotAreaBounds.IsEmpty)
				{
					mapPolygonLayer.UpdateSublayer();
					if (mapPolygonLayer.Maps.PlotArea != null)
					{
						mapPolygonLayer.Maps.PlotArea.SubVectorLayerRendererView?.InvalidateDrawable();
					}
				}
			}
		}

		private void MapPolygonPropertyChanged(object? sender, PropertyChangedEventArgs e)
		{
			if (sender is MapPolygon mapPolygon)
			{
				if (Maps != null && Maps.PlotArea != null && !Maps.PlotAreaBounds.IsEmpty)
				{
					// Only a new Points value changes geometry; colour and thickness changes just
					// need a redraw, since DrawPolygons reads them live.
					if (e.PropertyName == MapPolygon.PointsProperty.PropertyName)
					{
						CreatePolygon(mapPolygon);
						Maps.PlotArea.SubVectorLayerRendererView?.InvalidateDrawable();
					}
					else if (e.PropertyName == MapPolygon.FillProperty.PropertyName ||
						e.PropertyName == MapPolygon.StrokeProperty.PropertyName ||
						e.PropertyName == MapPolygon.StrokeThicknessProperty.PropertyName)
					{
						Maps.PlotArea.SubVectorLayerRendererView?.InvalidateDrawable();
					}
				}
			}
		}

		private void CreatePolygon(MapPolygon mapPolygon)
		{
			// A fresh path replaces the old one, so an empty Points list or no map leaves an empty
			// path that draws nothing.
			PathF polygonPath = new PathF();
			if (Maps != null && mapPolygon.Points.Count > 0)
			{
				for (int i = 0; i < mapPolygon.Points.Count; i++)
				{
					// ScreenPointFromLatLng takes longitude first, then latitude, the reverse of
					// the usual lat/long order.
					PointF point = Maps.Layer.ScreenPointFromLatLng(mapPolygon.Points[i].Longitude, mapPolygon.Points[i].Latitude);
					if (i == 0)
					{
						polygonPath.MoveTo(point.X, point.Y);
					}
					else
					{
						polygonPath.LineTo(point.X, point.Y);
					}
				}
				// Closing joins the last point back to the first, so three points give a triangle
				// with three edges.
				polygonPath.Close();
			}
			mapPolygon.PolygonPath = polygonPath;
		}
		#endregion

		#endregion
	}
}
