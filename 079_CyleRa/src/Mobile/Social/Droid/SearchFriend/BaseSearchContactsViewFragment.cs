/*
 * Contacts tab of the find-friends screen: it only inflates its layout. It reports Index 1, which
 * places it in order among the tabs the container sorts by Index, and the tab title
 * FindFriendTab2.
 */
using System;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using Android.Content;
using Android.Provider;
using CyleRa.Social.Droid;
using CyleRa.Social.ViewModels.SearchFriend;
using CyleRa.Social.ViewModels.Utils;

namespace CyleRa.Mobile.Social.Droid.SearchFriend
{
  public class BaseSearchContactsViewFragment : BaseSearchFriendTabViewFragment
  {
    #region Properties and Fields

    /// <summary>
    /// The container sorts tabs ascending by this value, so 1 comes before 2.
    /// </summary>
    public override int Index => 1;

    public override string TabTitle => CommonText.FindFriendTab2;


    #endregion

    #region Override Methods

    public override void OnCreate(Bundle savedInstanceState)
    {
      base.OnCreate(savedInstanceState);
    }

    public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
    {
      var view = inflater.Inflate(Resource.Layout.fragment_search_contacts_view, container, false);
      return view;
    }

    public override void Unsubscribe()
    {

    }
    #endregion
  }
}
