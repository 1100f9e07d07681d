/*
 * Discount sources numbered one to five; zero names no member.
 */
namespace CyleRa.Checkout.Model.Invoice
{
    public enum DiscountType
    {
        PromoCode = 1,
        FrequentGolfer = 2,
        ProductMembership = 3,
        MarketRate = 4,
        Taxes = 5
    }
}
