/*
 * Base screen for choosing friends from a list, with an optional cap on picks and a horizontal
 * strip of the current picks at the bottom. OnCreate reads the arguments and builds the view
 * model. OnCreateView finds and wires the views, and every OnStart initializes the view model and
 * loads it again. The view model then calls back through the IFriendsViewManager methods
 * (OnResult, UpdateCheckedItemStatus, OnSelectedItemsFull, the busy and error methods) to redraw
 * the list, the strip and the toolbar count. Closing goes through OnClose, which unhooks the
 * handlers, disposes the view model and presses back. Subclasses supply the service provider, the
 * page size and the profile and find-friends screens.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Android.Animation;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.App;
using AndroidX.RecyclerView.Widget;
using AndroidX.SwipeRefreshLayout.Widget;
using Com.Airbnb.Lottie;
using CyleRa.Compete.Alerts.Models;
using CyleRa.Compete.Alerts.Util;
using CyleRa.Compete.Droid.Base;
using CyleRa.Compete.Droid.Features.Profile;
using CyleRa.Compete.Droid.Util;
using CyleRa.Compete.Util;
using CyleRa.Social.Droid.Friends;
using Cylera.Social.Model;
using CyleRa.Social.ViewModels.Base;
using CyleRa.Social.ViewModels.Friends;
using CyleRa.Social.ViewModels.Friends.DataWrappers;
using CyleRa.Social.ViewModels.Utils;
using Shared.Features.Social.ViewModels;
using Toolbar = AndroidX.AppCompat.Widget.Toolbar;

namespace CyleRa.Compete.Droid.Features.Profile
{
    /// <summary>
    /// The fragment is its own animator listener, so the end of the checkmark animation can close
    /// the screen.
    /// </summary>
    public abstract class BaseCompeteFriendFragment : BaseXFragment, IFriendsViewManager, IProfileDialogFragmentData, Animator.IAnimatorListener, IFriendAddEmailAction
    {
        /// <summary>
        /// Dialog code checked in OnDialogAction; only a positive answer to a dialog with this code
        /// closes the screen.
        /// </summary>
        private const int PENDING_CHANGES_ACTION_DIALOG_CODE = 992;
        protected FriendsViewModel viewModel;
        protected RecyclerView recyclerView;
        protected LinearLayoutManager layoutManager;
        protected SwipeRefreshLayout swipeRefreshLayout;
        protected StaticInformationAdapter noFriendsAdapter;
        protected NotificationErrorAdapter notificationErrorAdapter;
        protected Toolbar toolbar;
        protected TextView rightTextToolbar;
        protected FrameLayout loadingFullScreen;
        protected FrameLayout loading;
        protected Action actionFindFriends;

        /// <summary>
        /// These two flags hold the requested visibility of the save button and of the
        /// selected-friends strip, and UpdateBottomBar combines them.
        /// </summary>
        protected bool bottomBarBtnVisibility = false;
        protected bool bottomBarListVisibility = false;
        protected bool bottomBarBtnEnable;
        protected LinearLayout bottomBar;
        protected TextView bottomBarBtn;
        protected RecyclerView bottomBarRecyclerView;
        protected LinearLayoutManager bottomBarLayoutManager;
        protected LinearLayout emailBar;
        protected TextView bottomBarEmailBtn;
        protected FrameLayout inviteeListContainer;
        protected FrameLayout animationContainer;
        protected LottieAnimationView animationViewDone;

        // To Overrride for implementation
        protected abstract IFriendsServiceProvider ServiceProvider { get; }
        public abstract void ShowProfile(ProfileDetails profile);
        public abstract void ShowFindFriends();
        public abstract int ResultsPerPage { get; protected set; }

        #region Implementation: IProfileDialogFragmentData

        /// <summary>
        /// Set by ShowItemDetails before FriendProfileDialogFragment.Show receives this fragment.
        /// </summary>
        public FriendDetailPopUp FriendDetailPopUp { get; set; }

        #endregion

        #region Lifecycle

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            if (Arguments != null)
            {
                // GetLong returns 0 when the key is missing, so 0 is turned into null to mean no
                // friend profile.
                FriendProfileId = Arguments.GetLong("FriendProfileId");
                if (FriendProfileId == 0)
                    FriendProfileId = null;

                ReservationId = Arguments.GetLong("ReservationId", -1);
                // ReservationId is -1 when absent; a SelectionMaxCount of 0 means no cap label is
                // written (see UpdateSelectionLabel).
                SelectionMaxCount = Arguments.GetInt("SelectionMaxCount", 0);
                IsSplitPayment = Arguments.GetBoolean("IsSplitPayment", false);
            }

            // Runs after the arguments are read and before OnCreateView, because SetupToolbar
            // reads viewModel.ViewTitle.
            SetupViewModel();
        }

        protected virtual void SetupViewModel()
        {
            viewModel = new FriendsCustomViewModel(this, ServiceProvider);
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.InviteFriendsLayout, container, false);
            SetupView(view);
            return view;
        }

        public override void OnStart()
        {
            base.OnStart();

            this.IsViewVisible = true;
            // Initialize and Load run on every start, so coming back to the screen reloads the
            // list.
            viewModel.Initialize();
            viewModel.Load();
        }

        public override void OnStop()
        {
            base.OnStop();

            // IsViewVisible follows the started state: true from OnStart, false from OnStop.
            this.IsViewVisible = false;
        }

        #endregion

        #region Setup

        protected virtual void SetupView(View view)
        {
            // Order matters: SetupBtn subscribes to the buttons that SetupBottomBar looks up, so
            // it has to come last.
            SetupAnimation(view);
            SetupToolbar(view);
            SetupRecyclerview(view);
            SetupBottomBar(view);
            SetupBtn();
        }

        protected virtual void SetupAnimation(View view)
        {
            loadingFullScreen = view.FindViewById<FrameLayout>(Resource.Id.loadingFullScreen);
            loading = view.FindViewById<FrameLayout>(Resource.Id.loading);
            animationContainer = view.FindViewById<FrameLayout>(Resource.Id.animationContainer);
            animationViewDone = view.FindViewById<LottieAnimationView>(Resource.Id.viewDone);
            // The fragment listens to this checkmark itself; when it finishes, OnAnimationEnd
            // closes the screen one second later.
            animationViewDone.SetAnimation("checkmark.json");
            animationViewDone.AddAnimatorListener(this);
        }

        protected virtual void SetupRecyclerview(View view)
        {
            recyclerView = view.FindViewById<RecyclerView>(Resource.Id.friendsrecyclerview);
            layoutManager = new LinearLayoutManager(Activity.ApplicationContext, LinearLayoutManager.Vertical, false);
            swipeRefreshLayout = view.FindViewById<SwipeRefreshLayout>(Resource.Id.swipeContainer);
            // Pull to refresh reloads through the view model, and IsBusy sets the spinner state.
            swipeRefreshLayout.Refresh += (sender, e) =>
            {
                viewModel.Load();
            };
            recyclerView.SetLayoutManager(layoutManager);
            recyclerView.SetItemAnimator(new DefaultItemAnimator());

            // Both placeholder adapters are built once and swapped into recyclerView when the list
            // is empty (no-friends) or when an error arrives.
            noFriendsAdapter = new StaticInformationAdapter();
            noFriendsAdapter.BtnClicked += OnFindFriendsClicked;

            notificationErrorAdapter = new NotificationErrorAdapter();
        }

        protected virtual void SetupToolbar(View view)
        {
            toolbar = view.FindViewById<Toolbar>(Resource.Id.toolbar);
            // Precondition: the host activity is an AppCompatActivity, because the cast result is
            // used here without a check.
            AppCompatActivity appCompatActivity = Activity as AppCompatActivity;
            appCompatActivity.SetSupportActionBar(toolbar);
            appCompatActivity.SupportActionBar.Title = viewModel.ViewTitle;
            appCompatActivity.SupportActionBar.SetHomeAsUpIndicator(Resource.Drawable.icon_ui_x_black);
            appCompatActivity.SupportActionBar.SetDisplayHomeAsUpEnabled(true);
            appCompatActivity.SupportActionBar.SetHomeButtonEnabled(true);
            // This text view is added at the toolbar's end and holds the "n of max" selection
            // count.
            rightTextToolbar = new TextView(Context);
            Toolbar.LayoutParams lp = new Toolbar.LayoutParams(Toolbar.LayoutParams.WrapContent, Toolbar.LayoutParams.WrapContent);
            lp.Gravity = (int)GravityFlags.End;
            lp.MarginEnd = 20; /** right padding **/
            rightTextToolbar.LayoutParameters = lp;
            rightTextToolbar.SetTextColor(Android.Graphics.Color.White);
            rightTextToolbar.SetTextSize(Android.Util.ComplexUnitType.Pt, 8f);
            toolbar.AddView(rightTextToolbar);
            // Needs rightTextToolbar, which is created above.
            UpdateSelectionLabel();

            toolbar.NavigationClick += (sender, e) =>
            {
                // With unsaved changes an alert asks first, and its confirm button closes the
                // screen. Without changes it closes at once.
                if (viewModel.AnyUpdate())
                {
                    string title = CommonText.InviteFriendsConfirmCloseTitle;
                    string message = CommonText.InviteFriendsConfirmCloseMessage;
                    string okBtn = CommonText.InviteFriendsConfirmCloseBtn1;
                    string cancelBtn = CommonText.InviteFriendsConfirmCloseBtn2;
                    InvokeActionOnMainThread(() =>
                    {
                        Alert.Builder builder = new Alert.Builder();
                        builder.SetTitle(title)
                        .SetMessage(message)
                        .AddAction(okBtn, AlertActionStyle.Default, _ => OnClose())
                        .AddAction(cancelBtn, AlertActionStyle.Cancel, null);
                        AlertUtil.PresentAlert(builder.Build());
                    });
                }
                else
                {
                    OnClose();
                }
            };
        }

        protected virtual void UpdateSelectionLabel()
        {
            // With the default SelectionMaxCount of 0 the label is never written; with a cap of 5
            // and two picks it reads "2 of 5".
            if (SelectionMaxCount > 0)
            {
                string selectionLabel = $"{viewModel.SelectedItemsCount} of {SelectionMaxCount}";

                if (rightTextToolbar != null)
                {
                    rightTextToolbar.Text = selectionLabel;
                }
            }
        }

        protected virtual void SetupBottomBar(View view)
        {
            bottomBar = view.FindViewById<LinearLayout>(Resource.Id.bottomBar);

            bottomBarRecyclerView = view.FindViewById<RecyclerView>(Resource.Id.friendsAdapterRecyclerView);

            bottomBarBtn = view.FindViewById<TextView>(Resource.Id.sendInvitationBtn);

            // A horizontal layout lines the selected friends up as a strip.
            bottomBarLayoutManager = new LinearLayoutManager(Activity.ApplicationContext, LinearLayoutManager.Horizontal, false);
            bottomBarRecyclerView.SetLayoutManager(bottomBarLayoutManager);

            emailBar = view.FindViewById<LinearLayout>(Resource.Id.emailBar);
            bottomBarEmailBtn = view.FindViewById<TextView>(Resource.Id.bottomBarEmailBtn);
            inviteeListContainer = view.FindViewById<FrameLayout>(Resource.Id.inviteeListContainer);

            // The email bar is shown only for split payment; otherwise it keeps the visibility
            // from the layout.
            if (IsSplitPayment)
                emailBar.Visibility = ViewStates.Visible;

        }

        protected virtual void DoneAnimationEnd(object sender, Android.Views.Animations.Animation.AnimationEndEventArgs e)
        {
            OnClose(1000);
        }

        protected virtual void UpdateToolbarTitle()
        {
            // Unlike SetupToolbar, this checks for a missing activity or action bar before it
            // writes the title.
            AppCompatActivity appCompatActivity = Activity as AppCompatActivity;
            if (appCompatActivity?.SupportActionBar != null)
            {
                appCompatActivity.SupportActionBar.Title = viewModel.ViewTitle;
            }
        }

        public virtual void SetupBtn()
        {
            // Both handlers are subscribed here and removed in Dismiss.
            bottomBarBtn.Click += OnSaveBtnClicked;
            bottomBarEmailBtn.Click += OnOpenDialogAddEmailFriend;
        }

        public virtual void OnOpenDialogAddEmailFriend(object sender, EventArgs e)
        {
            // Without a child fragment manager the problem is reported and no dialog is shown.
            if (ChildFragmentManager == null)
            {
                ReportingUtil.ReportException(new Exception("ChildFragmentManager null in BaseCompeteFriendFragment.OnOpenDialogAddEmailFriend"));
                return;
            }
            // This fragment is passed in; it implements IFriendAddEmailAction, whose
            // AddFriendViaEmail forwards the address to the view model.
            FriendAddEmailDialogFragment.Show(ChildFragmentManager, this);
        }

        protected virtual void UpdateBottomBar()
        {
            // The bar is shown when either flag is set; when both are false, this method leaves
            // the bar's visibility as it is.
            if (bottomBarBtnVisibility || bottomBarListVisibility)
            {
                bottomBar.Visibility = ViewStates.Visible;

                if (bottomBarBtnVisibility)
                {
                    bottomBarBtn.Visibility = ViewStates.Visible;
                }
                else
                {
                    bottomBarBtn.Visibility = ViewStates.Gone;
                }
            }
        }

        #endregion

        #region Behavior

        protected virtual void OnClose(int delay = 0)
        {
            // The wait runs off the main thread, then Dismiss and the back press run on the main
            // thread; with a delay of 0 the call still takes both hops.
            Task.Run(async () =>
            {
                await Task.Delay(delay);

                InvokeActionOnMainThread(() =>
                {
                    // Dismiss runs first, so the handlers are detached and the view model disposed
                    // before the fragment is popped.
                    Dismiss();
                    (Activity as AppCompatActivity).OnBackPressed();
                });
            });
        }

        protected virtual void Dismiss()
        {
            // Undoes the subscriptions made in SetupRecyclerview and SetupBtn.
            noFriendsAdapter.BtnClicked -= OnFindFriendsClicked;
            bottomBarBtn.Click -= OnSaveBtnClicked;
            bottomBarEmailBtn.Click -= OnOpenDialogAddEmailFriend;

            viewModel.Dispose();
        }

        #endregion

        #region Properties
        public virtual long ReservationId { get; protected set; }

        public virtual int SelectionMaxCount { get; protected set; } = 0;

        public virtual long? FriendProfileId { get; protected set; }

        public virtual bool IsViewVisible { get; set; }

        public virtual bool IsSplitPayment { get; protected set; }
        #endregion

        #region Implementation: IFriendsViewManager

        public void IsBusy(object sender, bool isBusy)
        {
            // sender is not used; only the pull-to-refresh spinner follows the flag.
            swipeRefreshLayout.Refreshing = isBusy;
        }

        public void IsBusyFullscreen(bool isBusy)
        {
            if (isBusy)
            {
                loadingFullScreen.Visibility = ViewStates.Visible;
            }
            else
            {
                loadingFullScreen.Visibility = ViewStates.Gone;
            }
        }

        public void IsBusySpinner(bool isBusy)
        {
            if (isBusy)
            {
                loading.Visibility = ViewStates.Visible;
            }
            else
            {
                loading.Visibility = ViewStates.Gone;
            }
        }

        public void OnApiErrorMessage(string message)
        {
            // Both error routes replace the list with the single error row through
            // SetErrorMessage.
            SetErrorMessage(message);
        }

        public void OnErrorAlertMessage(string message)
        {
            InvokeActionOnMainThread(() =>
            {
                AlertUtil.PresentAlert(new Alert.Builder()
                    .SetMessage(message)
                    .Build());
            });
        }

        public void OnErrorMessage(string message)
        {
            SetErrorMessage(message);
        }

        public void OnResult(IList<FriendItem> list, bool loadingMore, string btnText)
        {
            // The title is read from the view model again on each result.
            UpdateToolbarTitle();

            // A null or empty list shows the no-friends placeholder, whose button leads to
            // ShowFindFriends through OnFindFriendsClicked.
            if (list != null && list.Count > 0)
            {
                // A new FriendAdapter is made for each result and replaces whatever adapter was
                // there before.
                var adapter = new FriendAdapter(list);
                recyclerView.SetAdapter(adapter);
            }
            else
            {
                noFriendsAdapter.SetData(CommonText.FriendRequestEmptyTitle2, CommonText.FriendRequestEmptySubtitle2, CommonText.FriendRequestEmptyTextBtn, Resource.Drawable.nofriends);
                recyclerView.SetAdapter(noFriendsAdapter);
            }

            bottomBarBtn.Text = btnText;

            recyclerView.ScheduleLayoutAnimation();

            // Brings the bottom strip of selected friends in line with the new result.
            RefreshListInvite();
        }

        public void OnSelectedItemsFull()
        {
            // Called when a pick would go over the cap; it shakes the strip and vibrates.
            ShakeAnimation();
        }

        public void OnUserNotAuthenticatedError()
        {
        }

        public void RefreshSelectedItems()
        {
        }

        public void SetSaveBtnEnable(bool enable)
        {
            // Only the flag and the background change; the click handler stays attached.
            bottomBarBtnEnable = enable;

            if (enable)
            {
                bottomBarBtn.SetBackgroundResource(Resource.Drawable.button_orange);
            }
            else
            {
                bottomBarBtn.SetBackgroundResource(Resource.Drawable.button_orange_disable);
            }
        }

        public void SetSaveBtnVisibility(bool show)
        {
            bottomBarBtnVisibility = show;
            UpdateBottomBar();
        }

        /// <summary>
        /// Sets the flag for the bottom strip, then recomputes the bar.
        /// </summary>
        public void SetToobarVisibility(bool show)
        {
            bottomBarListVisibility = show;
            UpdateBottomBar();
        }

        public void ShowErrorCantSelect(string message)
        {
            InvokeActionOnMainThread(() =>
            {
                AlertUtil.PresentAlert(new Alert.Builder()
                    .SetMessage(message)
                    .Build());
            });
        }

        public void ShowItemDetails(FriendDetailPopUp item)
        {
            // Stored before the null check, so it is set even when the dialog cannot open.
            this.FriendDetailPopUp = item;
            if (ChildFragmentManager == null)
            {
                ReportingUtil.ReportException(new Exception("ChildFragmentManager null in BaseCompeteFriendFragment.ShowItemDetails"));
                return;
            }
            // Only FriendItem entries scroll the list and open the profile dialog; any other kind
            // does nothing more.
            var targetItem = item.FriendItem as FriendItem;
            if (targetItem != null)
            {
                // Assumes the list currently shows a FriendAdapter that holds this item.
                int targetIndex = (recyclerView.GetAdapter() as FriendAdapter).Items.IndexOf(targetItem);
                recyclerView.SmoothScrollToPosition(targetIndex);

                FriendProfileDialogFragment.Show(ChildFragmentManager, this);
            }
        }

        public void ShowSuccessMessage(string message)
        {
            InvokeActionOnMainThread(() =>
            {
                animationContainer.Visibility = ViewStates.Visible;
                animationViewDone.Visibility = ViewStates.Gone;

                // The container fades from 0 to 1 over 500 ms while the checkmark is hidden; then
                // the checkmark plays, and when it ends OnAnimationEnd closes the screen one
                // second later.
                animationContainer.Alpha = 0;
                var animator1 = ObjectAnimator.OfFloat(animationContainer, "alpha", 0, 1).SetDuration(500);
                animator1.AnimationEnd += (sender, e) =>
                {
                    animationViewDone.Visibility = ViewStates.Visible;
                    animationViewDone.PlayAnimation();
                };
                animator1.Start();
            });
        }

        public void UpdateCheckedItemStatus(int index)
        {
            // Redraws only the toggled row, then rebuilds the strip and the label.
            recyclerView.GetAdapter().NotifyItemChanged(index);
            RefreshListInvite();
            UpdateSelectionLabel();
        }

        protected virtual void ShakeAnimation()
        {
            InvokeActionOnMainThread(() =>
            {
                // Shown for the length of the shake; its alpha goes 0 to 1 to 0, and the end
                // handler hides it again.
                inviteeListContainer.Visibility = ViewStates.Visible;

                // translationX steps through value times sin(value): about -50.7, 44.4, -35.7,
                // 26.4, -16.8, 7.9, -4.8, 1.7, 0, which is an alternating swing that shrinks to
                // rest.
                var array = new ObjectAnimator[] {
                    ObjectAnimator.OfFloat(bottomBarRecyclerView, "translationX", AnimationPoint(54.6f), AnimationPoint(45.8f), AnimationPoint(36f), AnimationPoint(26.9f),
                    AnimationPoint(17.1f), AnimationPoint(7.97f), AnimationPoint(4.82f), AnimationPoint(2.3f), AnimationPoint(0))
                };
                var array2 = new Animator[] { array[0], ObjectAnimator.OfFloat(inviteeListContainer, "alpha", 0, 1, 0) };
                AnimatorSet set = new AnimatorSet();
                set.PlayTogether(array2);
                // Both animators share the same 1000 ms.
                set.SetDuration(1000);
                set.AnimationEnd += (sender, e) =>
                {
                    inviteeListContainer.Visibility = ViewStates.Gone;
                };
                set.Start();
            });

            // Called outside the main-thread block, so the vibration can start before the
            // animation does.
            DoVibrateEffect();
        }

        protected virtual void RefreshListInvite()
        {
            var adapter = bottomBarRecyclerView.GetAdapter();
            int oldItemCount = (adapter != null) ? adapter.ItemCount : 0;
            int newItemCount = viewModel.SelectedItems.Count;
            // refresh is true only when an adapter already existed and the selection grew. For
            // example, 2 shown and 3 now selected gives true; the first call, with no adapter yet,
            // gives false.
            bool refresh = (adapter != null && oldItemCount < newItemCount) ? true : false;

            // A new FriendInviteAdapter is built on every call from viewModel.SelectedItems.
            bottomBarRecyclerView.SetAdapter(new FriendInviteAdapter(viewModel.SelectedItems, refresh));

            RefreshViewAdapterSafely(bottomBarRecyclerView);

            // A null or empty selection hides the strip.
            bottomBarRecyclerView.Visibility = viewModel.SelectedItems?.Count > 0 ? ViewStates.Visible : ViewStates.Gone;

            if (bottomBarRecyclerView.GetAdapter().ItemCount > 0)
            {
                // Scrolls to the last pick so that the newest one is in view.
                bottomBarRecyclerView.ScrollToPosition(bottomBarRecyclerView.GetAdapter().ItemCount - 1);
            }
            
            UpdateSelectionLabel();
        }

        #endregion

        #region Behavior
        protected virtual void OnFindFriendsClicked(object sender, EventArgs e)
        {
            this.ShowFindFriends();
        }

        public virtual void SetErrorMessage(string message)
        {
            // The message is stored before the adapter is set, because NotificationErrorAdapter
            // hands it to the holder only when the holder is created.
            notificationErrorAdapter.SetErrorMessage(message);
            UpdateRecyclerViewAdapter(notificationErrorAdapter);
        }

        protected virtual void UpdateRecyclerViewAdapter(RecyclerView.Adapter adapter)
        {
            recyclerView.SetAdapter(adapter);
            recyclerView.GetAdapter().NotifyDataSetChanged();
            recyclerView.ScheduleLayoutAnimation();
        }

        protected virtual void OnSaveBtnClicked(object sender, EventArgs e)
        {
            viewModel.SaveChanges();
        }

        protected virtual void DoVibrateEffect()
        {
            try
            {
                // Any exception from getting or using the vibrator is caught and only logged, so a
                // failed vibration does not stop the shake.
                Android.OS.Vibrator vibrator = Android.OS.Vibrator.FromContext(Context);

                // One second at the default amplitude, which is -1.
                vibrator.Vibrate(Android.OS.VibrationEffect.CreateOneShot(1000, -1));
            }
            catch
            {
                Console.WriteLine("Vibration Effect Error");
            }
        }
        #endregion

        #region ILottieAction
        public void OnAnimationCancel(Animator animation)
        {
        }

        /// <summary>
        /// Runs when the checkmark from SetupAnimation ends; the screen then closes one second
        /// later.
        /// </summary>
        public void OnAnimationEnd(Animator animation)
        {
            OnClose(1000);
        }

        public void OnAnimationRepeat(Animator animation)
        {
        }

        public void OnAnimationStart(Animator animation)
        {
        }
        #endregion

        public void AddFriendViaEmail(string email)
        {
            // Reached from the email dialog; the view model handles the address.
            viewModel.AddFriendEmail(email);
        }

        protected virtual float AnimationPoint(float value)
        {
            // For example, 2.3 gives about 2.3 times 0.746, close to 1.7, and 0 gives 0, so the
            // shake ends at rest.
            return (float)(value * Math.Sin(value));
        }

        public void OnDialogAction(int errorCode, DialogButtonType buttonType)
        {
            // Only the pending-changes code with a positive button closes the screen; any other
            // code or button is ignored.
            if (errorCode == PENDING_CHANGES_ACTION_DIALOG_CODE && buttonType == DialogButtonType.Positive)
            {
                OnClose();
            }
        }

        public void OnDialogCancel(int dialogCode)
        {
        }
    }
}
