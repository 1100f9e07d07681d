/*
 * Links a line item to a chosen modifier. Each reference appears twice, once as a numeric id and
 * once as a string item id, and the order-item and variant numbers are nullable.
 */
namespace CyleRa.Business.CyleraAPI.Models.Products
{
    public class ProductModifier
    {
        public int ModifierGroupId { get; set; }
        public string ModifierGroupItemId { get; set; }
        public int ModifierId { get; set; }
        public string ModifierItemId { get; set; }
        public int? ModifierOrderItemID { get; set; }
        public string OrderItemId { get; set; }
        public int? ProductVariantID { get; set; }
        public string VariantId { get; set; }
    }
}
