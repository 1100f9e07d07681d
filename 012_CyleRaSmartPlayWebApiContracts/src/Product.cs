/*
 * Identifies an order line by its item id and product variant id, and gives the product name.
 */
namespace CyleRa.SmartPlay.WebApi.Contracts
{
    public class Product
    {
        public int ProductVariantId { get; set; }

        public int OrderItemId { get; set; }

        public string ProductName { get; set; }
    }
}
