namespace Cylera.Mobile.TeetimesResult.Models
{
    /// <summary>
    /// What a facility-search deep link asks for: the facility tag to search by, the page title,
    /// and whether the screen hides its own title bar (when its host shows one).
    /// </summary>
    public class FacilitySearchDeepLinkQueryInfo
    {
        public string FacilityTag { get; set; }

        public string PageTitle { get; set; }

        public bool HideToolBar { get; set; }
    }
}
