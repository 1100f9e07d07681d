/*
 * Describes a product, its type and active flags, and its price list; GetProductPrice picks one
 * price from that list.
 */
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace CyleRa.Checkout.Model.OrderProduct
{
    [DataContract]
    public class ProductInformation
    {
        [DataMember]
        public string Description { get; set; }

        [DataMember(Name = "ProductID")]
        public int ProductId { get; set; }

        [DataMember(Name = "ProductTypeID")]
        public int ProductTypeId { get; set; }

        [DataMember]
        public string ProductName { get; set; }

        [DataMember(Name = "ProductIsActive")]
        public bool IsActive { get; set; }

        [DataMember]
        public bool ProductTypeIsActive { get; set; }

        [DataMember]
        public IList<ProductInformationPrice> PriceList { get; set; }

        /// <summary>
        /// Returns the first active price that matches both ids, or null when PriceList is null or
        /// nothing matches. For example, with ids 5 and 12 it skips an inactive 5/12 entry and
        /// takes the next active one.
        /// </summary>
        public ProductInformationPrice GetProductPrice(
            int targetProductId, int targetProductPriceId) =>
            PriceList?.Where(p => p.ProductId == targetProductId
                                  && p.ProductPriceId == targetProductPriceId
                                  && p.IsActive)
                .FirstOrDefault();
    }
}
