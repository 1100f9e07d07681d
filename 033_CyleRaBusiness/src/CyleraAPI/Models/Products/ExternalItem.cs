namespace CyleRa.Business.CyleraAPI.Models.Products
{
    /// <summary>
    /// Represents the external item.
    /// </summary>
    public class ExternalItem
    {

        /// <summary>
        /// Gets or sets the code
        /// </summary>
        public string Code { get; set; }

        /// <summary>
        /// Gets or sets the vendor name
        /// </summary>
        public string VendorName { get; set; }
    }
}
