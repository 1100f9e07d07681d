namespace Cylera.Mobile.Services.AuthenticationService
{
    /// <summary>
    /// Supplies the countries to list first; no count or order is enforced.
    /// </summary>
    public interface IDefaultCountryService
    {
        /// <summary>
        /// Gets the first n Countries. Typically used for specifying a specific list
        /// of default countries in a drop down
        /// </summary>
        string[] FirstCountries { get; }
    }
}
