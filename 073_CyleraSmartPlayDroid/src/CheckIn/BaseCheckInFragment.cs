/*
 * Base fragment for the check-in screen. It hosts a RecyclerView fed by CheckInAdapter, acts as
 * the view manager that CheckInViewModel calls back into, and provides the ad fragment for the
 * adapter's ad row. The view model is created in OnCreate, loaded on every OnResume, and disposed
 * on close or destroy. Its results arrive through OnCheckInInfoResult and RefreshUi, and RefreshUi
 * rebuilds the adapter before preparing the ad fragment. Subclasses supply the pay-and-check-in
 * fragment, the ad fragment, the way the player picker is shown, and the container id.
 */
using System;
using System.Collections.Generic;
using AndroidX.AppCompat.Widget;
using AndroidX.RecyclerView.Widget;
using Cylera.Smart.Play.Droid.Base;

using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.Fragment.App;
using CyleRa.Checkout.Droid.TeeTimeConfirmationView;
using Cylera.Smart.Play.Droid.CheckIn.Adapter;
using Cylera.Smart.Play.Droid.LandingPage;
using Cylera.Smart.Play.Droid.PayAndCheckIn;
using Cylera.Smart.Play.Droid.Utils;
using Cylera.Smart.Play.Model.Data;
using Cylera.Smart.Play.ViewModels.CheckIn;
using Cylera.Smart.Play.ViewModels.PayAndCheckIn;
using Cylera.Smart.Play.ViewModels.Utils;

namespace Cylera.Smart.Play.Droid.CheckIn
{
    public abstract class BaseCheckInFragment : BaseSmartPlayModuleFragment, ICheckInViewManager, IConfirmationAdFragmentProvider
    {
        /// <summary>
        /// Created once in OnCreate by the overridable CreateViewModel, and disposed in both
        /// Dismiss and OnDestroy.
        /// </summary>
        protected CheckInViewModel viewModel;

        protected RecyclerView recyclerView;
        protected AndroidX.AppCompat.Widget.Toolbar toolbar;
        protected FrameLayout loading;
        protected CheckInAdapter viewAdapter;
        /// <summary>
        /// Created lazily by SetAdView and then kept, so later refreshes reuse the same ad fragment
        /// instance.
        /// </summary>
        protected AndroidX.Fragment.App.Fragment adViewFragment;


        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            viewModel = CreateViewModel();
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.fragment_smart_play_check_in, container, false);
            SetupView(view);
            // SetupView has to run first because it is what assigns recyclerView.
            var layoutManager = new LinearLayoutManager(Activity.ApplicationContext, LinearLayoutManager.Vertical, false);
            recyclerView.SetLayoutManager(layoutManager);
            return view;
        }

        /// <summary>
        /// Subclasses override this to supply another view model; the view model receives this
        /// fragment as its view manager.
        /// </summary>
        protected virtual CheckInViewModel CreateViewModel() => new CheckInViewModel(this);

        protected virtual void SetupView(View view)
        {
            var activity =  Activity as AndroidX.AppCompat.App.AppCompatActivity;
            toolbar = view.FindViewById<AndroidX.AppCompat.Widget.Toolbar>(Resource.Id.toolbar);
            // The toolbar's close action calls OnClose.
            UiUtils.SetupToolbar(
                activity,
                toolbar,
                CommonText.CheckInTitle, OnClose);
            recyclerView = view.FindViewById<RecyclerView>(Resource.Id.CheckInrecyclerView);
            loading = view.FindViewById<FrameLayout>(Resource.Id.container_loading);
        }

        protected virtual void OnClose()
        {
            // Runs on the main thread because it pops the activity's back stack; the view model is
            // disposed before going back.
            InvokeActionOnMainThread(() =>
            {
                Dismiss();
                if(Activity is AndroidX.AppCompat.App.AppCompatActivity activity){
                    activity.OnBackPressed();
                }
                
            });
        }

        protected virtual void Dismiss()
        {
            viewModel?.Dispose();
        }

        public SmartPlayReservationDetail ReservationDetail { get; set; }

        /// <summary>
        /// The sender is ignored, and loading must already have been found by SetupView.
        /// </summary>
        public virtual void IsBusy(object sender, bool isBusy)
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
        public virtual void OnCheckInInfoResult(SmartPlayReservationDetail reservationForCheckIn, bool showButton)
        {
            ReservationDetail = reservationForCheckIn;
            (Activity as AndroidX.AppCompat.App.AppCompatActivity).SupportActionBar.Title = showButton?CommonText.CheckInTitle:CommonText.CheckInConfirmationTitle;
            IsBusy(this, false);
        }

        public virtual void RefreshUi(string title,IList<IPayCheckInItem> items)
        {
            (Activity as AndroidX.AppCompat.App.AppCompatActivity).SupportActionBar.Title = title;
            // A new adapter is built on each refresh, so its ad-added flag starts false again.
            viewAdapter = new CheckInAdapter(Context, items, this);
            recyclerView.SetAdapter(viewAdapter);
            RefreshViewAdapterSafely(recyclerView);
            // Creates the ad fragment that the adapter's ad row requests through AdViewFragment
            // when that row attaches.
            SetAdView();
        }

        public virtual void ShowError(Exception e)
        {
            IsBusy(this, false);
            // Writes the message and stack trace to the console before the dialog is shown.
            System.Console.WriteLine("[SMARTPLAY] Error in BaseCheckInFragment, MSG:" + e.Message + "\n" + e.StackTrace);
            ShowErrorAcknowledgeDialog(CommonText.ErrorCheckInText);
        }

        public override void OnResume()
        {
            base.OnResume();
            // Runs on every resume, so the check-in data is fetched again each time the screen
            // comes back.
            viewModel.Load();
        }

        public override void OnDestroy()
        {
            viewModel?.Dispose();
            base.OnDestroy();
        }

        /// <summary>
        /// Only the exception is passed on; the message and the dismiss flag are not used.
        /// </summary>
        public virtual void OnError(string message, Exception ex, bool dissmiss)
        {
            ShowError(ex);
        }
        public virtual void NavigateBack()
        {
            Activity.OnBackPressed();
        }
        public virtual void OpenFacilityDetails(long facilityId) 
        {
            Toast toast = Toast.MakeText(Context, string.Format("Open Facility {0}",facilityId), ToastLength.Short);
            toast.Show();
        }
        public virtual void ShowPlayerSelectionBottomSheet(int playerCount, long reservationId, string title, string actionTitle, Action<int> selectPlayerCount)
        {
            // The reservation id is not passed to the picker. It receives the callback, the titles
            // and the current count, and the subclass decides how to present it.
            GolferCountSelectionFragment frag = new GolferCountSelectionFragment(selectPlayerCount,title,actionTitle,playerCount);
            ShowPlayerSelectionFragment(frag);
        }

        public abstract void ShowPlayerSelectionFragment(GolferCountSelectionFragment frag);

        public virtual void ShowPayAndCheckIn(long reservationId, long facilityId)
        {
            // The fragment is added rather than replaced and pushed onto the back stack, so back
            // returns to this check-in screen. This screen is capped at started meanwhile, so it
            // pauses now and resumes (and reloads) when the back stack pops.
            BasePayAndCheckInFragment frag = CreatePayAndCheckInFragment();
            // Builds on any arguments the new fragment already carries.
            frag.Arguments = BasePayAndCheckInFragment.GetPayAndCheckInArguments(frag.Arguments,reservationId,facilityId);

            var transaction = Activity.SupportFragmentManager.BeginTransaction();
            transaction.Add(ContainerId, frag, "CreatePayAndCheckInFragment");
            transaction.SetMaxLifecycle(this, AndroidX.Lifecycle.Lifecycle.State.Started);
            transaction.AddToBackStack("CreatePayAndCheckInFragment");
            transaction.Commit();
        }

        public virtual void OpenCompeteLink(string urlToCompete)
        {
            Toast toast = Toast.MakeText(Context, "Open Compete " + urlToCompete, ToastLength.Short);
            toast.Show();
        }

        public void AddContainedAdFragment(AndroidX.Fragment.App.Fragment containedFragment, int containerResourceId)
        {
            // Replace clears whatever is already in the container. The adapter is notified right
            // after the commit is scheduled, so its flag is set before the asynchronous
            // transaction runs.
            FragmentManager.BeginTransaction().Replace(containerResourceId, containedFragment).Commit();
            viewAdapter.OnContainedFragmentAdded(containedFragment);
        }

        public void RemoveContainedAdFragment(AndroidX.Fragment.App.Fragment containedFragment)
        {
            FragmentManager.BeginTransaction().Remove(containedFragment).Commit();
            viewAdapter.OnContainedFragmentRemoved(containedFragment);
        }

        public virtual AndroidX.Fragment.App.Fragment AdViewFragment => adViewFragment;

        /// <summary>
        /// Ads are off by default; a subclass enables them by overriding this method together with
        /// NewAdViewFragment.
        /// </summary>
        public virtual bool ShowAd()
        {
            return false;
        }

        public virtual int AdSectionHeight()
        {
            return CommonText.AdSectionHeight;
        }


        protected virtual void SetAdView()
        {
            // Returns early when a fragment already exists or ads are off, so at most one ad
            // fragment is ever created.
            if (adViewFragment != null || !ShowAd())
            {
                return;
            }

            adViewFragment = NewAdViewFragment();
        }

        protected abstract BasePayAndCheckInFragment CreatePayAndCheckInFragment();

        protected abstract AndroidX.Fragment.App.Fragment NewAdViewFragment();
        /// <summary>
        /// Exposes this fragment's own FragmentManager through the IAdFragmentProvider interface.
        /// </summary>
        FragmentManager IAdFragmentProvider.FragmentManager => FragmentManager;

        /// <summary>
        /// Id of the container that the pay-and-check-in fragment is added to.
        /// </summary>
        public abstract int ContainerId { get; }
    }
}
