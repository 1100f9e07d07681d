/*
 * Base fragment for the VIP membership settings screen. OnCreate builds the view model through the
 * overridable CreateViewModel, which by default makes an AutoVipSettingsViewModel from services
 * the subclass provides. OnViewCreated attaches a VipSettingsViewAdapter before calling
 * Initialize, so the list exists before the view model starts reporting. The fragment is passed to
 * the view model as its view manager: data callbacks refresh the list, errors show a dialog, and
 * actions open the auto-renewal cancellation screen, the phone dialer or a policy dialog.
 */
using System;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using AndroidX.RecyclerView.Widget;
using AndroidX.Fragment.App;
using AndroidX.AppCompat.App;
using Android.Content.PM;
using CyleRa.Checkout.Model.OrderProduct;
using Cylera.Mobile.Services.Authentication.Models;
using Cylera.Mobile.Services.AuthenticationService;
using CyleRa.Checkout.Model.PayOption;
using CyleRa.Checkout.Model.Invoice;
using CyleRa.Checkout.Droid.Util;
using CyleRa.Checkout.Service;

namespace CyleRa.Checkout.VIP.Droid
{
    public abstract class BaseVipSettingsFragment : BaseVipFragment,
                                                    IAutoVipSettingsViewManager,
                                                    IVipSettingsViewManager
    {
        protected RecyclerView recyclerView;

        public VipProduct TargetVipProduct { get; set; }
        public VipSettingsViewModel ViewModel { get; private set; }

        /// <summary>
        /// Subclasses supply these services. The default CreateViewModel reads all of them except
        /// InvoiceService during OnCreate, so they must be ready by then. InvoiceService is read
        /// only when the cancellation modal opens.
        /// </summary>
        protected abstract IAuthenticationService AuthenticationService { get; }
        protected abstract IVipAccountManager VipAccountManager { get; }
        protected abstract ICyleRaProductService ProductService { get; }
        protected abstract ICyleRaPaymentService PaymentService { get; }
        protected abstract IVipProductProvider ProductProvider { get; }
        protected abstract ICyleRaInvoiceService InvoiceService { get; }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            TrySetTitle(VipResource.MembershipSettings);
            // Built after the title is set and before any view exists, because OnViewCreated uses
            // ViewModel without a null check.
            ViewModel = CreateViewModel();
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            return inflater.Inflate(CyleRa.Checkout.Droid.Resource.Layout.fragment_vip_settings, container, false);
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            // Setup tableview (adapter)
            recyclerView = view.FindViewById<RecyclerView>(CyleRa.Checkout.Droid.Resource.Id.settingsRecyclerView);
            // The adapter reads from the same view model the fragment holds, so later refreshes
            // show that view model's current state.
            var settingsViewAdapter = new VipSettingsViewAdapter(recyclerView, ViewModel);
            recyclerView.SetAdapter(settingsViewAdapter);
            recyclerView.SetLayoutManager(new LinearLayoutManager(Context));

            // Once setup, initialize view model
            ViewModel.Initialize();
        }

        /// <summary>
        /// Override to supply another view model. The default passes this fragment as the view
        /// manager, so the callbacks in the region below come from it.
        /// </summary>
        virtual protected VipSettingsViewModel CreateViewModel()
        {
            return new AutoVipSettingsViewModel(this, AuthenticationService, VipAccountManager, PaymentService, ProductService, ProductProvider);
        }

        #region AutoVipSettingsViewManager

        public abstract void IsBusy(bool busy);

        public virtual void OnInitialized()
        {

        }

        public virtual void OnError(Exception e)
        {
            // The dialog is posted to the UI thread, so this callback can be raised from any
            // thread.
            RunOnUiThread(() => ShowErrorDialog(e));
        }

        public virtual void OnUserProfileReceived(UserProfile userProfile)
        {
            
        }

        public abstract void OnNotAuthenticated();

        public abstract void OnNotVipUser();

        public virtual void OnProductSubscriptionReceived(ProductSubscription productSubscription)
        {
            // Subscription, payment option and invoice results each hand the whole list to
            // RefreshViewAdapterSafely instead of updating single rows.
            RefreshViewAdapterSafely(recyclerView);
        }

        public virtual void OnPaymentOptionReceived(CreditCardPaymentOption paymentOption)
        {
            RefreshViewAdapterSafely(recyclerView);
        }

        public virtual void OnProductInvoiceReceived(ProductInvoice productInvoice)
        {
            RefreshViewAdapterSafely(recyclerView);
        }

        // Actions

        public void ShowAutoRenewalCancellationModal()
        {
            // Open fragment for modal pop over
            var nextFragment = new AutoRenewalOffFragment();
            // The modal is given the product and invoice services and this fragment's view model
            // before it is shown.
            nextFragment.ProductService = ProductService;
            nextFragment.InvoiceService = InvoiceService;
            nextFragment.VipSettingsViewModel = ViewModel;
            // Replaces whatever is in the activity's root content view and adds no back stack
            // entry.
            FragmentManager.BeginTransaction().Replace(Android.Resource.Id.Content, nextFragment).Commit();
        }

        public virtual void OnAutomaticRenewalChangeSuccess()
        {

        }

        public virtual void OnAutomaticRenewalChangeFailed(Exception e)
        {
            // On failure the list is refreshed, while success does nothing by default.
            RefreshViewAdapterSafely(recyclerView);
        }

        public abstract void ShowPaymentOptions();

        public virtual void CallVipCustomerService()
        {
            RunOnUiThread(() =>
            {
                // Check if phone service is available
                var hasCallingCapability = Activity?.PackageManager?.HasSystemFeature(PackageManager.FeatureTelephony);
                if (hasCallingCapability == true)
                {
                    // ActionDial opens the dialer with the number filled in but does not place the
                    // call.
                    var uri = Android.Net.Uri.Parse($"tel:{VipResource.VipCustomerServiceNumberUnformatted}");
                    var intent = new Intent(Intent.ActionDial, uri);
                    StartActivity(intent);
                }
                // Inform user customer service cannot be called
                else
                {
                    // Without telephony, a dialog about calling customer support is shown instead
                    // of opening the dialer.
                    ShowActionDialog(VipResource.CallCustomerSupport, VipResource.CallCustomerSupportCopy, VipResource.Close, 0, "", "", false);
                }
            });
        }

        public virtual void ShowCancellationPolicy()
        {
            RunOnUiThread(() =>
            {
                // The dialog is presented on the UI thread with the cancellation policy title and
                // copy.
                CheckoutModuleDialogUtil.ExtendPresentHtmlDialog(this, VipResource.CancellationPolicy, VipResource.CancellationPolicyCopy);
            });
        }

        #endregion
    }
}
