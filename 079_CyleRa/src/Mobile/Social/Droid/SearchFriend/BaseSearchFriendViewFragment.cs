/*
 * Abstract find-friends host with a toolbar, a TabLayout and an invite bar, showing one tab
 * fragment at a time in tabContainerLy. OnCreate calls SetupFragments, which takes the subclass's
 * CreateTabs list, sorts it by Index and throws when it is null or empty. OnCreateView then sets
 * up the toolbar, labels the tabs, shows the first tab and wires the invite bar to a lazily
 * created view model. Selecting a tab swaps in that tab's fragment unless it is already the
 * recorded one. OnDestroy calls Unsubscribe on every tab.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using Android.OS;
using Android.Views;
using AndroidX.Fragment.App;
using Google.Android.Material.Tabs;
using AndroidX.AppCompat.Widget;
using AndroidX.AppCompat.App;
using CyleRa.Social.Droid;
using CyleRa.Social.ViewModels.SearchFriend;
using CyleRa.Social.ViewModels.Utils;
using Android.Widget;
using Android.Content.Res;
using Android.Graphics;
using AndroidX.Core.Content;

namespace CyleRa.Mobile.Social.Droid.SearchFriend
{
  public abstract class BaseSearchFriendViewFragment : BaseSocialModuleFragment
  {

    #region Protected Fields

    protected IList<BaseSearchFriendTabViewFragment> searchFriendTabs;
    protected TabLayout tabBarLy;
    /// <summary>
    /// -1 means no selection has been recorded yet, so the first RefreshContainerView call always
    /// swaps fragments.
    /// </summary>
    protected int posSelected = -1;
    #endregion

    #region Public Properties
    protected BaseSearchFriendViewModel ViewModel { get; set; }
    protected LinearLayout InviteLayout { get; set; }
    protected TextView InviteTextView { get; set; }
    protected TextView InviteDescriptionTextView { get; set; }
    #endregion

    #region Override Methods

    public override void OnCreate(Bundle savedInstanceState)
    {
      base.OnCreate(savedInstanceState);

      SetupFragments();
    }

    public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
    {
      var container_view = inflater.Inflate(Resource.Layout.fragment_search_friend_container_view, container, false);
      SetupToolbar(container_view);
      SetupTabs(container_view);
      SetupInviteView(container_view);
      return container_view;      
    }

    protected virtual void SetupInviteView(View view)
    {
      // Keeps an existing view model when the view is recreated, creating one only on first use.
      ViewModel ??= CreateViewModel();

      InviteLayout = view.FindViewById<LinearLayout>(Resource.Id.inviteLayout);
      InviteTextView = view.FindViewById<TextView>(Resource.Id.inviteTextView);
      InviteDescriptionTextView = view.FindViewById<TextView>(Resource.Id.inviteDescriptionTextView);

      InviteTextView.BackgroundTintList = ColorStateList.ValueOf(new Color(ContextCompat.GetColor(Context, Resource.Color.primary)));

      // The invite bar starts hidden; ShowInviteView shows or hides it later.
      InviteLayout.Visibility = ViewStates.Gone;
      InviteLayout.Click += (s, e) => InviteBtnClick();
      InviteDescriptionTextView.Text = ViewModel.InviteDescriptionText;
    }

    protected virtual void InviteBtnClick()
    {
      // The null-conditional call makes a tap a no-op if no view model exists.
      ViewModel?.SendInvite();
    }

    public virtual void ShowInviteView(bool ShowInviteView)
    {
      InviteLayout.Visibility = ShowInviteView ? ViewStates.Visible : ViewStates.Gone;
    }

    protected virtual BaseSearchFriendViewModel CreateViewModel()
    {
       return new BaseSearchFriendViewModel();
    }
    #endregion

    #region Protected Methods

    protected abstract IList<BaseSearchFriendTabViewFragment> CreateTabs();

    protected virtual void SetupFragments()
    {
      // Sorting makes list order follow Index, for example tabs with Index 2 and 1 become [1, 2].
      // A null result from CreateTabs leaves the list null.
      searchFriendTabs = CreateTabs()?.OrderBy(x => x.Index).ToList();
      // For a null list, the lifted comparison null > 0 is false, so both null and empty lists
      // reach the throw.
      if (!(searchFriendTabs?.Count > 0))
        throw new ArgumentException("Need to define tabs");

    }

    protected virtual void SetupTabs(View view)
    {
      tabBarLy = view.FindViewById<TabLayout>(Resource.Id.tabBarLy);

            // The layout must already declare at least as many tabs as the list holds; for an
            // index with no tab, GetTabAt returns null and SetText throws.
            for (int i = 0; i < searchFriendTabs.Count; i++) {
                tabBarLy.GetTabAt(i).SetText(searchFriendTabs[i].TabTitle);    
            }
      
      tabBarLy.Visibility = ViewStates.Gone;

      tabBarLy.TabSelected += OnTabChanged;
      // After sorting, element 0 is the tab with the lowest Index.
      var defaultTab = searchFriendTabs[0];
      ReplaceViewController(defaultTab);
    }

    protected virtual void OnTabChanged(object sender, TabLayout.TabSelectedEventArgs e)
    {
      RefreshContainerView(e.Tab.Position);
    }

    protected virtual void RefreshContainerView(int position)
    {
      // Reselecting the recorded position does nothing, which avoids replacing a fragment with
      // itself.
      if (position != posSelected)
      {
        var newFragment = searchFriendTabs[position];
        ReplaceViewController(newFragment);
        // The position is read back from the TabLayout instead of reusing the argument.
        posSelected = tabBarLy.SelectedTabPosition;
      }

    }

    protected virtual void ReplaceViewController(Fragment newFragment)
    {
      // The actual swap is done by ShowFragment with tabContainerLy as the host view.
      ShowFragment(Resource.Id.tabContainerLy, newFragment);
    }

    protected virtual void SetupToolbar(View view)
    {
      var toolbar = view.FindViewById<AndroidX.AppCompat.Widget.Toolbar>(Resource.Id.toolbar);
      // As in the privacy screen, the host must be an AppCompatActivity or the next line throws.
      var activity = this.Activity as AndroidX.AppCompat.App.AppCompatActivity;
      activity.SetSupportActionBar(toolbar);
      activity.SupportActionBar.Title = CommonText.FindFriendTitle;
      activity.SupportActionBar.SetHomeAsUpIndicator(Resource.Drawable.ic_close_white_24dp);
      activity.SupportActionBar.SetDisplayHomeAsUpEnabled(true);
      activity.SupportActionBar.SetHomeButtonEnabled(true);

      toolbar.NavigationClick += (sender, e) => activity.OnBackPressed();
    }
    #endregion

    public override void OnDestroy()
    {
      // The null-conditional call skips null entries in the tab list.
      foreach (var tabFragment in searchFriendTabs)
        tabFragment?.Unsubscribe();

      base.OnDestroy();
    }
  }
}
