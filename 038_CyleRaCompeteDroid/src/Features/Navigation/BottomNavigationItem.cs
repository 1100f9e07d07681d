using CyleRa.Compete.Navigation.Models;

namespace CyleRa.Compete.Droid.Features.Navigation
{
    /// <summary>
    /// An entry of the bottom navigation or its "more" menu: the feature it opens.
    /// </summary>
    public class BottomNavigationItem
    {
        public FeatureItem FeatureItem { get; set; }
    }
}
