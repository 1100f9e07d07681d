using System;
using System.Collections.Generic;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using AndroidX.SwipeRefreshLayout.Widget;
using CyleRa.Mobile.Social.Droid;
using CyleRa.Social.Droid.Friends.Adapters;
using CyleRa.Social.ViewModels.Friends;
using CyleRa.Social.ViewModels.Friends.DataWrappers;
using Cylera.Social.Model;

namespace CyleRa.Social.Droid.Friends
{
    /// <summary>
    /// A golfer's friend list, or the friends to invite to a reservation (with a selection limit
    /// and a save button). Subclasses supply the services, the page size and the navigation.
    /// </summary>
    public abstract class BaseFriendFragment : BaseSocialModuleFragment, IFriendsViewManager, IProfileDialogFragmentData
    {
        protected FriendsViewModel viewModel;
        protected RecyclerView recyclerView;
        protected SwipeRefreshLayout swipeRefreshLayout;
        protected TextView saveButton;

        protected abstract IFriendsServiceProvider ServiceProvider { get; }
        public abstract int ResultsPerPage { get; protected set; }
        public abstract void ShowProfile(ProfileDetails profile);
        public abstract void ShowFindFriends();

        public virtual long ReservationId { get; protected set; }
        public virtual int SelectionMaxCount { get; protected set; }
        public virtual long? FriendProfileId { get; protected set; }
        public virtual bool IsViewVisible { get; set; }
        public virtual bool IsSplitPayment { get; protected set; }

        public FriendDetailPopUp FriendDetailPopUp { get; set; }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            if (Arguments != null)
            {
                // An absent id reads as 0, which means the signed-in golfer's own list.
                var friendProfileId = Arguments.GetLong("FriendProfileId");
                FriendProfileId = friendProfileId == 0 ? (long?)null : friendProfileId;
                ReservationId = Arguments.GetLong("ReservationId", -1);
                SelectionMaxCount = Arguments.GetInt("SelectionMaxCount", 0);
                IsSplitPayment = Arguments.GetBoolean("IsSplitPayment", false);
            }
            viewModel = new FriendsViewModel(this, ServiceProvider);
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.fragment_friend_list, container, false);
            swipeRefreshLayout = view.FindViewById<SwipeRefreshLayout>(Resource.Id.friend_list_refresh);
            swipeRefreshLayout.Refresh += (s, e) => viewModel.Load();
            recyclerView = view.FindViewById<RecyclerView>(Resource.Id.friend_list);
            recyclerView.SetLayoutManager(new LinearLayoutManager(recyclerView.Context));
            saveButton = view.FindViewById<TextView>(Resource.Id.friend_list_save);
            saveButton.Click += OnSaveBtnClicked;
            return view;
        }

        public override void OnStart()
        {
            base.OnStart();
            IsViewVisible = true;
            viewModel.Initialize();
            viewModel.Load();
        }

        public override void OnStop()
        {
            base.OnStop();
            IsViewVisible = false;
        }

        protected virtual void OnSaveBtnClicked(object sender, EventArgs e)
        {
            viewModel.SaveChanges();
        }

        public void IsBusy(object sender, bool isBusy) => InvokeActionOnMainThread(() => swipeRefreshLayout.Refreshing = isBusy);

        public void IsBusyFullscreen(bool isBusy) => IsBusy(this, isBusy);

        public void IsBusySpinner(bool isBusy) => IsBusy(this, isBusy);

        public void OnApiErrorMessage(string message) => ShowMessage(message);

        public void OnErrorMessage(string message) => ShowMessage(message);

        public void OnErrorAlertMessage(string message) => ShowMessage(message);

        public void ShowErrorCantSelect(string message) => ShowMessage(message);

        public void ShowSuccessMessage(string message) => ShowMessage(message);

        protected virtual void ShowMessage(string message)
        {
            InvokeActionOnMainThread(() => ShowAcknowledgeDialog(message));
        }

        public void OnResult(IList<FriendItem> list, bool loadingMore, string btnText)
        {
            InvokeActionOnMainThread(() =>
            {
                recyclerView.SetAdapter(new FriendAdapter(list));
                saveButton.Text = btnText;
            });
        }

        public void OnUserNotAuthenticatedError()
        {
        }

        public void UpdateCheckedItemStatus(int index)
        {
            InvokeActionOnMainThread(() => recyclerView.GetAdapter()?.NotifyItemChanged(index));
        }

        public void OnSelectedItemsFull()
        {
        }

        public void RefreshSelectedItems()
        {
            InvokeActionOnMainThread(() => recyclerView.GetAdapter()?.NotifyDataSetChanged());
        }

        public void SetSaveBtnEnable(bool enable)
        {
            InvokeActionOnMainThread(() => saveButton.Enabled = enable);
        }

        public void SetSaveBtnVisibility(bool show)
        {
            InvokeActionOnMainThread(() => saveButton.Visibility = show ? ViewStates.Visible : ViewStates.Gone);
        }

        public void SetToobarVisibility(bool show)
        {
        }

        public void ShowItemDetails(FriendDetailPopUp item)
        {
            FriendDetailPopUp = item;
            InvokeActionOnMainThread(() => FriendProfileDialogFragment.Show(ChildFragmentManager, this));
        }
    }
}
