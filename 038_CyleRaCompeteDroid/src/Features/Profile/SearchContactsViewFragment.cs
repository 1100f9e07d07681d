using CyleRa.Mobile.Social.Droid.SearchFriend;

namespace CyleRa.Compete.Droid.Features.Profile
{
    /// <summary>
    /// All contact search behaviour comes from the base class.
    /// </summary>
    public class SearchContactsViewFragment : BaseSearchContactsViewFragment
    {
        // This is just empty for Compete, because we abstract that to avoid duplicated code 
    }
}
