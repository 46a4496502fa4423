/*
 * Decodes the field descriptors of a dBase (DBF) table header. DBFField.ReadFields consumes one
 * 32-byte descriptor from a BinaryReader and keeps its raw values, and ASCIIEncoder turns the
 * zero-padded name bytes into text. DBFFieldValues pairs a key with a value, and DBFValues is a
 * plain list of those pairs.
 */
namespace Syncfusion.Maui.Maps
{
    using System.Collections.Generic;
    using System.IO;
    using System.Text;

    /// <summary>
    /// Represents a class that is used to decode dbf field.
    /// </summary>
    internal sealed class ASCIIEncoder
    {
        #region Methods
        
        /// <summary>
        /// Casts each nonzero byte straight to a char, so bytes map one to one onto U+0000 to
        /// U+00FF, then trims whitespace. For example, 'I','D',0,0 gives "ID", and an empty or
        /// all-zero array gives an empty string.
        /// </summary>
        public static string GetString(byte[] bytes)
        {
            var stringBuilder = new StringBuilder();
            for (int i = 0; i <= bytes.Length - 1; i++)
            {
                if (bytes[i] != 0)
                {
                    stringBuilder.Append((char)bytes[i]);
                }
            }

            return stringBuilder.ToString().Trim();
        }

        #endregion
    }

    /// <summary>
    /// Represents a class that holds dbf field.
    /// </summary>
    internal sealed class DBFField
    {
        #region Fields

        private byte[] name = new byte[11];
        private byte fieldType;
        private byte decimalCount;
        private byte indexFieldFlag;
        private int reserve1;
        private int reserve2 = 0;

        private short reserve21;
        private byte[] reserve4 = new byte[7];
        private short reserve3;
        private byte setFieldFlag;
        private byte workAreaID;

        #endregion

        #region Properties

        public string Name => ASCIIEncoder.GetString(this.name);

        internal byte DataType { set => this.fieldType = value; }

        internal byte DecimalCount { set => this.decimalCount = value; }

        internal int Length { get; set; }

        internal byte IndexFieldFlag { set => this.indexFieldFlag = value; }

        internal int Reserve1 { set => this.reserve1 = value; }

        internal short Reserve2 { set => this.reserve21 = value; }

        internal short Reserve3 { set => this.reserve3 = value; }

        /// <summary>
        /// Returns the array itself rather than a copy, so ReadFields can read the seven bytes
        /// straight into it.
        /// </summary>
        internal byte[] Reserve4 => this.reserve4;

        internal byte SetFieldFlag { set => this.setFieldFlag = value; }

        internal byte WorkAreaID { set => this.workAreaID = value; }

        #endregion

        #region Methods

        internal bool ReadFields(BinaryReader reader)
        {
            byte num = reader.ReadByte();
            // A first byte of 13 marks the end of the descriptor list; false tells the caller that
            // nothing was read into this field.
            if (num == 13)
            {
                return false;
            }

            // The read order must follow the descriptor layout: 11 name bytes, then 1 type, 4
            // reserved, 1 length and 1 decimal byte, then 2, 1, 2, 1, 7 and 1 bytes, 32 in all.
            // The first name byte was already consumed by the end check above.
            name[0] = num;
            reader.Read(name, 1, 10);
            DataType = reader.ReadByte();
            Reserve1 = reader.ReadInt32();
            Length = reader.ReadByte();
            DecimalCount = reader.ReadByte();
            Reserve2 = reader.ReadInt16();
            WorkAreaID = reader.ReadByte();
            Reserve3 = reader.ReadInt16();
            SetFieldFlag = reader.ReadByte();
            reader.Read(Reserve4, 0, 7);
            IndexFieldFlag = reader.ReadByte();

            return true;
        }

        #endregion
    }

    /// <summary>
    /// Represents the key and value of a dbf field.
    /// </summary>
    internal sealed class DBFFieldValues
    {
        #region Properties

        public string Key { get; set; }

        public string Value { get; set; }

        #endregion
    }

    /// <summary>
    /// Represents the collection of field values.
    /// </summary>
    internal sealed class DBFValues : List<DBFFieldValues>
    {
    }
}
