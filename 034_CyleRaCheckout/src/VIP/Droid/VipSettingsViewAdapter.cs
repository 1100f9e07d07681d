using System;
using Android.Views;
using AndroidX.RecyclerView.Widget;

namespace CyleRa.Checkout.VIP.Droid
{
    /// <summary>
    /// Membership settings list, one section per VipSettingsViewModel.Section: the product with its
    /// purchase and expiration dates, automatic renewal (only when the plan can renew), the payment
    /// method with any card notice, and the cancellation policy and customer service.
    /// </summary>
    public class VipSettingsViewAdapter : BaseVipRecyclerViewAdapter
    {
        readonly RecyclerView recyclerView;
        readonly VipSettingsViewModel viewModel;

        public VipSettingsViewAdapter(RecyclerView recyclerView, VipSettingsViewModel viewModel)
        {
            this.recyclerView = recyclerView ?? throw new ArgumentNullException(nameof(recyclerView));
            this.viewModel = viewModel ?? throw new ArgumentNullException(nameof(viewModel));
        }

        static protected int VipHeaderViewType = 0;
        static protected int VipLineItemViewType = 1;
        static protected int VipSwitchInputViewType = 2;
        static protected int VipPaymentOptionViewType = 3;

        public override int GetSectionCount() => Enum.GetNames(typeof(VipSettingsViewModel.Section)).Length;

        public override int GetRowsInSection(int section)
        {
            switch ((VipSettingsViewModel.Section)section)
            {
                case VipSettingsViewModel.Section.ProductInfo:
                    return 3; // Product, purchase date, expiration date
                case VipSettingsViewModel.Section.AutoRenewal:
                    return viewModel.EligibleForRenewal ? 2 : 0; // Switch, renewal copy
                case VipSettingsViewModel.Section.PaymentMethod:
                    return viewModel.CreditCardNoticeCopy == null ? 1 : 2; // Card, notice
                case VipSettingsViewModel.Section.AdditionalInfo:
                    return 2; // Cancellation policy, customer service
            }
            return 0;
        }

        protected virtual string GetTitleForSection(int section)
        {
            switch ((VipSettingsViewModel.Section)section)
            {
                case VipSettingsViewModel.Section.ProductInfo:
                    return VipResource.ProductInformation;
                case VipSettingsViewModel.Section.AutoRenewal:
                    return VipResource.SubscriptionSettings;
                case VipSettingsViewModel.Section.PaymentMethod:
                    return VipResource.PaymentMethod;
                case VipSettingsViewModel.Section.AdditionalInfo:
                    return VipResource.MemberResources;
            }
            return string.Empty;
        }

        public override int GetHeaderViewType(int section) => VipHeaderViewType;

        public override int GetItemViewType(int section, int row)
        {
            var sectionType = (VipSettingsViewModel.Section)section;
            if (sectionType == VipSettingsViewModel.Section.AutoRenewal && row == 0)
            {
                return VipSwitchInputViewType;
            }
            if (sectionType == VipSettingsViewModel.Section.PaymentMethod && row == 0)
            {
                return VipPaymentOptionViewType;
            }
            return VipLineItemViewType;
        }

        public override RecyclerView.ViewHolder GetViewHolder(ViewGroup parent, int viewType)
        {
            if (viewType == VipHeaderViewType)
            {
                return new VipHeaderViewHolder(InflateView(CyleRa.Checkout.Droid.Resource.Layout.item_vip_header, parent));
            }
            if (viewType == VipLineItemViewType)
            {
                return new VipLineItemViewHolder(InflateView(CyleRa.Checkout.Droid.Resource.Layout.item_vip_line_item, parent));
            }
            if (viewType == VipSwitchInputViewType)
            {
                return new VipSwitchInputViewHolder(InflateView(CyleRa.Checkout.Droid.Resource.Layout.item_vip_switch_input, parent));
            }
            if (viewType == VipPaymentOptionViewType)
            {
                return new VipPaymentOptionViewHolder(InflateView(CyleRa.Checkout.Droid.Resource.Layout.item_vip_payment_option, parent));
            }
            return null;
        }

        public override void OnBindHeaderViewHolder(RecyclerView.ViewHolder holder, int section)
        {
            (holder as VipHeaderViewHolder).TitleLabel.Text = GetTitleForSection(section).ToUpper();
        }

        public override void OnBindItemViewHolder(RecyclerView.ViewHolder holder, int section, int row)
        {
            switch ((VipSettingsViewModel.Section)section)
            {
                case VipSettingsViewModel.Section.ProductInfo:
                    var productHolder = holder as VipLineItemViewHolder;
                    if (row == 0)
                    {
                        productHolder.Label.Text = viewModel.ProductName;
                        productHolder.Details.Text = viewModel.ProductInfo;
                        productHolder.Details.Visibility = ViewStates.Visible;
                    }
                    else if (row == 1)
                    {
                        productHolder.Label.Text = VipResource.PurchaseDate;
                        productHolder.Value.Text = viewModel.PurchaseDate;
                    }
                    else if (row == 2)
                    {
                        productHolder.Label.Text = VipResource.ExpirationDate;
                        productHolder.Value.Text = viewModel.ExpirationDate;
                    }
                    break;

                case VipSettingsViewModel.Section.AutoRenewal:
                    if (row == 0)
                    {
                        var switchHolder = holder as VipSwitchInputViewHolder;
                        switchHolder.Label.Text = VipResource.AutomaticRenewal;
                        // The handler is set after the state, so binding does not count as a
                        // change by the user.
                        switchHolder.Switch.Checked = viewModel.IsAutomaticRenewal;
                        switchHolder.CheckedChange = OnAutomaticRenewalChanged;
                    }
                    else
                    {
                        var copyHolder = holder as VipLineItemViewHolder;
                        copyHolder.Label.Text = viewModel.AutomaticRenewalCopy;
                        copyHolder.SetSmallTextDecoration();
                    }
                    break;

                case VipSettingsViewModel.Section.PaymentMethod:
                    if (row == 0)
                    {
                        var paymentOptionHolder = holder as VipPaymentOptionViewHolder;
                        paymentOptionHolder.SetAlternateDecoration(viewModel.PaymentOption == null || viewModel.CreditCardIsExpired);
                        paymentOptionHolder.Label.Text = VipResource.PaymentMethod;
                        paymentOptionHolder.CardType.Text = viewModel.CreditCardType;
                        paymentOptionHolder.LastFour.Text = viewModel.CreditCardLastFour;
                        paymentOptionHolder.Expiration.Text = viewModel.CreditCardExpiration;
                    }
                    else
                    {
                        var noticeHolder = holder as VipLineItemViewHolder;
                        noticeHolder.Label.Text = viewModel.CreditCardNoticeCopy;
                        noticeHolder.SetRedAccentDecoration();
                    }
                    break;

                case VipSettingsViewModel.Section.AdditionalInfo:
                    var infoHolder = holder as VipLineItemViewHolder;
                    infoHolder.Label.Text = row == 0 ? VipResource.CancellationPolicy : VipResource.CustomerService;
                    if (row == 1)
                    {
                        infoHolder.Value.Text = VipResource.VipCustomerServiceNumber;
                    }
                    break;
            }
        }

        protected virtual void OnAutomaticRenewalChanged(object sender, EventArgs e)
        {
            var isChecked = (sender as Android.Widget.CompoundButton)?.Checked ?? viewModel.IsAutomaticRenewal;
            viewModel.SetAutomaticRenewal(isChecked);
        }

        public override void OnItemClicked(int itemPosition)
        {
            var (section, row) = GetItemIndexPath(itemPosition);
            var sectionType = (VipSettingsViewModel.Section)section;

            if (sectionType == VipSettingsViewModel.Section.PaymentMethod && row == 0)
            {
                viewModel.ShowPaymentOptions();
            }
            else if (sectionType == VipSettingsViewModel.Section.AdditionalInfo)
            {
                if (row == 0)
                {
                    viewModel.ShowCancellationPolicy();
                }
                else if (row == 1)
                {
                    viewModel.CallVipCustomerService();
                }
            }
        }
    }
}
