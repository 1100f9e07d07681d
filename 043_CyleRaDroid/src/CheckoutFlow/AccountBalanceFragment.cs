/*
 * Shows account-balance content inside the tee-time checkout flow. It adds a spinner dialog that
 * the base fragment toggles through IsBusy, and opens a reservation's details in the shared
 * checkout container when one is picked.
 */
using System;
using Android.Content;
using Android.Views;
using AndroidX.Fragment.App;
using Android.App;
using CyleRa.Checkout.Droid;
using CyleRa.Checkout.Droid.PaymentView.AccountBalanceTransactionHistory;

namespace CyleRa.Droid.CheckoutFlow
{
    public class AccountBalanceFragment : BaseAccountBalanceFragment
    {
        private ProgressDialog progressDialog;

        #region Constructors

        public AccountBalanceFragment()
        {
        }
        #endregion
        [Obsolete]
        public override void IsBusy(bool isBusy)
        {
            // Dialog changes are posted to the UI thread, so IsBusy can be called from any thread.
            RunOnUiThread(() =>
            {
                // The dialog is created on the first call and reused after that, so repeated busy
                // calls show and hide a single instance.
                if (progressDialog == null)
                {
                    progressDialog = new ProgressDialog(Activity);
                    progressDialog.SetProgressStyle(ProgressDialogStyle.Spinner);
                }
                
                if (isBusy)
                {
                    progressDialog.SetMessage("Loading...");
                    progressDialog.Show();
                }
                else
                {
                    progressDialog.Hide();
                }
            });


        }

        public override void ShowReservationDetails(long resID)
        {
            // The transaction goes on the back stack, so pressing back returns to this balance
            // screen.
            FragmentManager.BeginTransaction()
                .Replace(BaseTeeTimeCheckoutFlowActivity.CheckoutFlowFragmentContainerId, ReservationDetailFragment.NewInstance(resID, false, false))
                .AddToBackStack("accountBalanceFrag")
                .Commit();
        }
    }
}
