/*
 * Carries the product, price, description and source screen of a membership popup to the popup
 * service.
 */
namespace CyleRa.Business.Membership
{
    public class MembershipInfo
    {
        public int ProductId { get; set; }
        public int ProductPriceId { get; set; }
        public int ProductTypeId { get; set; }
        public decimal PriceValue { get; set; }
        /// <summary>
        /// GetMembershipInfo never sets this or CurrencyCode, so they keep 0 and null.
        /// </summary>
        public decimal TaxValue { get; set; }
        public string CurrencyCode{ get; set; }
        public string Description { get; set; }
        public MembershipInfoScreen FromScreen { get; set; }
    }
}
