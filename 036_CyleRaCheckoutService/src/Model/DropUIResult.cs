/*
 * Holds a payment nonce string and its type, both mutable.
 */
namespace CyleRa.Checkout.Service.Model
{
    public class DropUIResult
    {
        public string Nonce { get; set; }

        public string Type { get; set; }
    }
}
