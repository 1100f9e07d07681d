/*
 * Fragment that shows a round's scoring settings as a list backed by
 * RoundScoringSettingsViewModel. OnCreateView creates the view model from the subclass's settings
 * service, finds the list, attaches the adapter and only then initializes the view model. The view
 * model calls back through UpdateUi to refresh the list and through IsBusy for the spinner.
 * Dispose releases the view model after the base cleanup. RoundScoringSettingsFragment resolves
 * the service from Locator.
 */
using Android.OS;
using Android.Runtime;
using Android.Views;
using AndroidX.RecyclerView.Widget;
using CyleRa.Compete.Bootstrapping;
using CyleRa.Compete.CoursePlay.ViewManagers;
using CyleRa.Compete.CoursePlay.ViewModels;
using CyleRa.Compete.Droid.Base;
using CyleRa.Compete.Droid.Features.CoursePlay.Adapters;
using CyleRa.Compete.Droid.Fragments;
using static CyleRa.Compete.Services.Analytics.Compete;
using CyleRa.Compete.Services.Analytics.Util;
using CyleRa.Compete.Services.CoursePlay.Interfaces;
using CyleRa.Compete.Util;

namespace CyleRa.Compete.Droid.Features.CoursePlay.Fragments
{
    public abstract class BaseRoundScoringSettingsFragment : BaseFragment, IRoundScoringSettingsViewManager
    {
        protected abstract IRoundSettingsService RoundSettingsService { get; }

        protected RoundScoringSettingsViewModel ViewModel { get; set; }
        protected RoundScoringSettingsAdapter Adapter { get; set; }
        
        protected RecyclerView RecyclerView { get; set; }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.FragmentRoundScoringSettings, container, false);
            ViewModel = CreateViewModel();
            
            SetupView(view);
            SetupRecyclerView();
            
            // Initialize comes after the adapter is attached, so a call back into UpdateUi has a
            // list to refresh.
            ViewModel.Initialize();

            return view;
        }
        
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            // The view model is disposed after the base; it is null if OnCreateView has not run.
            ViewModel?.Dispose();
        }
        
        protected virtual RoundScoringSettingsViewModel CreateViewModel()
        {
            return new RoundScoringSettingsViewModel(this, RoundSettingsService);
        }

        protected virtual void SetupView(View view)
        {
            InitToolbar(view, TextResource.RoundSettings, true);
            RecyclerView = view.FindViewById<RecyclerView>(Resource.Id.recycler_view);
        }
        
        protected virtual void SetupRecyclerView()
        {
            RecyclerView.LayoutManager layoutManager = new LinearLayoutManager(Context);
            RecyclerView.SetLayoutManager(layoutManager);
            RecyclerView.SetItemAnimator(new DefaultItemAnimator());

            // The adapter reads its rows from the same view model the fragment holds.
            Adapter = new RoundScoringSettingsAdapter(ViewModel);
            RecyclerView.SetAdapter(Adapter);
        }
        
        /// <summary>
        /// Shows or hides the busy spinner dialog on the hosting Activity.
        /// </summary>
        public virtual void IsBusy(bool isBusy)
        {
            IsBusySpinnerDialogFragment.IsBusy(Activity, isBusy);
        }
        
        public void UpdateUi()
        {
            RefreshViewAdapterSafely(RecyclerView);
        }
    }

    public class RoundScoringSettingsFragment : BaseRoundScoringSettingsFragment
    {
        /// <summary>
        /// Expression-bodied, so the service is resolved from Locator on each access.
        /// </summary>
        protected override IRoundSettingsService RoundSettingsService => Locator.Get<IRoundSettingsService>();
    }
}
