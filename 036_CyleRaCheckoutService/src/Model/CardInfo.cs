/*
 * Holds a card number, expiry date and security code as strings.
 */
namespace CyleRa.Checkout.Service.Model
{
    public class CardInfo
    {
        public string CardNumber { get; set; }
        public string Expiry { get; set; }
        public string Cvv { get; set; }
    }
}
