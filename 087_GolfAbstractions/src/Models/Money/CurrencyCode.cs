namespace Golf.Abstractions.Models.Money
{
    /// <summary>
    /// ISO 4217 currency codes; XXX is the code for "no currency".
    /// </summary>
    public enum CurrencyCode
    {
        Unknown,
        XXX,
        AUD,
        CAD,
        EUR,
        GBP,
        USD
    }
}
