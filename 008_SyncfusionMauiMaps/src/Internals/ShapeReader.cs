/*
 * Parses map shape data into a list of ShapeRecord objects plus a header that holds the overall
 * bounding box. ReadJsonFromText walks a GeoJSON-style document whose root has features or
 * geometries. It turns each geometry into a flat point list with part start indices and adds one
 * attribute row per record to the supplied DBFReader. ReadFromStream and ReadFromWeb handle the
 * binary shape file: the whole stream is buffered into a byte array, and one cursor, currentIndex,
 * moves through the header and then each record. Every binary helper advances that cursor, so they
 * must run in file order.
 */
namespace Syncfusion.Maui.Maps.Internals
{
    using Microsoft.Maui.Graphics;
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.IO;
    using System.Net.Http;
    using System.Text.Json;
    using System.Threading;
    using System.Threading.Tasks;

    internal sealed class ShapeReader
    {
        /// <summary>
        /// Byte offset of the next unread byte in shapeFileContents. All binary readers share it,
        /// and nothing here moves it back.
        /// </summary>
        int currentIndex = 0;
        /// <summary>
        /// Holds the whole binary file once ReadFromStream has buffered it. The JSON path does not
        /// use it.
        /// </summary>
        byte[]? shapeFileContents;

        internal ShapeReader()
        {
            // Both start empty, so a reader whose load failed or has not finished yet exposes no
            // records and an all-zero box.
            Header = new ShapeHeader();
            Records = new List<ShapeRecord>();
        }

        /// <summary>
        /// Gets or sets the shape header.
        /// </summary>
        /// <value>The shape file header.</value>
        public ShapeHeader Header { get; internal set; }

        /// <summary>
        /// Gets or sets a values of shapes.
        /// </summary>
        internal List<ShapeRecord> Records { get; set; }

        /// <summary>
        /// Gets the type of the shape from shape stream.
        /// </summary>
        /// <param name="shapeStream">The shape stream.</param>
        /// <returns></returns>
        internal static MapShapeType GetShapeTypeFromShapeStream(int shapeStream)
        {
            // Only codes 0, 1, 3, 5 and 8 are recognised. Any other value, for example 11, throws
            // and stops the read.
            switch (shapeStream)
            {
                case 0:
                    return MapShapeType.NullShape;
                case 1:
                    return MapShapeType.Point;
                case 3:
                    return MapShapeType.PolyLine;
                case 5:
                    return MapShapeType.Polygon;
                case 8:
                    return MapShapeType.Multipoint;
                default:
                    throw new InvalidOperationException($"ShapeType {shapeStream} not found");
            }
        }

        /// <summary>
        /// Reads the whole stream as text and then parses it. A null stream does nothing and leaves
        /// Records and Header as they were.
        /// </summary>
        internal void ReadJsonFile(Stream? stream, DBFReader dbfReader)
        {
            string res = "";

            if (stream != null)
            {
                using (var reader = new StreamReader(stream))
                {
                    res = reader.ReadToEnd();
                }

                ReadJsonFromText(res, dbfReader);
            }
        }

        internal void ReadJsonFromText(string json, DBFReader dbfReader)
        {
            // The four bounds start as NaN so that the first coordinate seen, in any geometry
            // type, seeds all of them. If the document has no coordinates, they reach the header
            // as NaN. The Lat pair tracks the first coordinate value and the Lon pair the second,
            // which become MinX/MaxX and MinY/MaxY.
            double minLat = double.NaN;
            double minLon = double.NaN;
            double maxLat = double.NaN;
            double maxLon = double.NaN;

            using (JsonDocument document = JsonDocument.Parse(json))
            {
                JsonElement root = document.RootElement;
                JsonElement records;
                bool isFeatures = false;
                // Under a features root, each element wraps its geometry and may carry properties.
                // Under a geometries root, each element is a bare geometry, and its properties are
                // never read.
                if (root.TryGetProperty("features", out records))
                {
                    records = root.GetProperty("features");
                    isFeatures = true;
                }
                else if (root.TryGetProperty("geometries", out records))
                {
                    records = root.GetProperty("geometries");
                }

                int recordsCount = records.GetArrayLength();

                for (int i = 0; i < recordsCount; i++)
                {
                    ShapeRecord shapeRecord = new ShapeRecord();
                    DBFValues currentRecord = new DBFValues();
                    JsonElement currentRcord = records[i];

                    // For features the geometry is a child object; in the geometries form the
                    // element itself is the geometry.
                    JsonElement geometry = isFeatures ? currentRcord.GetProperty("geometry") : currentRcord;
                    string geometryType = geometry.GetProperty("type").ToString();
                    JsonElement coords = geometry.GetProperty("coordinates");

                    JsonElement jsonElement;
                    // Attributes are copied only when properties exists and is a JSON object, so a
                    // null properties value adds nothing.
                    bool hasProperties = currentRcord.TryGetProperty("properties", out jsonElement) && jsonElement.ValueKind == JsonValueKind.Object;

                    // A Point gives one point and no Parts entry.
                    if (geometryType == "Point")
                    {
                        double xValue = coords[0].GetDouble();
                        double yValue = coords[1].GetDouble();

                        if (double.IsNaN(minLat) && double.IsNaN(minLon) && double.IsNaN(maxLat) && double.IsNaN(maxLon))
                        {
                            minLat = xValue;
                            minLon = yValue;
                            maxLat = xValue;
                            maxLon = yValue;
                        }

                        maxLat = Math.Max(maxLat, xValue);
                        minLat = Math.Min(minLat, xValue);
                        maxLon = Math.Max(maxLon, yValue);
                        minLon = Math.Min(minLon, yValue);

                        // Coordinates are narrowed to float before the Point is built, so JSON
                        // input keeps only single precision, while the binary path keeps full
                        // doubles.
                        shapeRecord.Points.Add(new Point((float)xValue, (float)yValue));

                        if (isFeatures && hasProperties)
                        {
                            foreach (JsonProperty attributeName in jsonElement.EnumerateObject())
                            {
                                currentRecord.Add(new DBFFieldValues() { Key = attributeName.Name, Value = attributeName.Value.ToString() });
                            }
                        }
                        shapeRecord.ShapeType = MapShapeType.Point;
                    }

                    // Every ring of the polygon, including holes, is appended to one flat point
                    // list, and each ring gets a Parts entry at the index of its first point.
                    if (geometryType == "Polygon")
                    {
                        // coords still holds the top-level coordinates array here, because only
                        // one geometry branch matches per record. Its length is the number of
                        // rings.
                        int geometryLengths = coords.GetArrayLength();
                        for (int j = 0; j < geometryLengths; j++)
                        {
                            // For example, an outer ring of 5 points and a hole of 4 give Parts
                            // [0, 5] and 9 points.
                            shapeRecord.Parts.Add(shapeRecord.Points.Count);
                            // coords is overwritten while descending into the nested arrays, so
                            // each access starts again from the geometry's coordinates.
                            coords = geometry.GetProperty("coordinates");
                            coords = coords[j];
                            int pointsLength = coords.GetArrayLength();
                            for (int k = 0; k < pointsLength; k++)
                            {
                                coords = geometry.GetProperty("coordinates");
                                coords = coords[j];
                                coords = coords[k];
                                coords = coords[0];
                                double xValue = coords.GetDouble();
                                coords = geometry.GetProperty("coordinates");
                                coords = coords[j];
                                coords = coords[k];
                                coords = coords[1];
                                double yValue = coords.GetDouble();

                                if (double.IsNaN(minLat) && double.IsNaN(minLon) && double.IsNaN(maxLat) && double.IsNaN(maxLon))
                                {
                                    minLat = xValue;
                                    minLon = yValue;
                                    maxLat = xValue;
                                    maxLon = yValue;
                                }

                                maxLat = Math.Max(maxLat, xValue);
                                minLat = Math.Min(minLat, xValue);
                                maxLon = Math.Max(maxLon, yValue);
                                minLon = Math.Min(minLon, yValue);

                                shapeRecord.Points.Add(new Point((float)xValue, (float)yValue));
                            }
                        }
                        if (isFeatures && hasProperties)
                        {
                            foreach (JsonProperty attributeName in jsonElement.EnumerateObject())
                            {
                                currentRecord.Add(new DBFFieldValues() { Key = attributeName.Name, Value = attributeName.Value.ToString() });
                            }
                        }
                        shapeRecord.ShapeType = MapShapeType.Polygon;
                    }

                    // A LineString becomes one run of points with no Parts entries and is stored
                    // as PolyLine.
                    if (geometryType == "LineString")
                    {
                        int lineStringLength = coords.GetArrayLength();
                        for (int j = 0; j < lineStringLength; j++)
                        {
                            coords = geometry.GetProperty("coordinates");
                            coords = coords[j];
                            coords = coords[0];
                            double xValue = coords.GetDouble();
                            coords = geometry.GetProperty("coordinates");
                            coords = coords[j];
                            coords = coords[1];
                            double yValue = coords.GetDouble();

                            if (double.IsNaN(minLat) && double.IsNaN(minLon) && double.IsNaN(maxLat) && double.IsNaN(maxLon))
                            {
                                minLat = xValue;
                                minLon = yValue;
                                maxLat = xValue;
                                maxLon = yValue;
                            }

                            maxLat = Math.Max(maxLat, xValue);
                            minLat = Math.Min(minLat, xValue);
                            maxLon = Math.Max(maxLon, yValue);
                            minLon = Math.Min(minLon, yValue);

                            shapeRecord.Points.Add(new Point((float)xValue, (float)yValue));
                        }

                        if (isFeatures && hasProperties)
                        {
                            foreach (JsonProperty attributeName in jsonElement.EnumerateObject())
                            {
                                currentRecord.Add(new DBFFieldValues() { Key = attributeName.Name, Value = attributeName.Value.ToString() });
                            }
                        }
                        shapeRecord.ShapeType = MapShapeType.PolyLine;
                    }

                    if (geometryType == "MultiLineString")
                    {
                        // Each line string gets a Parts entry at its first point. For example,
                        // lines of 3 and 2 points give Parts [0, 3] and 5 points.
                        int multiLineLength = coords.GetArrayLength();
                        for (int j = 0; j < multiLineLength; j++)
                        {
                            shapeRecord.Parts.Add(shapeRecord.Points.Count);
                            for (int k = 0; k < geometry.GetProperty("coordinates")[j].GetArrayLength(); k++)
                            {
                                coords = geometry.GetProperty("coordinates");
                                coords = coords[j];
                                coords = coords[k];
                                coords = coords[0];
                                double xValue = coords.GetDouble();
                                coords = geometry.GetProperty("coordinates");
                                coords = coords[j];
                                coords = coords[k];
                                coords = coords[1];
                                double yValue = coords.GetDouble();

                                if (double.IsNaN(minLat) && double.IsNaN(minLon) && double.IsNaN(maxLat) && double.IsNaN(maxLon))
                                {
                                    minLat = xValue;
                                    minLon = yValue;
                                    maxLat = xValue;
                                    maxLon = yValue;
                                }

                                maxLat = Math.Max(maxLat, xValue);
                                minLat = Math.Min(minLat, xValue);
                                maxLon = Math.Max(maxLon, yValue);
                                minLon = Math.Min(minLon, yValue);

                                shapeRecord.Points.Add(new Point((float)xValue, (float)yValue));
                            }

                            if (isFeatures && hasProperties)
                            {
                                foreach (JsonProperty attributeName in jsonElement.EnumerateObject())
                                {
                                    currentRecord.Add(new DBFFieldValues() { Key = attributeName.Name, Value = attributeName.Value.ToString() });
                                }
                            }
                            shapeRecord.ShapeType = MapShapeType.PolyLine;
                        }
                    }

                    if (geometryType == "MultiPolygon")
                    {
                        // Each polygon in the collection gets one Parts entry. For example, outer
                        // rings of 4 and 6 points give Parts [0, 4] and 10 points.
                        int multiPolygonLength = coords.GetArrayLength();
                        for (int j = 0; j < multiPolygonLength; j++)
                        {
                            shapeRecord.Parts.Add(shapeRecord.Points.Count);
                            // Only ring 0 of each polygon, index [j][0], is read, so any further
                            // rings of that polygon are not added.
                            for (int k = 0; k < geometry.GetProperty("coordinates")[j][0].GetArrayLength(); k++)
                            {
                                coords = geometry.GetProperty("coordinates");
                                coords = coords[j];
                                coords = coords[0];
                                coords = coords[k];
                                coords = coords[0];
                                double xValue = coords.GetDouble();
                                coords = geometry.GetProperty("coordinates");
                                coords = coords[j];
                                coords = coords[0];
                                coords = coords[k];
                                coords = coords[1];
                                double yValue = coords.GetDouble();

                                if (double.IsNaN(minLat) && double.IsNaN(minLon) && double.IsNaN(maxLat) && double.IsNaN(maxLon))
                                {
                                    minLat = xValue;
                                    minLon = yValue;
                                    maxLat = xValue;
                                    maxLon = yValue;
                                }

                                maxLat = Math.Max(maxLat, xValue);
                                minLat = Math.Min(minLat, xValue);
                                maxLon = Math.Max(maxLon, yValue);
                                minLon = Math.Min(minLon, yValue);

                                shapeRecord.Points.Add(new Point((float)xValue, (float)yValue));
                            }

                            if (isFeatures && hasProperties)
                            {
                                foreach (JsonProperty attributeName in jsonElement.EnumerateObject())
                                {
                                    currentRecord.Add(new DBFFieldValues() { Key = attributeName.Name, Value = attributeName.Value.ToString() });
                                }
                            }
                            shapeRecord.ShapeType = MapShapeType.Polygon;
                        }
                    }

                    // Records and attribute rows are appended together, so index i in Records
                    // matches index i in dbfReader.DBFFields. This holds even for an unrecognised
                    // geometry type, which adds an empty record with the default ShapeType.
                    Records.Add(shapeRecord);
                    dbfReader.DBFFields.Add(currentRecord);
                }

                // One box covers every coordinate of every record and replaces whatever box the
                // header had before.
                Header.BoundingBox = new BoundingBox(minLat, minLon, maxLat, maxLon);
            }
        }

        /// <summary>
        /// This is async void, so the caller cannot await it. Records fill in later, on whatever
        /// thread the request completes on. A failed HTTP status gives a null stream and leaves the
        /// reader empty, and a failed request or unreadable data is not rethrown.
        /// </summary>
        internal async void ReadFromWeb(Uri path)
        {
            var stream = default(Stream);

            try
            {
                // The response stream is read fully inside this block, before the client is
                // disposed.
                using (var caller = new HttpClient())
                {
                    // GetURIStream returns null for a non-success status, and the null check below
                    // then skips parsing.
                    stream = await StreamExt.GetURIStream(path, default(CancellationToken), caller).ConfigureAwait(false);

                    if (stream != null)
                    {
                        ReadFromStream(stream);
                    }
                }
            }
            catch (Exception)
            {
                // Rethrowing from an async void method would escape to the thread pool, so the
                // reader is left with whatever it had read.
            }
        }

        internal void ReadFromStream(Stream stream)
        {
            // The whole stream is buffered first because every reader indexes the byte array
            // directly.
            shapeFileContents = this.ConvertBytes(stream);

            // The header must be read before the records: it moves currentIndex from 0 to 100,
            // where the first record begins.
            Header = ReadHeader(shapeFileContents);
            // ReadRecords disposes the stream once every record has been read.
            ReadRecords(stream, shapeFileContents);
        }

        void ReadRecords(Stream readerStream, byte[] shapeFileContents)
        {
            // Records are read back to back until the cursor reaches the end of the buffer. The
            // header's FileLength is not consulted.
            while (currentIndex < shapeFileContents.Length)
            {
                ShapeRecord record = ReadRecordLine(shapeFileContents);
                Records.Add(record);
            }
            readerStream.Dispose();
        }

        ShapeRecord ReadRecordLine(byte[] shapeFileContents)
        {
            ShapeRecord record = new ShapeRecord();
            // Each call passes the old cursor as the start and the advanced cursor as the end,
            // because C# evaluates arguments left to right. The record number and content length
            // go through SplitReverse, which makes their stored big-endian bytes decode correctly
            // with BitConverter on a little-endian platform.
            record.RecordIndex = BitConverter.ToInt32(Helpers.SplitReverse(shapeFileContents, this.currentIndex, this.currentIndex += 4), 0);
            record.ContentLength = BitConverter.ToInt32(Helpers.SplitReverse(shapeFileContents, this.currentIndex, this.currentIndex += 4), 0);
            // The shape type is stored little-endian, so it is copied without reversal.
            record.ShapeType = GetShapeTypeFromShapeStream(BitConverter.ToInt32(Helpers.Split(shapeFileContents, this.currentIndex, this.currentIndex += 4), 0));

            // The content length is never used to skip ahead, so each branch must consume exactly
            // its record's payload for the next record to start at the right byte. NullShape reads
            // nothing beyond the type.
            switch (record.ShapeType)
            {
                case MapShapeType.Point:
                    this.ReadPoint(record, shapeFileContents);
                    break;
                case MapShapeType.Polygon:
                case MapShapeType.PolyLine:
                    this.ReadPolygon(record, shapeFileContents);
                    break;
                case MapShapeType.Multipoint:
                    this.ReadMultiPoint(record, shapeFileContents);
                    break;
                case MapShapeType.Multipatch:
                    break;
                case MapShapeType.NullShape:
                    break;
            }

            return record;
        }

        ShapeHeader ReadHeader(byte[] shapeFileContents)
        {
            ShapeHeader header = new ShapeHeader();
            // The file code is big-endian and must equal 9994. Anything else throws before any
            // other field is read.
            int fileCode = BitConverter.ToInt32(Helpers.SplitReverse(shapeFileContents, this.currentIndex, this.currentIndex += 4), 0);
            if (fileCode != 9994)
            {
                string message = string.Format(CultureInfo.InvariantCulture, "Invalid FileCode encountered. Expecting {0}.", 9994);
                throw new InvalidOperationException(message);
            }

            header.FileCode = fileCode;
            // Skips the 20 bytes after the file code, which puts the cursor at offset 24 for the
            // file length.
            this.currentIndex += 20;
            header.FileLength = BitConverter.ToInt32(Helpers.SplitReverse(shapeFileContents, this.currentIndex, this.currentIndex += 4), 0);
            // Version and shape type sit at offsets 28 and 32 and are little-endian. An
            // unsupported header shape type throws here, before any record is read.
            header.Version = BitConverter.ToInt32(Helpers.Split(shapeFileContents, this.currentIndex, this.currentIndex += 4), 0);
            header.ShapeType = GetShapeTypeFromShapeStream(BitConverter.ToInt32(Helpers.Split(shapeFileContents, this.currentIndex, this.currentIndex += 4), 0));
            // The overall box is four little-endian doubles at offsets 36 to 68.
            header.BoundingBox.MinX = BitConverter.ToDouble(Helpers.Split(shapeFileContents, this.currentIndex, this.currentIndex += 8), 0);
            header.BoundingBox.MinY = BitConverter.ToDouble(Helpers.Split(shapeFileContents, this.currentIndex, this.currentIndex += 8), 0);
            header.BoundingBox.MaxX = BitConverter.ToDouble(Helpers.Split(shapeFileContents, this.currentIndex, this.currentIndex += 8), 0);
            header.BoundingBox.MaxY = BitConverter.ToDouble(Helpers.Split(shapeFileContents, this.currentIndex, this.currentIndex += 8), 0);
            // Skips 32 more bytes so the cursor lands at 100, since 4 + 20 + 4 + 4 + 4 + 32 + 32 =
            // 100.
            this.currentIndex += 32;
            return header;
        }

        void EnsureAvailable(byte[] shapeFileContents, long byteCount)
        {
            // Throws unless at least byteCount bytes remain after the cursor. The subtraction is
            // done in long, so a very large count, such as 200 million points times 16 bytes,
            // cannot wrap around.
            if (this.currentIndex < 0 || byteCount > shapeFileContents.Length - (long)this.currentIndex)
            {
                throw new InvalidOperationException("Shape record exceeds the length of the shape file.");
            }
        }

        byte[] ConvertBytes(Stream input)
        {
            // Copies the stream in 16 KB chunks until Read returns 0, so streams with no known
            // Length, such as an HTTP response, still work.
            byte[] buffer = new byte[16 * 1024];
            using (MemoryStream ms = new MemoryStream())
            {
                int read;
                while ((read = input.Read(buffer, 0, buffer.Length)) > 0)
                {
                    ms.Write(buffer, 0, read);
                }

                return ms.ToArray();
            }
        }

        /// <summary>
        /// A point record holds two little-endian doubles, X then Y, 16 bytes in all. Its bounding
        /// box collapses to that single point.
        /// </summary>
        void ReadPoint(ShapeRecord record, byte[] shapeFileContents)
        {
            Point point = new Point();
            point.X = BitConverter.ToDouble(Helpers.Split(shapeFileContents, this.currentIndex, this.currentIndex += 8), 0);
            point.Y = BitConverter.ToDouble(Helpers.Split(shapeFileContents, this.currentIndex, this.currentIndex += 8), 0);
            record.Points.Add(point);
            record.BoundingBox.MinX = record.BoundingBox.MaxX = point.X;
            record.BoundingBox.MinY = record.BoundingBox.MaxY = point.Y;
        }

        /// <summary>
        /// Polygon and PolyLine records share one layout: a 32-byte box, the part and point counts,
        /// then 4 bytes per part and 16 bytes per point.
        /// </summary>
        void ReadPolygon(ShapeRecord record, byte[] shapeFileContents)
        {
            int nParts, nPoints;
            record.BoundingBox.MinX = BitConverter.ToDouble(Helpers.Split(shapeFileContents, this.currentIndex, this.currentIndex += 8), 0);
            record.BoundingBox.MinY = BitConverter.ToDouble(Helpers.Split(shapeFileContents, this.currentIndex, this.currentIndex += 8), 0);
            record.BoundingBox.MaxX = BitConverter.ToDouble(Helpers.Split(shapeFileContents, this.currentIndex, this.currentIndex += 8), 0);
            record.BoundingBox.MaxY = BitConverter.ToDouble(Helpers.Split(shapeFileContents, this.currentIndex, this.currentIndex += 8), 0);
            nParts = BitConverter.ToInt32(Helpers.Split(shapeFileContents, this.currentIndex, this.currentIndex += 4), 0);
            nPoints = BitConverter.ToInt32(Helpers.Split(shapeFileContents, this.currentIndex, this.currentIndex += 4), 0);
            // The whole variable-length tail is checked up front. For 2 parts and 10 points that
            // is 8 + 160 = 168 bytes. Negative counts are treated as zero, and their loops run no
            // times.
            this.EnsureAvailable(shapeFileContents, (nParts > 0 ? (long)nParts * 4 : 0) + (nPoints > 0 ? (long)nPoints * 16 : 0));
            for (int i = 0; i < nParts; i++)
            {
                // Each Parts value is the index in Points where a ring or line begins.
                record.Parts.Add(BitConverter.ToInt32(Helpers.Split(shapeFileContents, this.currentIndex, this.currentIndex += 4), 0));
            }

            for (int i = 0; i < nPoints; i++)
            {
                record.Points.Add(
                    new Point(
                        BitConverter.ToDouble(Helpers.Split(shapeFileContents, this.currentIndex, this.currentIndex += 8), 0),
                        BitConverter.ToDouble(Helpers.Split(shapeFileContents, this.currentIndex, this.currentIndex += 8), 0)));
            }
        }

        /// <summary>
        /// A multipoint record is a 32-byte box, a point count and then 16 bytes per point, with no
        /// Parts entries.
        /// </summary>
        void ReadMultiPoint(ShapeRecord record, byte[] shapeFileContents)
        {
            int nPoints;
            record.BoundingBox.MinX = BitConverter.ToDouble(Helpers.Split(shapeFileContents, this.currentIndex, this.currentIndex += 8), 0);
            record.BoundingBox.MinY = BitConverter.ToDouble(Helpers.Split(shapeFileContents, this.currentIndex, this.currentIndex += 8), 0);
            record.BoundingBox.MaxX = BitConverter.ToDouble(Helpers.Split(shapeFileContents, this.currentIndex, this.currentIndex += 8), 0);
            record.BoundingBox.MaxY = BitConverter.ToDouble(Helpers.Split(shapeFileContents, this.currentIndex, this.currentIndex += 8), 0);
            nPoints = BitConverter.ToInt32(Helpers.Split(shapeFileContents, this.currentIndex, this.currentIndex += 4), 0);
            // For example, 5 points need 80 bytes after the count, checked before any point is
            // read.
            this.EnsureAvailable(shapeFileContents, nPoints > 0 ? (long)nPoints * 16 : 0);

            for (int i = 0; i < nPoints; i++)
            {
                Point point = new Point();
                point.X = BitConverter.ToDouble(Helpers.Split(shapeFileContents, this.currentIndex, this.currentIndex += 8), 0);
                point.Y = BitConverter.ToDouble(Helpers.Split(shapeFileContents, this.currentIndex, this.currentIndex += 8), 0);
                record.Points.Add(point);
            }
        }
    }
}
