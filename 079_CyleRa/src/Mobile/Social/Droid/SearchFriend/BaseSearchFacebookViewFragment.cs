using System;

using Android.OS;
using Android.Views;
using AndroidX.AppCompat.Widget;
using AndroidX.RecyclerView.Widget;

using CyleRa.Social.Droid;
using CyleRa.Social.ViewModels.SearchFriend;
using CyleRa.Social.ViewModels.Utils;

namespace CyleRa.Mobile.Social.Droid.SearchFriend
{
  /// <summary>
  /// Facebook tab of the find-friends screen: it inflates its own layout and reports Index 2 with
  /// the tab title FindFriendTab3. The container uses Index to order this tab after any
  /// lower-indexed tab.
  /// </summary>
  public class BaseSearchFacebookViewFragment : BaseSearchFriendTabViewFragment
  {

    #region Properties and Fields

    /// <summary>
    /// With an index of 2, this tab sorts after the contacts tab's 1.
    /// </summary>
    public override int Index => 2;

    public override string TabTitle => CommonText.FindFriendTab3;
    #endregion

    #region Override Methods

    public override void OnCreate(Bundle savedInstanceState)
    {
      base.OnCreate(savedInstanceState);
    }

    public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
    {
      var view = inflater.Inflate(Resource.Layout.fragment_search_facebook_view, container, false);
      return view;
    }

    public override void Unsubscribe()
    {

    }
    #endregion

  }
}
