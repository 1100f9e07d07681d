/*
 * Developer screen for the simulated crash feature that pairs a SimulatedCrashViewModel with this
 * fragment as its view manager; the fragment shows a fixed layout and can navigate back on
 * request.
 */
using Akavache;
using Android.Graphics;
using Android.OS;
using Android.Util;
using Android.Views;
using Android.Widget;
using CyleRa.Compete.Bootstrapping;
using CyleRa.Compete.Droid.Base;
using CyleRa.Compete.Features.DeveloperMode;

namespace CyleRa.Compete.Droid.Features.Settings.DeveloperMode
{
    public class SimulatedCrashFragment : BaseXFragment, ISimulatedCrashViewManager
    {
        public SimulatedCrashViewModel ViewModel { get; set; }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            // Built here because OnCreate runs before OnCreateView, where Initialize is called on
            // it.
            this.ViewModel = this.CreateViewModel();
        }

        public virtual SimulatedCrashViewModel CreateViewModel()
        {
            return new SimulatedCrashViewModel(this);
        }

        public override View OnCreateView(LayoutInflater inflater,
            ViewGroup container, Bundle savedInstanceState)
        {
            // The inflated layout is returned as the fragment's view.
            var view = inflater.Inflate(Resource.Layout.fragment_developermode_simulatedcrash
                , container, false);

            this.ViewModel.Initialize();

            return view;
        }

        /// <summary>
        /// Delegates to the hosting activity's back handling, so the fragment must be attached when
        /// this is called.
        /// </summary>
        public void NavigateBack()
        {
            this.Activity.OnBackPressed();
        }
    }
}
