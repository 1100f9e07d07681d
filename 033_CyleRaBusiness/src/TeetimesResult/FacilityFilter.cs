namespace CyleRa.Business.TeetimesResult
{
    using CyleRa.Mobile.Models.DataContracts;

    /// <summary>
    /// A class defining the filter attributes for a facility for use in locally caching the filter settings by user
    /// </summary>
    public class FacilityFilter : Facility
    {
        /// <summary>
        /// Gets or sets a value indicating whether this facility is currently filtered in the results list
        /// </summary>
        public bool IsChecked { get; set; }
    }
}
