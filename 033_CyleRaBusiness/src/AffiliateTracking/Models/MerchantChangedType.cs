/*
 * Values start at 1, so a default zero matches neither member.
 */
namespace CyleRa.Business.AffiliateTracking.Models
{
    public enum MerchantChangedType
    {
        Changed = 1,
        Unchanged = 2,
    }
}
