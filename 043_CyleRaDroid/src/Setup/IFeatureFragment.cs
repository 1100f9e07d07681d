/*
 * Lets a fragment carry a settable feature zone.
 */
using CyleRa.Business.Features;

namespace CyleRa.Droid.Setup
{
    public interface IFeatureFragment
    {
        GnFeatureZone Zone { get; set; }
    }
}
