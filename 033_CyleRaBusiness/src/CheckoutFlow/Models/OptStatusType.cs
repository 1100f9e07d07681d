/*
 * Lists two opt-in channels numbered from 1, so the default value 0 matches no member.
 */
namespace CyleRa.Business.CheckoutFlow.Models
{
    public enum OptStatusType
    {
        Sms = 1,
        Mail = 2
    }
}
