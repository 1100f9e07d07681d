/*
 * Mutable cart line: an identifier, name, tag price with its currency code, and a quantity.
 */
namespace CyleRa.Checkout.Service.Model
{
    public class CartProduct
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public decimal TagPrice { get; set; }
        public string CurrencyCode { get; set; }
        public int Quantity { get; set; }
    }
}
