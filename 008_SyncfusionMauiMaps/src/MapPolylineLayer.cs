using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using Syncfusion.Maui.Graphics.Internals;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;

namespace Syncfusion.Maui.Maps
{
	/// <summary>
	/// Represents a MapPolylineLayer that displays a collection of <see cref="MapPolyline"/> objects.
	/// </summary>
	/// <remarks>
	/// A Polyline is a series of connected line segments. The Stroke property specifies the outline color of the polyline.
	/// The StrokeThickness property specifies the thickness of the polyline. The StrokeLineCap property specifies the
	/// shape of the polyline line's end.The polylines are animated when the animation duration is greater than zero.
	/// Various LineCap can be applied to the line, which includes round, flat, and square. 
	/// </remarks>
	public sealed class MapPolylineLayer : MapSublayer
	{
		#region Field
		/// <summary>
		/// Set so a fresh point set animates once; UpdateSublayer clears it after starting, so
		/// later refreshes such as zoom or pan draw the full line at once.
		/// </summary>
		private bool canAnimate;
		#endregion

		#region Bindable Property

		/// <summary>
		/// The Polylines property of the MapPolylineLayer.
		/// </summary>
		/// <remarks>A collection of <see cref="MapPolyline"/> objects to be drawn in the <see cref="SfMaps"/>.</remarks>
		public static readonly BindableProperty PolylinesProperty =
			BindableProperty.Create(nameof(Polylines), typeof(ObservableCollection<MapPolyline>), typeof(MapPolylineLayer), null, BindingMode.Default, null, OnPolylinesPropertyChanged);

		/// <summary>
		/// The AnimationEasing property of the MapPolylineLayer.
		/// </summary>
		/// <remarks> This property is used to set the animation easing of the polylines.</remarks>
		public static readonly BindableProperty AnimationEasingProperty =
			BindableProperty.Create(nameof(AnimationEasing), typeof(Easing), typeof(MapPolylineLayer), Easing.Linear, BindingMode.OneWay);

		/// <summary>
		/// The AnimationDuration property of the MapPolyline.
		/// </summary>
		/// <remarks> Gets or sets the animation duration for polyline. The default value is 0.</remarks>
		public static readonly BindableProperty AnimationDurationProperty = BindableProperty.Create(nameof(AnimationDuration), typeof(double), typeof(MapPolylineLayer), 0.0, BindingMode.OneWay);

		#endregion

		#region Constructor

		/// <summary>
		/// Initializes a new instance of the <see cref="MapPolylineLayer"/> class.
		/// </summary>
		public MapPolylineLayer()
		{
			// The constructor setter fires OnPolylinesPropertyChanged, which subscribes to the
			// collection before any user items are added.
			Polylines = new ObservableCollection<MapPolyline>();
			canAnimate = true;
		}
		#endregion

		#region Properties

		/// <summary>
		/// Gets or sets the collection of<see cref="MapPolyline"/> objects to be drawn in the <see cref="SfMaps"/>.
		/// </summary>
		/// <value>Represents the MapPolyline collection object. The default value is <see langword="null"/></value>
		public ObservableCollection<MapPolyline> Polylines
		{
			get { return (ObservableCollection<MapPolyline>)GetValue(PolylinesProperty); }
			set { SetValue(PolylinesProperty, value); }
		}

		/// <summary>
		/// Gets or sets the animation easing of the polyline.
		/// </summary>
		public Easing AnimationEasing
		{
			get { return (Easing)GetValue(AnimationEasingProperty); }
			set { SetValue(AnimationEasingProperty, value); }
		}

		/// <summary>
		/// Gets or sets the animation duration for polyline.
		/// </summary>
		/// <value>0 by default</value>
		public double AnimationDuration
		{
			get { return (double)GetValue(AnimationDurationProperty); }
			set { SetValue(AnimationDurationProperty, value); }
		}
		#endregion

		#region Method

		#region Public methods

		/// <inheritdoc/>
		protected sealed override void OnBindingContextChanged()
		{
			base.OnBindingContextChanged();
			if (Polylines != null)
			{
				foreach (MapPolyline mapelement in Polylines)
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
			this.DrawPolylines(e);
		}

		/// <inheritdoc/>
		internal sealed override void UpdateSublayer()
		{
			if (Maps != null && Maps.PlotArea != null && Polylines != null)
			{
				// The animation runs only when a duration above zero is set and a new point set is
				// waiting; it draws the paths itself, so the immediate build is skipped.
				if (AnimationDuration > 0 && this.canAnimate)
				{
					CreatePolyLineAnimation();
					this.canAnimate = false;
				}
				else
				{
					foreach (MapPolyline polyline in Polylines)
					{
						CreatePolyline(polyline);
					}
				}
			}
		}

		internal void DrawPolylines(ICanvas e)
		{
			if (Polylines == null)
			{
				return;
			}

			e.SaveState();
			foreach (MapPolyline polyline in Polylines)
			{
				if (polyline.PolylinePath != null)
				{
					e.StrokeColor = polyline.Stroke.ToColor();
					e.StrokeLineCap = polyline.StrokeLineCap;
					// An empty DoubleCollection gives an empty dash pattern, so the stroke is
					// solid by default.
					e.StrokeDashPattern = polyline.StrokeDashArray.ToFloatArray();
					e.StrokeSize = (float)polyline.StrokeThickness;
					e.DrawPath(polyline.PolylinePath);
				}
			}
			e.RestoreState();
		}

		internal void CreatePolyLineAnimation()
		{
			if (this.Maps != null && this.Maps.PlotArea != null)
			{
				// Animates a progress value from 0 to 1 in 16 ms steps over AnimationDuration
				// milliseconds; the fraction is truncated by the uint cast.
				this.Maps.PlotArea.SubVectorLayerRendererView.Animate("PolylineAnimation", OnAnimationUpdate, 0, 1, 16, (uint)this.AnimationDuration, this.AnimationEasing, OnAnimationFinished);
			}
		}

		internal void OnAnimationUpdate(double value)
		{
			if (this.Maps != null && this.Maps.PlotArea != null)
			{
				foreach (MapPolyline polyline in Polylines)
				{
					polyline.PolylinePath = new PathF();
					// Progress scales the point count; with 5 points at 0.5 the loop runs while i
					// < 2.5, drawing points 0 to 2. At 1 all points are drawn.
					for (int i = 0; i < polyline.Points.Count * System.Math.Min(value, 1); i++)
					{
						PointF point = this.Maps.Layer.ScreenPointFromLatLng(polyline.Points[i].Longitude, polyline.Points[i].Latitude);
						if (i == 0)
						{
							polyline.PolylinePath.MoveTo(point.X, point.Y);
						}
						else
						{
							polyline.PolylinePath.LineTo(point.X, point.Y);
						}
					}
					// Invalidates once per polyline on every animation tick, so each frame shows
					// the partly drawn lines.
					this.Maps.PlotArea.SubVectorLayerRendererView?.InvalidateDrawable();
				}
			}
		}

		private void OnAnimationFinished(double value, bool isCompleted)
		{
			if (this.Maps != null && this.Maps.PlotArea != null)
			{
				// The named animation is aborted on completion so a later CreatePolyLineAnimation
				// can start the same name again.
				this.Maps.PlotArea.SubVectorLayerRendererView.AbortAnimation("PolylineAnimation");
			}
		}
		#endregion

		#region private methods

		private void Polylines_CollectionChanged(object? sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
		{
			e.ApplyCollectionChanges(
				AddPolylines,
				RemovePolylines,
				() =>
				{

				});
			if (Maps != null && Maps.PlotArea != null)
			{
				Maps.PlotArea.SubVectorLayerRendererView?.InvalidateDrawable();
			}
		}

		private void AddPolylines(object? e)
		{
			if (e is MapPolyline mapPolyline)
			{
				SetInheritedBindingContext(mapPolyline, BindingContext);
				CreatePolyline(mapPolyline);
				mapPolyline.PropertyChanged += MapPolylinePropertyChanged;
				// Only ObservableCollection points are subscribed here, while removal unhooks any
				// INotifyCollectionChanged; the two checks differ.
				if (mapPolyline.Points is ObservableCollection<MapLatLng> polylinePoints)
				{
					polylinePoints.CollectionChanged += this.MapPolylineLayer_CollectionChanged;
				}
				mapPolyline.Parent = this;
			}
		}

		private void RemovePolylines(object? e)
		{
			if (e is MapPolyline mapPolyline)
			{
				mapPolyline.PropertyChanged -= MapPolylinePropertyChanged;
				if (mapPolyline.Points is INotifyCollectionChanged polylinePoints)
				{
					polylinePoints.CollectionChanged -= this.MapPolylineLayer_CollectionChanged;
				}
			}
		}

		private static void OnPolylinesPropertyChanged(BindableObject bindable, object oldValue, object newValue)
		{
			if (bindable is MapPolylineLayer mapPolylineLayer)
			{
				// unsubscribe to the old observable collection
				if (oldValue is ObservableCollection<MapPolyline> oldObservable)
				{
					// Point collections of the old polylines are unhooked too, otherwise editing
					// them would still refresh this layer.
					oldObservable.CollectionChanged -= mapPolylineLayer.Polylines_CollectionChanged;
					foreach (MapPolyline mapElement in oldObservable)
					{
						mapElement.PropertyChanged -= mapPolylineLayer.MapPolylinePropertyChanged;
						if (mapElement.Points is INotifyCollectionChanged polylinePoints)
						{
							polylinePoints.CollectionChanged -= mapPolylineLayer.MapPolylineLayer_CollectionChanged;
						}
						mapElement.Parent = null;
					}
				}

				// subscribe to the new observable collection
				if (newValue is ObservableCollection<MapPolyline> newObservable)
				{
					mapPolylineLayer.Polylines.CollectionChanged += mapPolylineLayer.Polylines_CollectionChanged;
					foreach (MapPolyline mapElement in mapPolylineLayer.Polylines)
					{
						SetInheritedBindingContext(mapElement, mapPolylineLayer.BindingContext);
						mapElement.PropertyChanged += mapPolylineLayer.MapPolylinePropertyChanged;
						if (mapElement.Points is INotifyCollectionChanged polylinePoints)
						{
							polylinePoints.CollectionChanged += mapPolylineLayer.MapPolylineLayer_CollectionChanged;
						}
						mapElement.Parent = mapPolylineLayer;
					}
				}

				// As with polygons, projection waits until the plot area has bounds; the map calls
				// UpdateSublayer when layout completes.
				if (mapPolylineLayer.Maps != null && !mapPolylineLayer.Maps.PlotAreaBounds.IsEmpty)
				{
					mapPolylineLayer.UpdateSublayer();
					if (mapPolylineLayer.Maps.PlotArea != null)
					{
						mapPolylineLayer.Maps.PlotArea.SubVectorLayerRendererView?.InvalidateDrawable();
					}
				}
			}
		}

		private void MapPolylineLayer_CollectionChanged(object? sender, NotifyCollectionChangedEventArgs e)
		{
			// Editing a polyline's points re-arms the animation, so the line is drawn in again
			// over AnimationDuration.
			this.canAnimate = true;
			UpdateSublayer();
			this.Maps?.PlotArea?.SubVectorLayerRendererView?.InvalidateDrawable();
		}

		private void MapPolylinePropertyChanged(object? sender, PropertyChangedEventArgs e)
		{
			if (sender is MapPolyline mapPolyline)
			{
				if (Maps != null && Maps.PlotArea != null && !Maps.PlotAreaBounds.IsEmpty)
				{
					if (e.PropertyName == MapPolyline.PointsProperty.PropertyName)
					{
						// The new point collection is subscribed, but the previous one is never
						// unhooked here, since its old value is not available in this handler.
						if (mapPolyline.Points is INotifyCollectionChanged polylinePoints)
						{
							polylinePoints.CollectionChanged += this.MapPolylineLayer_CollectionChanged;
						}

						this.canAnimate = true;
						UpdateSublayer();
						Maps.PlotArea.SubVectorLayerRendererView?.InvalidateDrawable();
					}
					else if (e.PropertyName == MapPolyline.StrokeProperty.PropertyName ||
						e.PropertyName == MapPolyline.StrokeThicknessProperty.PropertyName ||
						e.PropertyName == MapPolyline.StrokeLineCapProperty.PropertyName ||
						e.PropertyName == MapPolyline.StrokeDashArrayProperty.PropertyName)
					{
						Maps.PlotArea.SubVectorLayerRendererView?.InvalidateDrawable();
					}
				}
			}
		}

		private void CreatePolyline(MapPolyline mapPolyline)
		{
			PathF polylinePath = new PathF();
			// With no map or no points the path stays empty and nothing is drawn; unlike polygons,
			// the path is left open.
			if (Maps != null && mapPolyline.Points.Count > 0)
			{
				for (int i = 0; i < mapPolyline.Points.Count; i++)
				{
					PointF point = Maps.Layer.ScreenPointFromLatLng(mapPolyline.Points[i].Longitude, mapPolyline.Points[i].Latitude);
					if (i == 0)
					{
						polylinePath.MoveTo(point.X, point.Y);
					}
					else
					{
						polylinePath.LineTo(point.X, point.Y);
					}
				}
			}
			mapPolyline.PolylinePath = polylinePath;
		}
		#endregion

		#endregion
	}
}
