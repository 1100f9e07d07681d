namespace CyleRa.SmartPlay.WebApi.Contracts
{
    /// <summary>
    /// The delivery choice sent with an order and read back from it.
    /// </summary>
    public class DeliveryOptions
    {
        public DeliveryMethod DeliveryMethod { get; set; }
    }
}
