/*
 * Base screen for a list of invitations with pull-to-refresh. A subclass supplies the view model
 * through CreateViewModel and decides what ShowInviteDetails does. The view model is created in
 * OnCreateView and loaded on every OnResume and every refresh. It reports back through the
 * IInvitationViewManager methods: ReloadInvitations fills the adapter and hides the cover view,
 * and RequireAuthentication shows the cover view.
 */
using Android.Graphics;
using Android.OS;
using Android.Views;
using AndroidX.RecyclerView.Widget;
using AndroidX.SwipeRefreshLayout.Widget;
using CyleRa.Compete.Base.Models;
using ViewGroup = Android.Views.ViewGroup;
using CyleRa.Compete.Features.Invites.Models;
using CyleRa.Compete.Features.Invites.ViewManagers;
using CyleRa.Compete.Features.Invites.ViewModels;
using CyleRa.Compete.Droid.Base;
using CyleRa.Compete.Droid.Fragments;
using CyleRa.Compete.Droid.Util;
using System.Collections.Generic;

namespace CyleRa.Compete.Droid.Features.Invites.Fragments
{
    public abstract class BaseInvitationFragment
        : BaseFragment
        , IInvitationViewManager
        , ISwipeRefreshContainer
        , SwipeRefreshLayout.IOnRefreshListener
    {
        protected InvitationViewModel viewModel;
        protected InvitationAdapter adapter;

        /// <summary>
        /// These child views are looked up again on each access and are null whenever the fragment
        /// has no view, before OnCreateView or after the view is destroyed.
        /// </summary>
        protected RecyclerView RecyclerView => View?.FindViewById<RecyclerView>(Resource.Id.recycler_view);
        protected Android.Views.View CoverView => View?.FindViewById(Resource.Id.inactive_session_cover_view);
        public SwipeRefreshLayout SwipeRefresh => View?.FindViewById<SwipeRefreshLayout>(Resource.Id.swipe_refresh_layout);

        public void IsBusy(bool isBusy)
        {
            IsBusySpinnerDialogFragment.IsBusy(Activity, isBusy);
        }

        public override Android.Views.View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.Fragment_Invites, container, false);
            // OnResume calls Load on this field, so it depends on OnCreateView having run first.
            viewModel = CreateViewModel();
            return view;
        }

        public override void OnViewCreated(Android.Views.View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);
            RecyclerView.SetLayoutManager(new LinearLayoutManager(Context));
            adapter = new InvitationAdapter();
            RecyclerView.SetAdapter(adapter);
            SwipeRefresh.SetOnRefreshListener(this);
            // The cover starts Invisible, which still takes up layout space; after the first show
            // or hide call it is set to Visible or Gone.
            CoverView.Visibility = Android.Views.ViewStates.Invisible;
        } 

        public override void OnResume()
        {
            base.OnResume();
            // Loading on each resume refreshes the list whenever the user returns to the screen.
            viewModel.Load(true);
        }

        protected abstract InvitationViewModel CreateViewModel();

        public virtual void ReloadInvitations(IList<ViewItem> items)
        {
            // The cover is hidden before new items arrive, so a successful load clears an earlier
            // sign-in prompt.
            ShowOrHideLoginScreenMessage(false);
            adapter.Items = items;
            // A full data-set change rebinds every row, because the adapter has no per-item diff.
            adapter.NotifyDataSetChanged();
        }

        public virtual void RequireAuthentication(string titleText, string messageText)
        {
            ShowOrHideLoginScreenMessage(true);
        }

        public virtual void OnRefresh()
        {
            viewModel.Load(true);
            FragmentUtil.ShowOrHideProgress(this, false);
        }

        public abstract void ShowInviteDetails(long compId);

        protected virtual void ShowOrHideLoginScreenMessage(bool show)
        {
            // Gone, unlike the Invisible state set in OnViewCreated, frees the cover's layout
            // space.
            CoverView.Visibility = show ? ViewStates.Visible : ViewStates.Gone;
        }
    }
}
