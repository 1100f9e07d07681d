/*
 * Maps a card type to one of five values the caller assigns, such as a brand image. GetImage
 * returns Fallback for every type without its own field, and unassigned fields yield default(T).
 */
using CyleRa.Checkout.Service.Model;

namespace CyleRa.Checkout.Service.Util
{
    public class CreditCardImageHandler<T>
    {
        public T Visa;
        public T Discover;
        public T Amex;
        public T MasterCard;
        public T Fallback;

        public T GetImage(CreditCardType crediCardType)
        {
            switch (crediCardType)
            {
                case CreditCardType.Visa:
                    return Visa;
                case CreditCardType.Discover:
                    return Discover;
                case CreditCardType.Amex:
                    return Amex;
                case CreditCardType.MasterCard:
                    return MasterCard;
                default:
                    return Fallback;
            }
        }
    }
}
