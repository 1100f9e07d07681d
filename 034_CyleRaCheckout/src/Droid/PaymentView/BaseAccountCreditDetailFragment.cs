/*
 * Builds the account-credit detail screen from the wallet held by the subclass's payment manager.
 * OnCreateView inflates the layout and caches its views. It then hands this fragment to
 * AccountCreditUiUtil, which fills the header texts through the write-only setters below, so those
 * setters only work after the view lookups. A secondary total appears only when the wallet has
 * minor credits. The list shows one row per entry of Wallet.AccountBalances, bound by
 * AccountCreditUiUtil through AccountCreditDetailViewHolder, followed by one terms row whose text
 * is copied from AccountCreditTermsText when the view is created.
 */
using System;
using System.Collections.Generic;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using CyleRa.Checkout.Droid.ViewHolders;
using CyleRa.Checkout.Model;
using CyleRa.Checkout.Model.PayOption;
using CyleRa.Checkout.Service;
using CyleRa.Checkout.Service.Model;
using CyleRa.Checkout.Service.Util;
using CyleRa.Checkout.Service.Views;
using CyleRa.Mobile.Models.DataContracts;

namespace CyleRa.Checkout.Droid.PaymentView
{
    /// <summary>
    /// A abstract version of this fragment is provided that uses no third-party or 
    /// non-native library components. This allows apps to replace the 'base' 
    /// layout and functionality to fit their needs while leaving the 
    /// required fields for checkout intact.
    /// </summary>
    public abstract class BaseAccountCreditDetailFragment : BaseCheckoutModuleFragment, IAccountCreditDetailScreen
    {
        protected TextView _balanceHeaderView;
        protected TextView _currentBalanceView;
        protected TextView _currentBalanceAmountView;
        protected TextView _secondaryTotalsView;
        protected TextView _detailHeaderView;
        protected RecyclerView _detailsList;

        /// <summary>
        /// Called on every access of Wallet. OnCreateView calls methods on the returned Wallet
        /// without null checks, so by then this must return a manager whose Wallet is set.
        /// </summary>
        protected abstract IPaymentManager GetPaymentManager();

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container,
            Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.fragment_account_credit_detail, container, false);
            _balanceHeaderView = view.FindViewById<TextView>(Resource.Id.balance_header);
            _currentBalanceView = view.FindViewById<TextView>(Resource.Id.current_balance_text);
            _currentBalanceAmountView = view.FindViewById<TextView>(Resource.Id.current_balance_amount);
            _secondaryTotalsView = view.FindViewById<TextView>(Resource.Id.secondary_totals);
            _detailHeaderView = view.FindViewById<TextView>(Resource.Id.details_header);
            _detailsList = view.FindViewById<RecyclerView>(Resource.Id.details_list);

            // Must come after the FindViewById calls, because the util writes its texts through
            // setters that dereference the cached views.
            AccountCreditUiUtil.SetDetailScreenUi(this, Wallet);

            var minorCredits = Wallet.GetAccountCreditMinor();
            // With a null list the lifted comparison null > 0 is false, so, as with an empty list,
            // the secondary totals view keeps whatever visibility the layout gives it.
            if (minorCredits?.Count > 0)
            {
                _secondaryTotalsView.Visibility = ViewStates.Visible;
                _secondaryTotalsView.Text = AccountCreditUiUtil.GetDetailSecondaryTotal(minorCredits);
            }

            _detailsList.SetLayoutManager(new LinearLayoutManager(Activity));
            // The adapter keeps this list instance and makes no change notifications of its own,
            // so later changes to the balances are not redrawn.
            var adapter = new CreditDetailsViewAdpater(Activity, Wallet.AccountBalances);
            // The string is copied here, before SetAdapter, so AccountCreditTermsText must be set
            // before OnCreateView; a later change does not reach the terms row.
            adapter.TermsText = AccountCreditTermsText;
            _detailsList.SetAdapter(adapter);

            return view;
        }

        public override void OnResume()
        {
            base.OnResume();
            // Runs on every resume, not just on creation, so the title is reapplied each time the
            // fragment returns to the foreground.
            BaseCheckoutModuleActivity.SetScreenTitle(this, PaymentManagerResource.AccountCreditDetailScreenTitle);
        }

        #region Data Binding

        protected Wallet Wallet => GetPaymentManager().Wallet;

        public string BalanceHeaderText
        {
            set => _balanceHeaderView.Text = value;
        }

        public string CurrentBalanceText
        {
            set => _currentBalanceView.Text = value;
        }

        public string CurrentBalanceAmountText
        {
            set => _currentBalanceAmountView.Text = value;
        }

        public string DetailHeaderText
        {
            set => _detailHeaderView.Text = value;
        }

        public string AccountCreditTermsText { get; set; }

        #endregion
    }

    /// <summary>
    /// An simple implementation of the RecyclerView adapter to display and handle view recyling.
    /// </summary>
    public class CreditDetailsViewAdpater : RecyclerView.Adapter
    {
        /// <summary>
        /// View type ids. GetItemViewType returns only these two and OnCreateViewHolder throws for
        /// any other value, so the two must stay distinct and match both methods.
        /// </summary>
        public static int AccountCreditType = 0;
        public static int TermsType = 1;

        protected readonly IList<AccountPaymentOption> _data;

        protected readonly LayoutInflater layoutInflater;

        public CreditDetailsViewAdpater(
            Context context,
            IList<AccountPaymentOption> data)
        {
            layoutInflater = LayoutInflater.From(context);

            _data = data;
        }

        public string TermsText { get; set; }

        /// <summary>
        /// The terms row is always the final position. With three balances ItemCount is 4:
        /// positions 0 to 2 are credit rows and position 3 is the terms row.
        /// </summary>
        protected bool IsTermsItem(int position) => position == ItemCount - 1;

        /// <summary>
        /// The extra 1 is the terms row. A null data list gives ItemCount 1, so the list holds only
        /// the terms row at position 0.
        /// </summary>
        public override int ItemCount => 1 + (_data?.Count ?? 0);

        public override int GetItemViewType(int position)
        {
            return IsTermsItem(position) ? TermsType : AccountCreditType;
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            if (viewType == AccountCreditType)
            {
                var view = layoutInflater.Inflate(Resource.Layout.item_account_credit_detail, parent, false);
                return new AccountCreditDetailViewHolder(view);
            }

            if (viewType == TermsType)
            {
                var view = layoutInflater.Inflate(Resource.Layout.item_account_credit_terms, parent, false) as TextView;
                return new SingleViewHolder<TextView>(view);
            }

            //Something went wrong with the item view type
            throw new Exception("Code changes here must be consistenty with GetItemViewType");
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            // Tests the position rather than the holder type, which matches the created holder
            // only because GetItemViewType uses the same IsTermsItem check.
            if (IsTermsItem(position))
            {
                (holder as SingleViewHolder<TextView>).View.Text = TermsText;
            }
            else
            {
                // Credit rows occupy positions 0 to _data.Count - 1, so position indexes _data
                // directly, with no offset.
                AccountCreditUiUtil.SetDetailItemView(holder as AccountCreditDetailViewHolder, _data, position);
            }
        }
    }

    /// <summary>
    /// Write-only Amount and Expiration let AccountCreditUiUtil fill a row without knowing its
    /// views.
    /// </summary>
    public class AccountCreditDetailViewHolder : RecyclerView.ViewHolder, IAccountCreditDetailView
    {
        protected readonly TextView AmountView;
        protected readonly TextView ExpirationView;

        public AccountCreditDetailViewHolder(View view) : base(view)
        {
            AmountView = view.FindViewById<TextView>(Resource.Id.amount);
            ExpirationView = view.FindViewById<TextView>(Resource.Id.expiration);
        }

        public string Amount
        {
            set => AmountView.Text = value;
        }

        public string Expiration
        {
            set => ExpirationView.Text = value;
        }
    }
}
