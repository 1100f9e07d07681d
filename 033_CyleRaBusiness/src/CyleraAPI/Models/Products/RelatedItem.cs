namespace CyleRa.Business.CyleraAPI.Models.Products
{
    /// <summary>
    /// Represents the related order
    /// </summary>
    public class RelatedItem
    {
        /// <summary>
        /// Gets or sets the identifier
        /// </summary>
        public string Id { get; set; }
    }
}
