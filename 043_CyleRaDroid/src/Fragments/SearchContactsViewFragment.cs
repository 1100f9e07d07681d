/*
 * Contacts search tab that keeps the base behaviour unchanged.
 */
using CyleRa.Mobile.Social.Droid.SearchFriend;

namespace CyleRa.Droid.Fragments
{
    public class SearchContactsViewFragment : BaseSearchContactsViewFragment
    {

    }
}
