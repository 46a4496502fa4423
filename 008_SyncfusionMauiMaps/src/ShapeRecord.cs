namespace Syncfusion.Maui.Maps
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using Microsoft.Maui.Graphics;

    /// <summary>
    /// Represents one shape of a shape file: its type, points and the start of each of its parts.
    /// </summary>
    internal sealed class ShapeRecord
    {
        internal int RecordIndex { get; set; }

        internal int ContentLength { get; set; }

        internal MapShapeType ShapeType { get; set; }

        internal BoundingBox BoundingBox { get; } = new BoundingBox();

        internal List<Point> Points { get; } = new List<Point>();

        internal List<int> Parts { get; } = new List<int>();
    }

    /// <summary>
    /// Reads the attribute table of a shape file (a dBase file): one list of field names and
    /// values for each shape, in the shapes' order.
    /// </summary>
    internal sealed class DBFReader
    {
        /// <summary>
        /// Gets the attributes of each shape.
        /// </summary>
        internal List<DBFValues> DBFFields { get; } = new List<DBFValues>();

        /// <summary>
        /// Reads the table: the header, the field descriptors up to their terminator, and each
        /// record, whose first byte is its deleted flag.
        /// </summary>
        /// <param name="stream">The table's stream.</param>
        internal void Read(Stream stream)
        {
            using var reader = new BinaryReader(stream);
            reader.ReadBytes(4);
            var recordCount = reader.ReadInt32();
            var headerLength = reader.ReadInt16();
            reader.ReadInt16();
            reader.ReadBytes(20);
            var fields = new List<DBFField>();
            var field = new DBFField();
            while (field.ReadFields(reader))
            {
                fields.Add(field);
                field = new DBFField();
            }

            reader.ReadBytes(Math.Max(0, headerLength - 32 - (fields.Count * 32) - 1));
            for (var index = 0; index < recordCount; index++)
            {
                reader.ReadByte();
                var values = new DBFValues();
                foreach (var column in fields)
                {
                    values.Add(new DBFFieldValues { Key = column.Name, Value = ASCIIEncoder.GetString(reader.ReadBytes(column.Length)) });
                }

                this.DBFFields.Add(values);
            }
        }
    }
}
