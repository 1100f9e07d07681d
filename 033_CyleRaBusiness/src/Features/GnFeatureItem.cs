/*
 * Feature entry that is active on every check; it only forwards its arguments, including an
 * optional explicit Id, to the shared base.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

namespace CyleRa.Business.Features
{
    public class GnFeatureItem : GnFeatureItemBase
    {
        public GnFeatureItem(int index, GnFeatureType type, GnFeatureZone zone, string title = "",
            int? id = null, bool isTagRestricted = false, List<string> restrictedTags = null) :
            base(index, type, zone, title, id, isTagRestricted, restrictedTags)
        {

        }

        /// <summary>
        /// Completes synchronously with true.
        /// </summary>
        public override Task<bool> IsActiveAsync() => Task.FromResult(true);
    }
}
