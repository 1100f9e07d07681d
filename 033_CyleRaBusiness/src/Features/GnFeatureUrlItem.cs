/*
 * Feature item for a menu entry that opens a URL. It holds the menu id and URL and passes the
 * tag-restriction settings on to the base item.
 */
using System.Collections.Generic;

namespace CyleRa.Business.Features
{
    public class GnFeatureUrlItem : GnFeatureItem
    {
        public string MenuId { get; }
        public string Url { get; }

        public GnFeatureUrlItem(int index, GnFeatureType type, GnFeatureZone zone, string menuId, string title, string url, bool isTagRestricted = false, List<string> restrictedTags = null)
           : base(index, type, zone, title, null, isTagRestricted, restrictedTags)
        {
            Url = url;
            MenuId = menuId;
        }
    }
}
