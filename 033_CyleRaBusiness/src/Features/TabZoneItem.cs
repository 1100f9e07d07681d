/*
 * Untyped, untitled item placed in the tab zone that reports itself active at once, without
 * waiting for any config.
 */
using System.Threading.Tasks;

namespace CyleRa.Business.Features
{
    public class TabZoneItem : GnFeatureItemBase
    {
        public TabZoneItem(int index) : base(index, GnFeatureType.None, GnFeatureZone.TabZone, "")
        {
        }

        public override Task<bool> IsActiveAsync() => Task.FromResult(true);
    }
}
