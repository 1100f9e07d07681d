/*
 * Abstract base for payment kinds, carrying the JSON "__type" tag that subtypes override.
 */
using Newtonsoft.Json;

namespace CyleRa.Business.CyleraAPI.Models.Products
{
    public abstract class PaymentMethod
    {
        [JsonProperty(PropertyName = "__type")]
        public virtual string CType { get; set; } = null;
    }
}
