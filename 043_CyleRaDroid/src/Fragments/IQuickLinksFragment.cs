/*
 * Lets a fragment expose a settable integer tab identifier.
 */
using AndroidX.Fragment.App;
using CyleRa.Droid.QuickLinks;

namespace CyleRa.Droid.Fragments
{
    public interface IQuickLinksFragment
    {
        int TabId { get; set; }
    }
}
