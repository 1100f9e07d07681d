/*
 * Contract for a find-friends tab: a sort Index, a tab title, and an Unsubscribe that the
 * container calls when it is destroyed.
 */
using System;

namespace CyleRa.Mobile.Social.Droid.SearchFriend
{
  public abstract class BaseSearchFriendTabViewFragment : BaseSocialModuleFragment
  {
    #region Properties and Fields

    public abstract int Index { get; }

    public abstract string TabTitle { get; }

    #endregion

    #region Abstract Methods
    public abstract void Unsubscribe();

    #endregion
  }
}
