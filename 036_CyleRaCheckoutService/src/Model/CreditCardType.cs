/*
 * Card brands plus Unknown and InvalidLength results; Visa is the default value 0.
 */
namespace CyleRa.Checkout.Service.Model
{
    public enum CreditCardType
    {
        Visa,
        Discover,
        Amex,
        MasterCard,
        JCB,
        Unknown,
        InvalidLength,
    }
}
