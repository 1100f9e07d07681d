namespace CyleRa.SmartPlay.WebApi.Contracts
{
    /// <summary>
    /// The customer a device or order belongs to; no caller reads its fields.
    /// </summary>
    public class Customer
    {
    }
}
