/*
 * Payment variant that points to a saved wallet option by id instead of card details, and carries
 * its own type tag.
 */
using Newtonsoft.Json;

namespace CyleRa.Business.CyleraAPI.Models.Products
{
    public class StoredPayment : PaymentMethod
    {
        public override string CType { get; set; } = "StoredPayment:#CyleRa.API.Contracts.DataContracts.SmartCourse";

        public int? WalletOptionId
        {
            get;
            set;
        }
    }
}
