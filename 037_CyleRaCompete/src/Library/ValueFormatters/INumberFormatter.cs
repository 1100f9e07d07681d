namespace CyleRa.Compete.Library.ValueFormatters
{
    /// <summary>
    /// Turns a number into display text.
    /// </summary>
    public interface INumberFormatter
    {
        int FractionDigits { get; set; }

        int MaximumIntegerDigits { get; set; }

        string StringFromNumber(float value);
    }
}
