/*
 * Base fragment for the VIP membership confirmation screen. It inflates a layout that holds a
 * RecyclerView and builds a VipConfirmationViewAdapter over the view model given to its
 * constructor. It also registers itself as that view model's view manager, so the view model can
 * call back into it. ShowTermsAndConditions and ShowFAQ push a web view fragment onto the host
 * activity when that activity is a BaseVipStandaloneActivity, and subclasses supply
 * ShowTeeTimeSearch.
 */
using System;
using Android.OS;
using Android.Runtime;
using Android.Views;
using AndroidX.RecyclerView.Widget;
using AndroidX.AppCompat.App;
using AndroidX.Fragment.App;
using CyleRa.Checkout.Service;

namespace CyleRa.Checkout.VIP.Droid
{
    public abstract class BaseVipConfirmationFragment : BaseVipFragment, IVipConfirmationViewManager
    {
        protected RecyclerView recyclerView;

        public VipConfirmationViewModel ViewModel { get; private set; }
        public VipConfirmationViewAdapter Adapter { get; private set; }

        public BaseVipConfirmationFragment(VipConfirmationViewModel viewModel)
        {
            // A null view model is rejected here because OnViewCreated dereferences ViewModel
            // without a check.
            ViewModel = viewModel ?? throw new ArgumentNullException(nameof(viewModel));
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            TrySetTitle(VipResource.MembershipConfirmation);
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            return inflater.Inflate(CyleRa.Checkout.Droid.Resource.Layout.fragment_vip_confirmation, container, false);
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            // Set again each time the view is created, so the view model calls back into this
            // fragment instance while its list exists.
            ViewModel.ViewManager = this;

            recyclerView = view.FindViewById<RecyclerView>(CyleRa.Checkout.Droid.Resource.Id.confirmationRecyclerView);
            Adapter = new VipConfirmationViewAdapter(recyclerView, ViewModel);
            recyclerView.SetAdapter(Adapter);
            recyclerView.SetLayoutManager(new LinearLayoutManager(Context));
        }

        public virtual void ShowTermsAndConditions()
        {
            // The fragment transaction runs on the UI thread. When the host activity is not a
            // BaseVipStandaloneActivity, the request does nothing.
            RunOnUiThread(() =>
            {
                var activity = Activity as BaseVipStandaloneActivity;
                if (activity != null)
                {
                    Fragment nextFragment = VipWebViewFragment.NewInstance(VipResource.VipTermsAndConditionsWebUrl, null);
                    activity.PushFragment(nextFragment);
                }
            });
        }

        public virtual void ShowFAQ()
        {
            RunOnUiThread(() =>
            {
                var activity = Activity as BaseVipStandaloneActivity;
                if (activity != null)
                {
                    Fragment nextFragment = VipWebViewFragment.NewInstance(VipResource.VipFaqWebUrl, null);
                    activity.PushFragment(nextFragment);
                }
            });
        }

        public abstract void ShowTeeTimeSearch();
    }
}
