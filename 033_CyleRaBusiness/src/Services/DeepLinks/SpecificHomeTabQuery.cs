/*
 * Carries a home tab index from a deep link with its source URI; the index is stored without any
 * range check.
 */
using CyleRa.Mobile.Util.UriQuery.Model;

namespace CyleRa.Business.Services.DeepLinks
{
    public class SpecificHomeTabQuery : UriQuery
    {
        public int HomeTabIndex { get; protected set; }
        public SpecificHomeTabQuery(string source, int homeTabIndex) : base(source) {
            HomeTabIndex = homeTabIndex;
        }
    }
}
