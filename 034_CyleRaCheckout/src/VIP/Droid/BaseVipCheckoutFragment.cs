/*
 * Runs the VIP membership checkout screen on Android. The fragment is the view manager that
 * VipCheckoutViewModel reports to, and it also handles country and state data for
 * CountryStateDataService. OnCreate builds both objects from service properties that subclasses
 * must supply. OnViewCreated binds a fresh VipCheckoutViewAdapter to the RecyclerView, then either
 * runs the view model's initialization or, on a recreated view, asks again for payment and profile
 * data. Most callbacks move to the UI thread and reload only the adapter sections whose data
 * changed, and validation, eligibility and promo flows report through dialogs.
 */
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using Cylera.Mobile.Services.Authentication.Models;
using CyleRa.Checkout.Service;
using CyleRa.Checkout.Service.Rewards;
using CyleRa.Mobile.GeoData.Service;
using CyleRa.Checkout.Droid.PaymentView;
using CyleRa.Services.CountryStateDataService;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using Activity = Android.App.Activity;
using AlertDialog = Android.App.AlertDialog;
using CyleRa.Mobile.GeoData.Model;
using CyleRa.Checkout.Model.Order;
using CyleRa.Checkout.Model.OrderProduct;
using CyleRa.Checkout.Model.PayOption;
using CyleRa.Checkout.Model.Invoice;
using Android.Views.InputMethods;
using Cylera.Mobile.Services.AuthenticationService;
using Fragment = AndroidX.Fragment.App.Fragment;
using FragmentManager = AndroidX.Fragment.App.FragmentManager;
using DialogFragment = AndroidX.Fragment.App.DialogFragment;

namespace CyleRa.Checkout.VIP.Droid
{
    public abstract class BaseVipCheckoutFragment : BaseVipFragment, IVipCheckoutViewManager, ICountryStateDataHandler, IAddPromoCodeListener
    {
        public VipProduct TargetVipProduct { get; set; }

        public VipCheckoutViewModel ViewModel { get; private set; }

        public CountryStateDataService CountryStateService { get; private set; }

        public VipCheckoutViewAdapter Adapter { get; private set; }

        protected RecyclerView recyclerView;
        protected Button purchaseButton;

        /// <summary>
        /// Request code passed to ShowActionDialog only for the payment-option validation dialog;
        /// OnDialogAction matches it so only that dialog's positive button opens payment options,
        /// while every other dialog here passes 0.
        /// </summary>
        const int ValidationDialogueCode = 10;

        /// <summary>
        /// These abstract services are read in OnCreate to build the view model, so overrides must
        /// return usable instances by then.
        /// </summary>
        protected abstract IAuthenticationService AuthenticationService { get; }

        protected abstract IVipAccountManager VipAccountManager { get; }

        protected abstract ICyleRaProductService ProductService { get; }

        protected abstract ICyleRaInvoiceService InvoiceService { get; }

        protected abstract ICyleRaPaymentService PaymentService { get; }

        protected abstract ILocationLookupService LocationLookupService { get; }

        protected abstract IRewardsProvider RewardsProvider { get; }

        protected abstract IVipProductProvider VipProductProvider { get; }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            TrySetTitle(VipResource.MembershipCheckout);

            // The fragment passes itself as the view manager, so the callbacks below are how the
            // view model reports back; the final argument takes the loyalty auto-apply setting
            // from TeeTimeCheckoutFlowResource.
            ViewModel = new VipCheckoutViewModel(this, AuthenticationService, VipAccountManager, PaymentService, 
                ProductService, InvoiceService, RewardsProvider, VipProductProvider, TeeTimeCheckoutFlowResource.LoyaltyAutoApplyEnabled);

            CountryStateService = new CountryStateDataService(this, LocationLookupService);
            // Both lists are copied into new List instances, so changes made through the service
            // do not reach the collections returned by VipConfig.
            CountryStateService.FirstCountries = new List<string>(VipConfig.FirstCountries);
            CountryStateService.FilterCountries = new List<string>(VipConfig.SupportedCountries);
        }


        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            return inflater.Inflate(Checkout.Droid.Resource.Layout.fragment_vip_checkout, container, false);
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            recyclerView = view.FindViewById<RecyclerView>(Checkout.Droid.Resource.Id.checkoutRecyclerView);
 
            // call initialize to avoid multiple adapters
            bool hasViewModel = Adapter != null;
            // A new adapter is created every time because the new view has its own RecyclerView,
            // and both delegates must be attached to that new adapter.
            Adapter = new VipCheckoutViewAdapter(recyclerView, ViewModel, CountryStateService);
            recyclerView.SetAdapter(Adapter);
            recyclerView.SetLayoutManager(new LinearLayoutManager(Context));
            Adapter.OnEstimatedSavingsClickAction = OnEstimatedSavingsClick;
            Adapter.TrackLoyaltyImpression = TrackLoyaltyImpression;

            // On a recreated view, Initialize is not run again; the payment section is refreshed
            // from the service only when gift-card type is enabled, otherwise
            // OnPaymentOptionReceived(null) just reloads that section.
            if (hasViewModel)
            {
                if (ViewModel.InvoiceItems.IsGiftCardTypeEnabled)
                {
                    ViewModel.RefreshPaymentOption();
                }
                else
                {
                    OnPaymentOptionReceived(null);
                }

                // A missing profile is requested again; a cached one goes straight through
                // OnUserProfileReceived so country and state data are reloaded.
                if (ViewModel.UserProfile == null)
                    ViewModel.RefreshUserProfile();
                else
                    OnUserProfileReceived(ViewModel.UserProfile);
            }
            else
            {
                ViewModel.Initialize();
            }
        }

        /// <summary>
        /// Writes the loyalty impression only to debug output: points available, points to redeem
        /// and discount (blank when Loyalty is null), then product id, price id and product type id
        /// joined by '|'. It is virtual so subclasses can replace it.
        /// </summary>
        protected virtual void TrackLoyaltyImpression()
        {
          
            Debug.WriteLine("TrackLoyaltyImpression");

       
            var productTypeId = ViewModel.ProductInformation.ProductTypeId;
            var productId = ViewModel.ProductInformation.ProductId;
            var productPriceId = ViewModel.ProductInformationPrice.ProductPriceId;

            Debug.WriteLine("\tAction:     Impression");
            Debug.WriteLine("\tLocation:   Standalone");
            Debug.WriteLine($"\tPTS Avail:  {ViewModel.Loyalty?.TotalPointsAvailable}");
            Debug.WriteLine($"\tPTS Redeem: {ViewModel.Loyalty?.TotalPointsToRedeem}");
            Debug.WriteLine($"\tDiscount:   {ViewModel.Loyalty?.AllowedLoyaltyDiscountAmount}");
            Debug.WriteLine($"\tMembership: {productId}|{productPriceId}|{productTypeId}");
        }

        /// <summary>
        /// Shows the savings text in a one-button dialog with request code 0, so OnDialogAction
        /// ignores its buttons.
        /// </summary>
        protected virtual void OnEstimatedSavingsClick(EstimatedSavings estimatedSavings)
        {
            ShowActionDialog(TeeTimeCheckoutFlowResource.EstimatedSavings, estimatedSavings.EstimatedSavingsActionText,
                TeeTimeCheckoutFlowResource.Close, 0, "", "", false);
        }

        public abstract void ShowGiftCard();

        public abstract void TrackAppliedLoyalty();

        public abstract void IsBusy(bool busy);

        public abstract void OnNotAuthenticated();

        public abstract void OnAlreadyVipUser();

        public abstract void ShowPaymentOptions();

        public abstract void ShowAccountCredit();

        public abstract void OnPurchaseSuccess(ProductInformation productInformation, PurchaseDetail purchaseDetail, ProductInformationPrice productInformationPrice);
        public abstract void OnPurchaseFailed(Exception e);

        /// <summary>
        /// Subclasses overriding this should call the base so the adapter is told the view model
        /// finished initializing.
        /// </summary>
        public virtual void OnInitialized()
        {
            Adapter.ViewModelInitialized = true;
        }

        public virtual void OnError(Exception error) { }

        /// <summary>
        /// The full country list is requested on every call, but state data only when the profile
        /// address has a non-empty country; for example, a null profile or an address without a
        /// country skips the state lookup.
        /// </summary>
        public virtual void OnUserProfileReceived(UserProfile userProfile)
        {
            CountryStateService.GetCountryData();

            var country = userProfile?.Address?.Country;
            if (!String.IsNullOrEmpty(country))
            {
                CountryStateService.GetStateData(country);
            }

            RunOnUiThread(() => {
                Adapter.ReloadSection(VipCheckoutViewModel.Section.PostalAddress);
            });

        }

        public virtual void OnProductSubscriptionReceived(ProductSubscription productSubscription)
        {

        }

        /// <summary>
        /// The argument is not read; the section is rebuilt from the view model, which is why
        /// OnViewCreated can pass null.
        /// </summary>
        public virtual void OnPaymentOptionReceived(CreditCardPaymentOption paymentOption)
        {
          
            RunOnUiThread(() => {
                Adapter.ReloadSection(VipCheckoutViewModel.Section.PaymentOption);
            });
        }

        public virtual void OnProductInformationReceived(ProductInformation productInformation)
        {
          
            RunOnUiThread(() => {
                Adapter.ReloadSection(VipCheckoutViewModel.Section.ProductInformation);
            });
        }

        public virtual void OnProductInvoiceReceived(ProductInvoice productInvoice)
        {
          
            RunOnUiThread(() => {
                Adapter.ReloadSection(VipCheckoutViewModel.Section.ProductInvoice);
            });
        }

        /// <summary>
        /// Reward changes reload only the invoice section.
        /// </summary>
        public void OnRewardsDataUpdated()
        {
       
            RunOnUiThread(() =>
            {
                Adapter.ReloadSection(VipCheckoutViewModel.Section.ProductInvoice);
            });
        }

        public void OnRewardsDataError(Exception error)
        {
            
        }

        public void OnPromoCodeOperationSuccess()
        {

            RunOnUiThread(() =>
            {
                // Both sections are reloaded in a single adapter call.
                Adapter.ReloadSections(VipCheckoutViewModel.Section.ProductInvoice, VipCheckoutViewModel.Section.PaymentOption);
            });
        }

        public virtual void OnPromoCodeOperationError(Exception error, IList<string> failedPromoCodes)
        {
          
        }

        public virtual void OnValidationSuccess()
        {
            
        }

        public virtual void OnNotEligibleForVip()
        {

            RunOnUiThread(() => {
                ShowActionDialog(VipResource.UnsupportedCountryDialogErrorTitle
                    , VipResource.UnsupportedCountryDialogErrorMessage
                    , VipResource.Close
                    , 0
                    , "" // no second button
                    , ""
                    , false); // cancellable
            });
        }

        /// <summary>
        /// Errors are joined into one message with newline separators. A PaymentOption error gets a
        /// Select button tagged with ValidationDialogueCode plus Close; any other set gets Close
        /// only.
        /// </summary>
        public virtual void OnValidationFailed(IList<VipCheckoutValidationError> errors, IList<VipCheckoutInputField> fields)
        {
           

            RunOnUiThread(() =>
            {

                var message = VipCheckoutViewModel.GetValidationErrorDetails(errors, fields, "\n");

                if (errors.Contains(VipCheckoutValidationError.PaymentOption))
                {
                    ShowActionDialog(VipResource.ValidationErrorsTitle, message,
                        VipResource.Select, ValidationDialogueCode,
                        VipResource.Close, "", false);
                }
                else
                {
                    ShowActionDialog(VipResource.ValidationErrorsTitle, message,
                                 VipResource.Close, 0, "", "", false);
                }


                // Scrolls only when the email address is the sole error; for example,
                // [EmailAddress] scrolls, but [EmailAddress, PaymentOption] does not. The target
                // is whatever position the adapter returns for the fixed arguments (4, 0).
                if (errors.Count == 1 && errors.Contains(VipCheckoutValidationError.EmailAddress))
                {
                    int emailPosition = Adapter.GetItemPosition(4, 0);
                    recyclerView.SmoothScrollToPosition(emailPosition);
                }


            });
        }


        /// <summary>
        /// NotTouchable makes the Activity window ignore every touch until it is cleared, so each
        /// IsPurchasing(true) must be followed by IsPurchasing(false), or the screen stays
        /// unresponsive.
        /// </summary>
        public virtual void IsPurchasing(bool isPurchasing)
        {
            RunOnUiThread(() =>
            {
                if (isPurchasing)
                {
                    Activity.Window.AddFlags(WindowManagerFlags.NotTouchable);
                }
                else 
                {
                    Activity.Window.ClearFlags(WindowManagerFlags.NotTouchable);
                }
            });
        }

        public virtual void ShowApplyPromoCode()
        {
            var tag = "promoCodeDialog";

            // The tag lookup keeps repeated taps from stacking several promo dialogs.
            if (FragmentManager.FindFragmentByTag(tag) == null)
            {
                var fragment = AddPromoDialogFragment.NewInstance(PaymentManagerResource.PromoCode, "", "");
                // This fragment, an IAddPromoCodeListener, is set as the dialog's target fragment;
                // AddPromoCode is its entry point.
                fragment.SetTargetFragment(this, 0);
                fragment.Show(FragmentManager, tag);
            }

        }

        public virtual void ShowTermsAndConditions()
        {
            RunOnUiThread(() => {

                // Terms are pushed only when the host is a BaseVipStandaloneActivity; with any
                // other host, nothing happens.
                if (Activity is BaseVipStandaloneActivity parentActivity)
                {
                    var fragment = VipWebViewFragment.NewInstance(VipResource.VipTermsAndConditionsWebUrl, null);
                    parentActivity.PushFragment(fragment);
                }

            });
        }

        public virtual void AddPromoCode(string promoCode)
        {
            // A single code is wrapped in a one-item list for the view model's list-based call.
            ViewModel.ApplyOrUnapplyDiscount(new List<string> { promoCode });
        }

        public override void OnDialogAction(int errorCode, DialogButtonType buttonType)
        {
            RunOnUiThread(() => 
            {
                // Both the request code and the positive button must match; Close buttons and
                // other dialogs do nothing.
                if (errorCode == ValidationDialogueCode && buttonType == DialogButtonType.Positive)
                {
                    ShowPaymentOptions();
                }
            });
        }

        #region Country Data


        public virtual void OnCountryDataReceived(IList<Country> countryList, IDictionary<string, Country> countryMap)
        {
            RunOnUiThread(() => {
                // Only the country list is forwarded; the map is not passed to the adapter.
                Adapter.OnCountryDataReceived(countryList);
            });
        }

        public virtual void OnStateProvinceDataReceivedForCountry(string countryCode, IList<StateProvince> stateProvinceList)
        {
            RunOnUiThread(() => {
                Adapter.OnStateProvinceDataReceivedForCountry(countryCode, stateProvinceList);
            });
        }

        public virtual void OnCountryDataError(Exception error) { }

        public virtual void OnStateProvinceDataError(Exception error) { }

        public virtual void ShowApplyDiscountPopUp(string rewardsAndPromoCodesTitle, string rewardsAndPromoCodesDescription, string rewardsAndPromoCodesApplyBtn, string rewardsAndPromoCodesCancelBtn, Action applyOrUnapplyRewards)
        {
            RunOnUiThread(() => {

                AlertDialog.Builder builder = new AlertDialog.Builder(Context).SetTitle(rewardsAndPromoCodesTitle).SetMessage(rewardsAndPromoCodesDescription);

                // The supplied action runs only on the positive button and may be null; the
                // negative button just dismisses the dialog.
                builder.SetPositiveButton(rewardsAndPromoCodesApplyBtn, (s, e) =>
                {
                    applyOrUnapplyRewards?.Invoke();
                });

                builder.SetNegativeButton(rewardsAndPromoCodesCancelBtn, (s, e) =>
                {
                    // no op
                });

                builder.Show();
            });
        }

        public virtual void AskForConfirmation(string askForRemovePromoCodeTitle, string askForRemovePromoCodeDescription, string askForRemovePromoCodeOkBtn, string askForRemovePromoCodeCancelBtn, bool delete, Action unapply)
        {
            RunOnUiThread(() => {
                AlertDialog.Builder builder = new AlertDialog.Builder(Context).SetTitle(askForRemovePromoCodeTitle).SetMessage(askForRemovePromoCodeDescription);

                // As in ShowApplyDiscountPopUp, unapply runs only on the positive button and may
                // be null.
                builder.SetPositiveButton(askForRemovePromoCodeOkBtn, (s, e) =>
                {
                    unapply?.Invoke();
                });

                builder.SetNegativeButton(askForRemovePromoCodeCancelBtn, (s, e) =>
                {
                    // no op
                });

                builder.Show();
            });
        }


        #endregion Country Data
    }
}
