/*
 * Plain holder for a featured product line: nullable price, quantity and ids, plus type and name
 * strings.
 */
namespace CyleRa.Checkout.Model.OrderProduct
{
    public class FeaturedProductsOrderItem
    {
        public decimal? ProductPrice { get; set; }
        public string ProductType { get; set; }
        public int? Quantity { get; set; }
        public int? ProductId { get; set; }
        public string ProductName { get; set; }
        public int? VariantId { get; set; }
    }
}
