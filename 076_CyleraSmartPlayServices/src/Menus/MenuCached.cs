/*
 * Bundles cached menus with the vendor, facility and cache-minutes setting they were loaded for.
 */
using System.Collections.Generic;

namespace Cylera.Smart.Play.Services.Menus
{
    public class MenuCached
    {
        public IList<Model.DataContracts.Menu> Menus { get; set; }
        public string VendorId { get; set; }
        public int FacilityId { get; set; }
        public int Time { get; set; }
    }
}
