namespace CyleRa.Business.CyleraAPI.Models.Products
{
    /// <summary>
    /// Represents the named identifier.
    /// </summary>
    public class NamedIdentifier
    {
        /// <summary>
        /// Gets or sets the identifier
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// Gets or sets the name
        /// </summary>
        public string Name { get; set; }
    }
}
