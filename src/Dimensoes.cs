namespace Solribex.Mathematics.Model.Dimensions.Length
{
    /// <summary>
    /// A length in metres; shown as the plain number.
    /// </summary>
    public record Metre(double Value)
    {
        public static Metre Zero { get; } = new Metre(0);

        public override string ToString() => Value.ToString();
    }

    /// <summary>
    /// A length in centimetres; shown as the plain number.
    /// </summary>
    public record Centimetre(double Value)
    {
        public static Centimetre Zero { get; } = new Centimetre(0);

        public override string ToString() => Value.ToString();
    }
}

namespace Solribex.Mathematics.Model.Dimensions.Speed
{
    /// <summary>
    /// A speed in kilometres per hour; shown as the plain number.
    /// </summary>
    public record KilometrePerHour(double Value)
    {
        public static KilometrePerHour Zero { get; } = new KilometrePerHour(0);

        public override string ToString() => Value.ToString();
    }
}
