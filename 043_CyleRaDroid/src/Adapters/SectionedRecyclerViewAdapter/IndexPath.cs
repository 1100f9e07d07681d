namespace CyleRa.Droid.Adapters.SectionedRecyclerViewAdapter
{
    /// <summary>
    /// A row of a sectioned list: its section and its item within that section.
    /// </summary>
    public class IndexPath
    {
        public int Section { get; }
        public int Item { get; }

        public IndexPath(int section, int item)
        {
            Section = section;
            Item = item;
        }
    }
}
