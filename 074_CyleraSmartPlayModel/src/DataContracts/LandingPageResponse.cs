using System.Collections.Generic;
using Cylera.Smart.Play.Model.DataContracts.Relatives;

namespace Cylera.Smart.Play.Model.DataContracts
{
    /// <summary>
    /// What the landing page shows: the active facility, the latest orders and the menus.
    /// </summary>
    public class LandingPageResponse
    {
        public FacilityVendorDetail FacilityDetail { get; set; }

        public OrderSummariesResponse LatestOrders { get; set; }

        public IList<Menu> Menus { get; set; }
    }
}
