using System.ComponentModel;

namespace Syncfusion.Maui.DataForm
{
    /// <summary>
    /// A length of a part of a data form item: fixed, or a share of the remaining length. Text
    /// such as "2" or "3*" converts to it through <see cref="DataFormItemLengthConverter"/>.
    /// </summary>
    [TypeConverter(typeof(DataFormItemLengthConverter))]
    public readonly struct DataFormItemLength
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DataFormItemLength"/> struct with a fixed length.
        /// </summary>
        /// <param name="value">The length.</param>
        public DataFormItemLength(double value)
            : this(value, DataFormItemLengthUnitType.Absolute)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DataFormItemLength"/> struct.
        /// </summary>
        /// <param name="value">The length, or the share when the unit is star.</param>
        /// <param name="unitType">The unit.</param>
        public DataFormItemLength(double value, DataFormItemLengthUnitType unitType)
        {
            this.Value = value;
            this.UnitType = unitType;
        }

        /// <summary>
        /// Gets the length, or the share when the unit is star.
        /// </summary>
        public double Value { get; }

        /// <summary>
        /// Gets the unit.
        /// </summary>
        public DataFormItemLengthUnitType UnitType { get; }

        /// <summary>
        /// Gets a value indicating whether the length is a share of the remaining length.
        /// </summary>
        public bool IsStar => this.UnitType == DataFormItemLengthUnitType.Star;
    }
}
