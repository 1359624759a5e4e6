// Unit types of the data objects (lengths, angles, weights, areas): a value with its unit in the
// type. The tree held them nowhere; written from their callers (Data/Factory, the definitions, the
// ERP export, the raster and bar-group models). A length read from the drawing's store is converted
// to metric before it becomes a Millimeter.
namespace PRIBEREN.Model.Data.Units
{
    public class Millimeter
    {
        /// <summary>
        /// Stands for a length the user did not give (a cancelled pick).
        /// </summary>
        public static readonly Millimeter Invalid = new Millimeter(double.NaN);

        public Millimeter(double value) { Value = value; }

        public double Value { get; }

        /// <summary>
        /// A missing value gives Invalid.
        /// </summary>
        public static Millimeter Create(double? value) => value.HasValue ? new Millimeter(value.Value) : Invalid;

        public override string ToString() => Value.ToString(System.Globalization.CultureInfo.InvariantCulture);
    }

    public class Inch
    {
        public Inch(double value) { Value = value; }

        public double Value { get; }

        /// <summary>
        /// 1 in = 25.4 mm.
        /// </summary>
        public Millimeter ToMillimeter() => new Millimeter(Value * 25.4);
    }

    public class Millimeter2
    {
        public Millimeter2(double value) { Value = value; }

        public double Value { get; }

        public static Millimeter2 Create(double? value) => value.HasValue ? new Millimeter2(value.Value) : null;

        /// <summary>
        /// 1 m² = 1,000,000 mm².
        /// </summary>
        public Meter2 ToMeter2() => new Meter2(Value * 1E-06);
    }

    public class Meter2
    {
        public Meter2(double value) { Value = value; }

        public double Value { get; }

        public static Meter2 Create(double? value) => value.HasValue ? new Meter2(value.Value) : null;
    }

    public class Radian
    {
        public static readonly Radian R0 = new Radian(0);

        public Radian(double value) { Value = value; }

        public double Value { get; }
    }

    public class Degree
    {
        public Degree(double value) { Value = value; }

        public double Value { get; }
    }

    public class Kilogramm
    {
        public Kilogramm(double value) { Value = value; }

        public double Value { get; }
    }
}
