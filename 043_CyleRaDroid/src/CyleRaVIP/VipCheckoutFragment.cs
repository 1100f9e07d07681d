using System;
using Android.Content;
using CyleRa.Business;
using CyleRa.Checkout.Model.Order;
using CyleRa.Checkout.Model.OrderProduct;
using CyleRa.Checkout.Service;
using CyleRa.Checkout.Service.Rewards;
using CyleRa.Checkout.VIP;
using CyleRa.Checkout.VIP.Droid;
using CyleRa.Droid.CheckoutFlow;
using CyleRa.Mobile.GeoData.Service;
using Cylera.Mobile.Services.AuthenticationService;

namespace CyleRa.Droid.CyleRaVIP
{
    /// <summary>
    /// The membership checkout of the course app: payment options, gift cards and account credit
    /// open the membership payment manager; a purchase goes on to the confirmation.
    /// </summary>
    public class VipCheckoutFragment : BaseVipCheckoutFragment
    {
        protected override IAuthenticationService AuthenticationService => Locator.Get<IAuthenticationService>();
        protected override IVipAccountManager VipAccountManager => Locator.Get<IVipAccountManager>();
        protected override ICyleRaProductService ProductService => Locator.Get<ICyleRaProductService>();
        protected override ICyleRaInvoiceService InvoiceService => Locator.Get<ICyleRaInvoiceService>();
        protected override ICyleRaPaymentService PaymentService => Locator.Get<ICyleRaPaymentService>();
        protected override ILocationLookupService LocationLookupService => Locator.Get<ILocationLookupService>();
        protected override IRewardsProvider RewardsProvider => Locator.Get<IRewardsProvider>();
        protected override IVipProductProvider VipProductProvider => Locator.Get<IVipProductProvider>();

        public override void IsBusy(bool busy)
        {
            RunOnUiThread(() => { if (purchaseButton != null) purchaseButton.Enabled = !busy; });
        }

        public override void OnNotAuthenticated()
        {
            RunOnUiThread(() => LoginActivity.Show(Activity));
        }

        public override void OnAlreadyVipUser()
        {
            RunOnUiThread(() =>
            {
                StartActivity(new Intent(Activity, typeof(VipSettingsActivity)));
                Activity.Finish();
            });
        }

        public override void ShowPaymentOptions() => ShowPaymentManager();

        public override void ShowGiftCard() => ShowPaymentManager();

        public override void ShowAccountCredit() => ShowPaymentManager();

        public override void TrackAppliedLoyalty()
        {
            // The course app's analytics have no loyalty event.
        }

        public override void OnPurchaseSuccess(ProductInformation productInformation, PurchaseDetail purchaseDetail, ProductInformationPrice productInformationPrice)
        {
            RunOnUiThread(() => (Activity as BaseVipStandaloneActivity)?.SetFragment(
                new VipConfirmationFragment(new VipConfirmationViewModel(productInformation, purchaseDetail, productInformationPrice))));
        }

        public override void OnPurchaseFailed(Exception e)
        {
            RunOnUiThread(() => ShowErrorDialog(e));
        }

        void ShowPaymentManager()
        {
            RunOnUiThread(() => StartActivity(new Intent(Activity, typeof(VipPaymentManagerActivity))));
        }
    }
}
