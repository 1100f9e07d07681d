/*
 * View holders for the find-friends list: an invite row that exposes two text views, and a
 * load-more row that exposes no child views and only passes the selectable id to
 * BaseClickableViewHolder.
 */
using Android.Runtime;
using Android.Views;
using Android.Widget;
using CyleRa.Social.Droid;

namespace CyleRa.Mobile.Social.Droid.SearchFriend
{
  public class SearchGnInviteViewHolder : BaseClickableViewHolder
  {
    #region Properties && Fields   

    public TextView InviteThemTextView { get; private set; }
    public TextView TitleTextView { get; private set; }

    #endregion

    #region Constructors

    public SearchGnInviteViewHolder(View itemView)
      : base(Resource.Id.selectable, itemView)
    {
      InviteThemTextView = itemView.FindViewById<TextView>(Resource.Id.textView5);
      TitleTextView = itemView.FindViewById<TextView>(Resource.Id.textView5);
    }
    #endregion

  }

  /// <summary>
  /// The load-more row needs no child lookups; only its root view and the selectable id are used.
  /// </summary>
  public class SearchGnLoadMoreViewHolder : BaseClickableViewHolder
  {
    #region Constructors

    public SearchGnLoadMoreViewHolder(View itemView)
      : base(Resource.Id.selectable, itemView)
    {
    }
    #endregion

  }
}
