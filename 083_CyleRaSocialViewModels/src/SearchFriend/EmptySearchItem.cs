/*
 * A placeholder search row with no profile or actions, shown for empty results.
 */
namespace CyleRa.Social.ViewModels.SearchFriend
{
    public class EmptySearchItem : SearchItem
    {
        public EmptySearchItem() : base(null, null, null, null, null)
        {
        }
    }
}
