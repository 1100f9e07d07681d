using System.Runtime.Serialization;

namespace CyleRa.Checkout.Model.Invoice
{
    /// <summary>
    /// The products that give early access to a reservation's tee time, as the reservation
    /// summary lists them.
    /// </summary>
    [DataContract]
    public class ProductEarlyAccessCollection
    {
    }
}
