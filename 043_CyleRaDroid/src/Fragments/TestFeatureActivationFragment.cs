/*
 * Lists test features and activates one when it is tapped. The fragment acts as both the view
 * manager and the service provider for TestFeatureActivationViewModel, and it exposes the
 * authentication and feature services from Locator. The view model is created in OnCreateView and
 * loads on each resume. It returns items through RefreshList, which replaces the adapter's data.
 * OnError and IsBusy do nothing.
 */
using System;
using System.Collections.Generic;
using Android.Views;
using AndroidX.RecyclerView.Widget;
using CyleRa.Business;
using CyleRa.Business.AppDebug;
using CyleRa.Business.Features;
using CyleRa.Business.Services.Features;
using CyleRa.Droid.Base;
using CyleRa.Droid.Setup;
using Cylera.Mobile.Services.AuthenticationService;
using Cylera.Mobile.TeetimeResult.Droid.Helpers;

namespace CyleRa.Droid.Fragments
{
    public class TestFeatureActivationFragment : BaseFragment, ITestFeatureActivationViewManager, ITestFeatureActivationServiceProvider, IFeatureFragment
    {
        #region Feature 
        public GnFeatureZone Zone { get; set; }
        #endregion

        protected TestFeatureActivationViewModel viewModel;
        protected RecyclerView recyclerView;

        public IAuthenticationService AuthService => Locator.Get<IAuthenticationService>();
        public IFeatureService FeatureService => Locator.Get<IFeatureService>();

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Android.OS.Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.fragment_test_feature, container, false);
            // The fragment is passed twice, once as the view manager and once as the service
            // provider.
            viewModel = new TestFeatureActivationViewModel(this, this);
            SetupView(view);
            return view;
        }

        public override void OnResume()
        {
            base.OnResume();
            // Loading on every resume refreshes the list when the user returns to the screen.
            viewModel?.Load();
        }

        protected virtual void SetupView(View view)
        {
            recyclerView = view.FindViewById<RecyclerView>(Resource.Id.recyclerView);
            recyclerView.SetLayoutManager(new LinearLayoutManager(recyclerView.Context));
            var adapter = new TestFeatureAdapter();
            recyclerView.SetAdapter(adapter);
        }

        public virtual void RefreshList(List<TestFeatureItem> list)
        {
            var testFeatureAdapter = recyclerView.GetAdapter() as TestFeatureAdapter;
            // The cast relies on SetupView having installed a TestFeatureAdapter. The change
            // notification is posted to the view's queue, so it runs on the UI thread.
            testFeatureAdapter.Data = list;
            recyclerView.Post(testFeatureAdapter.NotifyDataSetChanged);
        }

        public virtual void OnError(Exception ex)
        {
            
        }

        public virtual void IsBusy(bool busy)
        {
            
        }

        public virtual void CloseView() => Activity?.Finish();

        /// <summary>
        /// Runs the action on the host activity's UI thread through the InvokeActionOnUiThread
        /// extension.
        /// </summary>
        public virtual void ExecuteActionOnUiThread(Action action) => Activity.InvokeActionOnUiThread(action);
    }
}
