using Android.App;
using CyleRa.Compete.Droid.Base;

namespace CyleRa.Compete.Droid.Features.Pools
{
    /// <summary>
    /// The wager (pools) screen that the play home's wager card opens. The pools sign-in it stands
    /// for is served by no part yet, so it shows an empty screen.
    /// </summary>
    [Activity]
    public class PoolsLoginActivity : BaseXActivity
    {
    }
}
