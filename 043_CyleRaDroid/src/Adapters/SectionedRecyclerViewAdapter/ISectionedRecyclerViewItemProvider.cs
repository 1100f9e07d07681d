/*
 * Supplies a sectioned list's shape: section count, items per section, and whether empty sections,
 * headers and footers show.
 */
namespace CyleRa.Droid.Adapters.SectionedRecyclerViewAdapter
{
    public interface ISectionedRecyclerViewItemProvider
    {
        int GetSectionCount();

        int GetItemCount(int section);

        bool ShowsEmptySections();

        bool ShowsHeader(int section);

        bool ShowsFooter(int section);
    }
}
