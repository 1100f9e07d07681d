/*
 * A settable data holder pairing a count with a decimal price.
 */
namespace CyleRa.Business.CheckoutFlow.Models
{
    public class PriceCountPerPlayer
    {
        public int Count { get; set; }
        public decimal Price { get; set; }
    }
}
