/*
 * Tests the maps control in two setups. The MapsGettingStarted sample uses a tile layer with
 * markers; bare maps load shape files or GeoJSON into a shape layer. OpenSample and OpenShapes set
 * up a laid-out window. The other helpers then search the control's presented content for the plot
 * area, marker views, tile images and the shape renderer. Gestures go straight to the plot area,
 * and results are checked through layer properties, events and GetLatLngFromPoint. ShapeFills
 * reads shape colours by drawing the renderer onto a CanvasRecorder proxy that records each path's
 * fill.
 */
using System.Reflection;
using SampleBrowser.Maui.Base;
using SampleBrowser.Maui.Host;
using SampleBrowser.Maui.SmartComponents.SmartComponents;
using SampleBrowser.Maui.SmartComponents.SmartComponents.Model;
using Syncfusion.Maui.Core.Internals;
using Syncfusion.Maui.Maps;
using Xunit;

namespace SampleBrowser.Maui.Tests
{
    public class MapsTests
    {
        [Fact]
        public void TheSearchPlacesTheOfflineHospitalsAtTheirLatitudeAndLongitude()
        {
            var (sample, maps, layer) = OpenSample();
            var viewModel = (MapsGettingStartedViewModel)sample.BindingContext;

            sample.FindByName<Syncfusion.Maui.Inputs.SfAutocomplete>("autoComplete").Text = "Colleges in Boston";
            ((IButtonController)sample.FindByName<Button>("button")).SendClicked();

            // The view model reports offline mode, and the markers come from that search.
            Assert.True(viewModel.IsOffline);
            var markers = layer.Markers!.Cast<CustomMarker>().ToList();
            Assert.Equal(5, markers.Count);
            Assert.Contains(markers, marker => marker.Colleges!.Name == "Bellevue Hospital");
            // The map centres on the markers' mean latitude, checked to six decimal places.
            Assert.Equal(markers.Average(marker => marker.Latitude), layer.Center.Latitude, 6);
            Assert.False(sample.FindByName<Syncfusion.Maui.Core.SfBusyIndicator>("busyIndicator").IsRunning);
            var views = MarkerViews(maps);
            Assert.Equal(5, views.Count);
            // Marker views are paired with markers by index; sorted by longitude, their X
            // positions must strictly increase.
            var byLongitude = markers.Select((marker, index) => (marker.Longitude, AbsoluteLayout.GetLayoutBounds(views[index]).Center.X)).OrderBy(pair => pair.Longitude).ToList();
            Assert.True(byLongitude.Zip(byLongitude.Skip(1)).All(pair => pair.First.X < pair.Second.X));
            Assert.All(views, view => Assert.True(PlotArea(maps).Bounds.Contains(AbsoluteLayout.GetLayoutBounds(view).Center)));
        }

        [Fact]
        public void TilesCoverThePlotAreaWithTheirAddressesAtTheZoomLevel()
        {
            var (_, maps, layer) = OpenSample();

            var tiles = Tiles(maps);
            // Every tile address names a zoom-level-4 tile.
            Assert.All(tiles, tile => Assert.Matches(@"^https://tile\.openstreetmap\.org/4/\d+/\d+\.png$", tile.Address));
            Assert.Equal(tiles.Count, tiles.Select(tile => tile.Address).Distinct().Count());
            var plot = PlotArea(maps).Bounds;
            // The union of all tile bounds, in plot-area coordinates, must cover the plot area
            // from its origin.
            var covered = tiles.Select(tile => tile.Bounds).Aggregate((a, b) => a.Union(b));
            Assert.True(covered.Contains(new Rect(0, 0, plot.Width, plot.Height)));
            Assert.Equal(4, layer.ZoomPanBehavior.ZoomLevel);
        }

        [Fact]
        public void DoubleTapZoomsInAboutThePointAndADragPansTheCenter()
        {
            var (_, maps, layer) = OpenSample();
            var plotArea = PlotArea(maps);
            var zooms = 0;
            var pans = 0;
            layer.ZoomLevelChanging += (sender, e) => zooms++;
            layer.Panning += (sender, e) => pans++;
            var center = layer.Center;

            // A double tap 256 units right of the plot centre.
            plotArea.SendTap(new Point(plotArea.Width / 2 + 256, plotArea.Height / 2), 2);

            Assert.Equal(1, zooms);
            Assert.Equal(5, layer.ZoomPanBehavior.ZoomLevel);
            Assert.All(Tiles(maps), tile => Assert.Contains("/5/", tile.Address));
            // At zoom 4 the world is 256 × 2^4 = 4096 units wide. Zooming about the tap keeps that
            // point fixed, so the centre moves halfway to it: 128 / 4096 × 360 = 11.25° east.
            Assert.Equal(center.Longitude + (256 / 2d / 4096 * 360), layer.Center.Longitude, 6);

            var longitude = layer.Center.Longitude;
            plotArea.SendTouch(PointerActions.Pressed, new Point(100, 100));
            plotArea.SendTouch(PointerActions.Moved, new Point(200, 100));
            plotArea.SendTouch(PointerActions.Released, new Point(200, 100));

            // The press, move and release together raise Panning twice.
            Assert.Equal(2, pans);
            // At zoom 5 the world is 8192 units wide, so a 100-unit drag to the right moves the
            // centre 100 / 8192 × 360 ≈ 4.39° west.
            Assert.Equal(longitude - (100d / 8192 * 360), layer.Center.Longitude, 6);
        }

        [Fact]
        public void ACancelledZoomLevelChangeKeepsTheZoom()
        {
            var (_, maps, layer) = OpenSample();
            // Cancelling every ZoomLevelChanging blocks the double-tap zoom.
            layer.ZoomLevelChanging += (sender, e) => e.Cancel = true;

            PlotArea(maps).SendTap(new Point(300, 300), 2);

            Assert.Equal(4, layer.ZoomPanBehavior.ZoomLevel);
            Assert.All(Tiles(maps), tile => Assert.Contains("/4/", tile.Address));
        }

        [Fact]
        public void TappingAMarkerSelectsItAndShowsThePlacesDetails()
        {
            var (_, maps, layer) = OpenSample();
            var selected = new List<MapMarker?>();
            layer.MarkerSelected += (sender, e) => selected.Add(e.SelectedItem);
            // Centre of the third marker view, in the coordinates of the layout under the plot
            // area.
            var marker = AbsoluteLayout.GetLayoutBounds(MarkerViews(maps)[2]).Center;

            PlotArea(maps).SendTouch(PointerActions.Pressed, marker);
            PlotArea(maps).SendTouch(PointerActions.Released, marker);

            var tooltip = Descendants(maps).OfType<SfTooltip>().Single();
            Assert.Equal("Lenox Hill Hospital", Assert.IsType<CustomMarker>(Assert.Single(selected)).Colleges!.Name);
            Assert.True(tooltip.IsVisible);
            // The tooltip content is a grid capped at 350 wide.
            Assert.Equal(350, Assert.IsType<Grid>(tooltip.Content).MaximumWidthRequest);

            // At this zoom the hospitals' markers overlap, and a tap takes the last one under it.
            Assert.Equal(new[] { "Lenox Hill Hospital", "100 East 77th Street, New York, NY 10075" }, tooltip.GetVisualTreeDescendants().OfType<Label>().Take(2).Select(label => label.Text));
        }

        [Fact]
        public void ShapeFileShapesTakeTheirDataItemsAndRangeColorsAndTheLegendListsTheRanges()
        {
            // STATE_NAME is matched against each State's Name, and Population drives the colour
            // mappings.
            var (maps, layer) = OpenShapes(MapSource.FromFile(DataFile("USA.shp")), "STATE_NAME", States, layer =>
            {
                layer.Legend = new MapLegend();
                layer.ColorMappings.Add(new RangeColorMapping { From = 0, To = 10, Color = Colors.Green, Text = "Under 10M" });
                layer.ColorMappings.Add(new RangeColorMapping { From = 10, To = 50, Color = Colors.Red, Text = "10M and over" });
            });

            // With 0–10 green and 10–50 red, the populations 7.8, 4.2, 39.0, 3.2 and 30.5 give
            // green, green, red, green, red, in States order.
            Assert.Equal(new[] { Colors.Green, Colors.Green, Colors.Red, Colors.Green, Colors.Red }, ShapeFills(maps));
            // The legend shows one label per range mapping.
            Assert.Equal(new[] { "Under 10M", "10M and over" }, Descendants(maps).OfType<Label>().Select(label => label.Text));

            layer.ColorMappings.RemoveAt(1);
            // Without the red range, California's 39.0 matches no mapping and takes the unmatched
            // fill.
            Assert.Equal(Color.FromRgb(231, 224, 236), ShapeFills(maps)[2]);

            // A new array of data items replaces the old ones.
            layer.DataSource = new[] { new State("Texas", 5) };
            var none = Color.FromRgb(231, 224, 236);
            // Only Texas has a data item now, and its 5 falls in the green range.
            Assert.Equal(new[] { none, none, none, none, Colors.Green }, ShapeFills(maps));
        }

        [Fact]
        public void GeoJsonAndIndiaShapesTakeEqualColors()
        {
            // ShapeColorValuePath becomes Name, so EqualColorMapping compares names rather than
            // populations.
            var (maps, _) = OpenShapes(MapSource.FromStream(File.OpenRead(DataFile("IndiaMap.json"))), "name", new[] { new State("Kerala", 0), new State("Karnataka", 0) }, layer =>
            {
                layer.ShapeColorValuePath = "Name";
                layer.ColorMappings.Add(new EqualColorMapping { Value = "Kerala", Color = Colors.Blue });
            });

            // Only Kerala matches; the other two drawn shapes take the unmatched fill.
            Assert.Equal(new[] { Colors.Blue, Color.FromRgb(231, 224, 236), Color.FromRgb(231, 224, 236) }, ShapeFills(maps));

            var (india, _) = OpenShapes(MapSource.FromFile(DataFile("India.shp")), "BLENDERKAR", new[] { new State("NAGALAND", 0) }, layer =>
            {
                layer.ShapeColorValuePath = "Name";
                layer.ColorMappings.Add(new EqualColorMapping { Value = "NAGALAND", Color = Colors.Purple });
            });
            Assert.Equal(Colors.Purple, ShapeFills(india)[1]);
        }

        [Fact]
        public void TappingAShapeSelectsItsDataItemAndTappingItAgainDeselectsIt()
        {
            var (maps, layer) = OpenShapes(MapSource.FromFile(DataFile("USA.shp")), "STATE_NAME", States, layer => layer.EnableSelection = true);
            var events = new List<ShapeSelectedEventArgs>();
            layer.ShapeSelected += (sender, e) => events.Add(e);
            // The sampled plot point nearest longitude −100, latitude 31.
            var texas = PointAt(maps, layer, -100, 31);

            Touch(maps, texas);
            Assert.Equal("Texas", ((State)Assert.Single(layer.SelectedItems)).Name);
            Assert.True(events.Single().IsSelected);

            // A tap on another shape replaces the single selected item.
            Touch(maps, PointAt(maps, layer, -118, 47));
            Assert.Equal("Washington", ((State)Assert.Single(layer.SelectedItems)).Name);

            // Tapping the selected Washington again clears the selection and raises ShapeSelected
            // for States[0] with IsSelected false.
            Touch(maps, PointAt(maps, layer, -118, 47));
            Assert.Empty(layer.SelectedItems);
            Assert.Same(States[0], events.Last().DataItem);
            Assert.False(events.Last().IsSelected);
        }

        [Fact]
        public void ZoomingAndPanningTheShapesChangeTheVisibleBounds()
        {
            // Animation is off so a zoom level change takes effect at once.
            var (maps, layer) = OpenShapes(MapSource.FromFile(DataFile("USA.shp")), "STATE_NAME", States, layer => layer.EnableZoomingAnimation = false);
            layer.ZoomPanBehavior = new MapZoomPanBehavior();
            var plot = PlotArea(maps).Bounds;
            // Longitudes at the left and right edges, halfway down the plot.
            var (west, east) = (layer.GetLatLngFromPoint(new Point(0, plot.Height / 2)).Longitude, layer.GetLatLngFromPoint(new Point(plot.Width, plot.Height / 2)).Longitude);

            layer.ZoomPanBehavior.ZoomLevel = 2;

            // Doubling the zoom halves the visible longitude span.
            Assert.Equal((east - west) / 2, layer.GetLatLngFromPoint(new Point(plot.Width, plot.Height / 2)).Longitude - layer.GetLatLngFromPoint(new Point(0, plot.Height / 2)).Longitude, 6);
            var left = layer.GetLatLngFromPoint(new Point(0, 0)).Longitude;
            var pans = 0;
            layer.Panning += (sender, e) => pans++;

            PlotArea(maps).SendTouch(PointerActions.Pressed, new Point(300, 300));
            PlotArea(maps).SendTouch(PointerActions.Moved, new Point(400, 300));
            PlotArea(maps).SendTouch(PointerActions.Released, new Point(400, 300));

            Assert.Equal(2, pans);
            // Dragging right brings ground from the west into view, so the top-left corner's
            // longitude drops.
            Assert.True(layer.GetLatLngFromPoint(new Point(0, 0)).Longitude < left);
            Assert.Empty(layer.SelectedItems);
        }

        private static readonly State[] States =
        {
            new State("Washington", 7.8), new State("Oregon", 4.2), new State("California", 39.0), new State("Nevada", 3.2), new State("Texas", 30.5),
        };

        private static (SampleView Sample, SfMaps Maps, MapTileLayer Layer) OpenSample()
        {
            var window = HostPlatform.Start();
            var page = Assert.IsType<SamplePage>(HostPlatform.Open(window, "SmartComponents", "MapsGettingStarted"));
            HostPlatform.Layout(window);
            var maps = page.Sample.FindByName<SfMaps>("maps");
            return (page.Sample, maps, (MapTileLayer)maps.Layer);
        }

        /// <summary>
        /// configure runs before the layer is placed in the control and laid out, so its settings
        /// apply from the first render.
        /// </summary>
        private static (SfMaps Maps, MapShapeLayer Layer) OpenShapes(MapSource source, string dataField, State[] data, Action<MapShapeLayer> configure)
        {
            var window = HostPlatform.Start();
            var layer = new MapShapeLayer { ShapesSource = source, ShapeDataField = dataField, PrimaryValuePath = "Name", ShapeColorValuePath = "Population", DataSource = data };
            configure(layer);
            var maps = new SfMaps { Layer = layer };
            window.Page = new ContentPage { Content = maps };
            HostPlatform.Layout(window);
            return (maps, layer);
        }

        private static string DataFile(string name) => Path.Combine(AppContext.BaseDirectory, "Maps", name);

        private static List<Element> Descendants(SfMaps maps)
        {
            // Searches from the control's presented content, the tree that holds its plot area and
            // renderer.
            return ((IVisualTreeElement)((IContentView)maps).PresentedContent!).GetVisualTreeDescendants().OfType<Element>().ToList();
        }

        /// <summary>
        /// Found by type name; Single fails unless exactly one exists.
        /// </summary>
        private static View PlotArea(SfMaps maps) => Descendants(maps).OfType<View>().Single(view => view.GetType().Name == "MapPlotArea");

        private static List<View> MarkerViews(SfMaps maps)
        {
            // The marker container is the exact-type AbsoluteLayout directly under the plot area
            // that has children; its children are returned in layout order.
            return Descendants(maps).OfType<AbsoluteLayout>().Single(layout => layout.Parent == PlotArea(maps) && layout.Children.Count > 0 && layout.GetType() == typeof(AbsoluteLayout)).Children.Cast<View>().ToList();
        }

        private static List<(string Address, Rect Bounds)> Tiles(SfMaps maps)
        {
            // Every image must have a UriImageSource; bounds come from its absolute layout.
            return Descendants(maps).OfType<Image>().Select(image => (((UriImageSource)image.Source).Uri.ToString(), AbsoluteLayout.GetLayoutBounds(image))).ToList();
        }

        private static List<Color?> ShapeFills(SfMaps maps)
        {
            // DispatchProxy creates an ICanvas whose every call is routed to
            // CanvasRecorder.Invoke.
            var canvas = DispatchProxy.Create<ICanvas, CanvasRecorder>();
            ((IDrawable)Descendants(maps).Single(view => view.GetType().Name == "MapRenderer")).Draw(canvas, RectF.Zero);
            return ((CanvasRecorder)(object)canvas).Fills;
        }

        private static Point PointAt(SfMaps maps, MapShapeLayer layer, double longitude, double latitude)
        {
            var plot = PlotArea(maps).Bounds;
            // Samples a 128 × 80 grid, so the result is only as precise as one grid step.
            var points = Enumerable.Range(0, 128).SelectMany(x => Enumerable.Range(0, 80).Select(y => new Point(x * plot.Width / 128, y * plot.Height / 80)));
            // Picks the point with the smallest sum of longitude and latitude differences,
            // measured in degrees.
            return points.OrderBy(point => Math.Abs(layer.GetLatLngFromPoint(point).Longitude - longitude) + Math.Abs(layer.GetLatLngFromPoint(point).Latitude - latitude)).First();
        }

        private static void Touch(SfMaps maps, Point point)
        {
            PlotArea(maps).SendTouch(PointerActions.Pressed, point);
            PlotArea(maps).SendTouch(PointerActions.Released, point);
        }

        public sealed record State(string Name, double Population);

        // Records the fill of each path that a view draws.
        public class CanvasRecorder : DispatchProxy
        {
            /// <summary>
            /// The fill paint set most recently; FillPath records its colour.
            /// </summary>
            private Paint? paint;

            public List<Color?> Fills { get; } = new List<Color?>();

            protected override object? Invoke(MethodInfo? targetMethod, object?[]? args)
            {
                if (targetMethod!.Name == nameof(ICanvas.SetFillPaint))
                {
                    this.paint = (Paint?)args![0];
                }
                else if (targetMethod.Name == nameof(ICanvas.FillPath))
                {
                    // A non-solid paint, or a path filled before any paint was set, is recorded as
                    // null.
                    this.Fills.Add((this.paint as SolidPaint)?.Color);
                }

                // A value-typed result cannot be null, so it gets that type's default instance;
                // void and reference results return null.
                return targetMethod.ReturnType.IsValueType && targetMethod.ReturnType != typeof(void) ? Activator.CreateInstance(targetMethod.ReturnType) : null;
            }
        }
    }
}
