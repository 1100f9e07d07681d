/*
 * One featured-product variant: SKU, tag price with currency, unit, and stock given as a nullable
 * Inventory beside an IsUnlimited flag.
 */
namespace CyleRa.Business.Services.CourseAppsAPI.ApiModels.FeaturedProducts
{
    public class FeaturedProductVariant
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public bool IsUnlimited { get; set; }
        public int? Inventory { get; set; }
        public string Sku { get; set; }
        public decimal TagPrice { get; set; }
        public string CurrencyCode { get; set; }
        public string Unit { get; set; }
    }
}
