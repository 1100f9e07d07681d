/*
 * Provides the shared Android screen for choosing friends from a paged, searchable list, with a
 * strip of selected users and a primary action button. A subclass supplies the view model, which
 * is created and initialized in OnCreate and loaded again on every OnResume. The view model then
 * drives the screen back through the public view-manager methods here, for loading pages,
 * refreshing the footer and counter, shaking on a full selection and opening dialogs. Search text,
 * paging requests and the primary button are forwarded to the view model. The view model must
 * exist before OnCreateView, because view setup reads its title, texts and options.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Animation;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Text;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.Widget;
using AndroidX.Fragment.App;
using AndroidX.RecyclerView.Widget;
using CyleRa.Compete.Base.Models;
using ViewGroup = Android.Views.ViewGroup;
using CyleRa.Compete.Base.ViewManagers;
using CyleRa.Compete.Base.ViewModels;
using CyleRa.Compete.Droid.Account;
using CyleRa.Compete.Droid.Base;
using CyleRa.Compete.Droid.Common.Views;
using CyleRa.Compete.Droid.Fragments;
using CyleRa.Compete.Droid.Util;
using CyleRa.Compete.Features.Friends.ViewModels;
using CyleRa.Compete.Services.GraphApi.Models;
using CyleRa.Compete.Social.Models;
using CyleRa.Compete.Util;
using CyleRa.Services.Graph.Abstractions.V1.Models.Customer;
using Cylera.Mobile.Services.Common.Droid.Util;
using SearchView = AndroidX.AppCompat.Widget.SearchView;

namespace CyleRa.Compete.Droid.Features.Social.Friends
{
    public abstract class BaseFriendListFragment: BaseFragment, IBaseFriendListViewManager
    {
        protected SearchView searchView;
        protected RecyclerView recyclerView;
        protected LinearLayout footerView;
        protected TextView primaryBtn;
        
        /// <summary>
        /// Set when the add-guest bottom sheet opens and cleared only through
        /// DismissInviteByEmailDialog, so repeated calls to ShowAddNewInviteByEmail open at most
        /// one sheet.
        /// </summary>
        protected bool IsAddEmailDialogVisible = false;
        
        protected TextView selectionNumberTextToolbar;
        /// <summary>
        /// Replaced by a fresh instance on each LoadItems call; LoadMoreItems, UnselectedItem and
        /// UpdateItemRow use whichever adapter is current, so they rely on LoadItems having run
        /// first.
        /// </summary>
        protected FriendListAdapter adapter;

        protected UserRecyclerView selectedUserView;
        protected FrameLayout fullSelectionBackground;
        /// <summary>
        /// Kept so that RefreshSelectedGender can forward the view model's choice to the sheet
        /// content that is currently open.
        /// </summary>
        protected AddNewInviteByEmailFragment addGuestPlayerFragment;

        public bool ShowSearch { get; set; }

        protected abstract BaseFriendListViewModel CreateViewModel();

        protected BaseFriendListViewModel ViewModel
        {
            get; set;
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            // The view model is built here, before OnCreateView, because view and toolbar setup
            // read its Title, PrimaryActionText, ShowSearchOption and SelectionLimit.
            ViewModel = CreateViewModel();
            ViewModel.Initialize();
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = InflateView(inflater, container);

            SetupView(view);
            SetupSelectionView(view);

            InitToolbar(view, ViewModel.Title);

            return view;
        }

        protected override void InitToolbar(View view, string title = null, bool addBg = true)
        {
            base.InitToolbar(view, title, addBg);

            // The counter label is created only for a positive limit; with a null or zero limit,
            // selectionNumberTextToolbar stays null and RefreshSelectionLabel leaves it alone.
            if (ViewModel.SelectionLimit != null &&
                ViewModel.SelectionLimit.Value > 0)
            {
                selectionNumberTextToolbar = new TextView(Context);
                var layoutParams = new AndroidX.AppCompat.Widget.Toolbar.LayoutParams(
                    ViewGroup.LayoutParams.WrapContent,
                    ViewGroup.LayoutParams.WrapContent)
                {
                    Gravity = (int)GravityFlags.End,
                    MarginEnd = 20
                };
                selectionNumberTextToolbar.LayoutParameters = layoutParams;
                selectionNumberTextToolbar.SetTextColor(Color.White);
                selectionNumberTextToolbar.SetTextSize(Android.Util.ComplexUnitType.Pt, 8);
                toolbar.AddView(selectionNumberTextToolbar);

                // Shows the starting text at once, for example "0 of 5" before anything is picked.
                RefreshSelectionLabel();
            }
        }

        public override void OnResume()
        {
            // Reloads on every resume, not only the first, and does so before base.OnResume runs.
            ViewModel.Load();
            base.OnResume();
        }

        protected virtual View InflateView(LayoutInflater inflater, ViewGroup container)
        {
            return inflater.Inflate(Resource.Layout.activity_home, container, false);
        }

        protected virtual void SetupView(View view)
        {
            searchView = view.FindViewById<SearchView>(Resource.Id.searchView);
            recyclerView = view.FindViewById<RecyclerView>(Resource.Id.recyclerView);
            footerView = view.FindViewById<LinearLayout>(Resource.Id.footerView);
            primaryBtn = view.FindViewById<TextView>(Resource.Id.primaryBtn);

            SetupSearchView();

            var layoutManager = new LinearLayoutManager(Activity);
            recyclerView.SetLayoutManager(layoutManager);
            // Adds 10 dp of spacing around the list rows.
            var decoration = new SpacingItemDecoration(GraphicsUtil.DipToPx(10), true, true);
            recyclerView.AddItemDecoration(decoration);

            primaryBtn.Text = ViewModel.PrimaryActionText;
            ThemingUtil.ApplyStyle(primaryBtn);
            primaryBtn.Click += PrimaryBtnClick;
        }

        protected virtual void SetupSearchView()
        {
            // Expanding the search view, then clearing focus and hiding the keyboard, leaves the
            // field open but unfocused when the screen appears.
            searchView.OnActionViewExpanded();
            searchView.ClearFocus();
            searchView.QueryTextChange += SearchViewQueryTextChange;
            ScreenKeyboardUtil.HideKeyboard(Activity);

            searchView.Visibility = ViewModel.ShowSearchOption ? ViewStates.Visible : ViewStates.Gone;
        }

        protected virtual void SetupSelectionView(View view)
        {
            selectedUserView = view.FindViewById<UserRecyclerView>(Resource.Id.rvSelected);
            fullSelectionBackground = view.FindViewById<FrameLayout>(Resource.Id.fullSelectionBackground);
        }

        /// <summary>
        /// True while no search is active. Short or empty input calls ClearSearch only once after a
        /// real search, not on every keystroke.
        /// </summary>
        protected bool searchCleaned = true;

        protected void SearchViewQueryTextChange(object sender, SearchView.QueryTextChangeEventArgs e)
        {
            // A search needs at least 3 characters after trimming. For example, "  ab " trims to
            // "ab" (length 2) and clears a previous search, while "abc" searches with the
            // untrimmed text. A null NewText makes the comparison false and takes the clear
            // branch.
            if (e != null && e.NewText?.Trim()?.Length >= 3)
            {
                searchCleaned = false;
                ViewModel.Search(e.NewText);
            }
            else
            {
                if (!searchCleaned)
                {
                    searchCleaned = true;
                    ViewModel.ClearSearch();
                }
            }
        }

        protected virtual void PrimaryBtnClick(object sender, EventArgs e)
        {
            // Disabling the button first stops a second tap from sending the selection again
            // before the activity finishes.
            primaryBtn.Enabled = false;
            ViewModel.SendFriendSelection();
            Activity.Finish();
        }

        protected override void Dispose(bool disposing)
        {
            // Unsubscribing throws when the fields were never assigned. The exception is swallowed
            // so the view model is still disposed and released.
            try
            {
                searchView.QueryTextChange -= SearchViewQueryTextChange;
                primaryBtn.Click -= PrimaryBtnClick;
            }
            catch{}

            ViewModel?.Dispose();
            ViewModel = null;
            base.Dispose(disposing);
        }

        public Action<IList<CustomerBase>> SelectedItemsCallback { get; set; }

        public void IsBusy(bool isBusy)
        {
            IsBusySpinnerDialogFragment.IsBusy(Activity, isBusy, null);
        }

        public void LoadItems(List<ViewItem> result)
        {
            // Each full load builds a new adapter and drops earlier pages. Its load-more callback
            // asks the view model for the next page, which comes back through LoadMoreItems.
            adapter = new FriendListAdapter(Activity, result);
            adapter.LoadMoreItemsAction = () =>
            {
                ViewModel.LoadMore();
            };
            recyclerView.SetAdapter(adapter);

            // Brings the selected strip and button state in line with the view model's current
            // selection.
            RefreshFooterView();
        }

        public void LoadMoreItems(List<ViewItem> result)
        {
            adapter.LoadMoreItems(result);
        }


        public void NavigateBack()
        {
            Activity.Finish();
        }

        protected virtual void ShakeAnimation()
        {
            // View properties are changed inside the main-thread action; the vibration below runs
            // on the calling thread.
            InvokeActionOnMainThread(() =>
            {
                fullSelectionBackground.Visibility = ViewStates.Visible;
                // Each keyframe is value × sin(value). The last one, AnimationPoint(0), is 0, so
                // the strip ends back at rest; a small frame such as AnimationPoint(2.3) is about
                // 2.3 × 0.746 ≈ 1.72.
                ObjectAnimator animation = ObjectAnimator.OfFloat(selectedUserView, "translationX", AnimationPoint(54.6f), AnimationPoint(45.8f),
                        AnimationPoint(36f), AnimationPoint(26.9f), AnimationPoint(17.1f), AnimationPoint(7.97f), AnimationPoint(4.82f), AnimationPoint(2.3f), AnimationPoint(0f));

                // Both animators share the 1000 ms duration set below, so the backdrop fades in
                // and out while the strip shakes. The backdrop is hidden again when the set ends.
                ObjectAnimator fadeOut = ObjectAnimator.OfFloat(fullSelectionBackground, "alpha",0.0f, 1f, 0.0f);

                AnimatorSet animatorSet = new AnimatorSet();
                animatorSet.PlayTogether(new Android.Animation.Animator[]{animation, fadeOut});
                animatorSet.SetDuration(1000);
                animatorSet.AnimationEnd += (sender, e) =>
                {
                    fullSelectionBackground.Visibility = ViewStates.Gone;
                };

                animatorSet.Start();
            });

            DoVibrateEffect();
        }

        protected virtual void DoVibrateEffect()
        {
            try
            {
                var vibrator = Android.OS.Vibrator.FromContext(Context);
                // Produces a 1000 ms one-shot vibration. Any exception is only logged, so callers
                // are not interrupted.
                vibrator.Vibrate(VibrationEffect.CreateOneShot(1000, VibrationEffect.DefaultAmplitude));
            }
            catch
            {
                Console.WriteLine("Vibration Effect Error");
            }
        }

        protected virtual float AnimationPoint(float value)
        {
            return float.Parse((value * Math.Sin(value)).ToString());
        }

        public void OnSelectedItemsFull()
        {
            ShakeAnimation();
        }

        public void RefreshFooterView()
        {
            // A non-empty selection shows the strip and enables the button in its default style.
            // An empty or null selection hides the strip and shows a disabled button in the
            // secondary style.
            if (ViewModel.SelectedViewItems?.Count > 0)
            {
                selectedUserView.Visibility = ViewStates.Visible;
                primaryBtn.Enabled = true;
                ThemingUtil.ApplyStyle(primaryBtn);
            }
            else
            {
                selectedUserView.Visibility = ViewStates.Gone;
                primaryBtn.Enabled = false;
                ThemingUtil.ApplyStyle(primaryBtn, ControlStyle.SecondaryButton);
            }

            // The strip is reloaded from the view model each time, so it mirrors the current
            // selection rather than keeping its own copy.
            selectedUserView.DataAdapter.LoadItems(ViewModel.SelectedViewItems.Cast<ViewItem>().ToList());
        }

        public void RefreshSelectedGender(Gender gender)
        {
            addGuestPlayerFragment.RefreshSelectedGender(gender);
        }

        public void RefreshSelectionLabel()
        {
            if (ViewModel.SelectionLimit.HasValue)
            {
                // Yields "3 of 5" for three selected items and a limit of 5; a null SelectedItems
                // counts as 0.
                var text = $"{ViewModel.SelectedItems?.Count ?? 0} of {ViewModel.SelectionLimit}";

                if (selectionNumberTextToolbar != null)
                {
                    selectionNumberTextToolbar.Text = text;
                }
            }
        }

        public void ShowAddNewInviteByEmail()
        {
            // Returns early while a sheet is open. The flag is reset when the sheet reports
            // dismissal through DismissDialogAction.
            if (IsAddEmailDialogVisible) return;

            IsAddEmailDialogVisible = true;

            var fragment = BaseBottomSheetDialogFragment.GetInstance();
            fragment.DismissDialogAction = DismissInviteByEmailDialog;
            fragment.Title = ViewModel.GuestInviteSectionTitle;

            // The content gets the sheet's close action so it can close the sheet itself; false
            // opens it for adding a new guest.
            addGuestPlayerFragment = AddNewInviteByEmailFragment.Instance(ViewModel, fragment.CloseFragmentAction, false);
            fragment.Fragment = addGuestPlayerFragment;

            // ShowNow commits the dialog transaction immediately instead of queuing it.
            fragment.ShowNow(ChildFragmentManager, "AddNewEmailInviteDialog");
        }

        public void ShowModifyInviteByEmail(GuestProfileSummary guessItem)
        {
            // Does nothing while the add sheet's flag is set. Otherwise the sheet opens with true
            // and the given guest, so the content edits an existing entry.
            if (IsAddEmailDialogVisible) return;

            var fragment = BaseBottomSheetDialogFragment.GetInstance();
            fragment.DismissDialogAction = DismissInviteByEmailDialog;
            fragment.Title = ViewModel.GuestInviteSectionModifyTitle;
            addGuestPlayerFragment = AddNewInviteByEmailFragment.Instance(ViewModel, fragment.CloseFragmentAction, true, guessItem);
            fragment.Fragment = addGuestPlayerFragment;
            fragment.ShowNow(ChildFragmentManager, "ModifyEmailInviteDialog");
        }

        protected virtual void DismissInviteByEmailDialog()
        {
            IsAddEmailDialogVisible = false;
        }

        public void ShowLoginView()
        {
            LoginActivity.Show(Activity, false);
        }

        public void ShowPopupFriendDetail(CustomerProfileDetailViewItem selectedItem)
        {
            UserDetailDialogFragment.ShowUserDetailPopup(ChildFragmentManager, selectedItem.Data, selectedItem.PrimaryAction, selectedItem.PrimaryText, selectedItem.SecundaryAction, selectedItem.SecundaryText, selectedItem.ShowCustomerProfileAction);
        }

        public void UnselectedItem(CustomerBase customer)
        {
            // Matches by CustomerId, since the caller passes a CustomerBase while the list holds
            // view items. A customer that is not in the list is ignored.
            var viewItem = adapter.Items.FirstOrDefault(x => x is CustomerProfileViewItem item && item.Data.CustomerId == customer.CustomerId);

            if (viewItem != null)
            {
                viewItem.SetCheckedDecoration(false);
                UpdateItemRow(viewItem as CustomerProfileViewItem);
            }
        }

        public void UpdateItemRow(CustomerProfileViewItem item)
        {
            // Redraws only the changed row, then refreshes the footer so the strip and button
            // reflect the new selection.
            var indexOf = adapter.Items.IndexOf(item);
            adapter.NotifyItemChanged(indexOf);

            RefreshFooterView();
        }
    }
}
