/*
 * Maps an absolute list position to header or footer status, or to an IndexPath.
 */
namespace CyleRa.Droid.Adapters.SectionedRecyclerViewAdapter
{
    public interface ISectionedRecyclerViewPositionProvider
    {
        bool IsHeader(int absolutePosition);

        bool IsFooter(int absolutePosition);

        IndexPath GetIndexPath(int absolutePosition);
    }
}
