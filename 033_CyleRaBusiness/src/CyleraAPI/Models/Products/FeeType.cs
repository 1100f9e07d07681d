namespace CyleRa.Business.CyleraAPI.Models.Products
{
    /// <summary>
    /// The kind of a fee on a store order, as the store numbers it.
    /// </summary>
    public enum FeeType
    {
    }
}
