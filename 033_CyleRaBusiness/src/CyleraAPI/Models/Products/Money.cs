/*
 * Amount held as a decimal value, tagged with its currency code.
 */
namespace CyleRa.Business.CyleraAPI.Models.Products
{
    public class Money
    {
        public string CurrencyCode { get; set; }

        public decimal Value { get; set; }
    }
}
