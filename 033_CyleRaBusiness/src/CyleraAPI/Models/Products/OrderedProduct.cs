namespace CyleRa.Business.CyleraAPI.Models.Products
{
    /// <summary>
    /// Represents the ordered product
    /// </summary>
    public class OrderedProduct
    {
        /// <summary>
        /// Gets or sets the external item, <see cref="ExternalItem" />
        /// </summary>
        public ExternalItem ExternalItem { get; set; }

        /// <summary>
        /// Gets or sets the product price, <see cref="Money" />
        /// </summary>
        public Money ProductPrice { get; set; }

        /// <summary>
        /// Gets or sets the product type
        /// </summary>
        public string ProductType { get; set; }

        /// <summary>
        /// Gets or sets the quantity
        /// </summary>
        public int Quantity { get; set; }

        /// <summary>
        /// Gets or sets the product identifier
        /// </summary>
        public int ProductId { get; set; }

        /// <summary>
        /// Gets or sets the name
        /// </summary>
        public string ProductName { get; set; }

        /// <summary>
        /// Gets or sets the variant identifier
        /// </summary>
        public int? VariantId { get; set; }
    }
}
