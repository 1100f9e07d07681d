/*
 * Drives a sectioned RecyclerView checkout screen: it maps each Section to a row count, picks a
 * view type for every section and row, inflates the matching holder and fills it from
 * VipCheckoutViewModel. Review and payment rows shift with optional content (rewards, loyalty
 * points, gift card, account credit, applied promo codes), so the counting, view-type, binding and
 * click methods must all follow the same row layout. Edits in the profile form, the terms switch
 * and the two spinners are written straight back into the view model. Country and state lists
 * arrive later through OnCountryDataReceived and OnStateProvinceDataReceivedForCountry; they fill
 * two lazily created spinner adapters, and the visible profile holder is then re-selected to match
 * the profile.
 */
using System;
using System.Collections.Generic;
using Android.Views;
using CyleRa.Checkout.Droid;
using CyleRa.Checkout.Droid.ViewHolders;
using CyleRa.Checkout.Model;
using CyleRa.Checkout.Model.Invoice;
using CyleRa.Checkout.Service;
using CyleRa.Checkout.Service.Util;
using CyleRa.Checkout.Service.Views;
using CyleRa.Mobile.GeoData.Model;
using CyleRa.Services.CountryStateDataService;
using Cylera.Mobile.Services.Authentication.Droid.Views.Account;
using AndroidX.RecyclerView.Widget;
using static CyleRa.Checkout.VIP.VipCheckoutViewModel;

namespace CyleRa.Checkout.VIP.Droid
{
    public class VipCheckoutViewAdapter : BaseVipRecyclerViewAdapter
    {
        /// <summary>
        /// Icon for the single "add promo code" row in the Payment section; RemovePromoCodeResId
        /// marks each applied-code row, whose click removes that code.
        /// </summary>
        public static int AddPromoCodeResId = CyleRa.Checkout.Droid.Resource.Drawable.ic_add_blue_24dp;
        public static int RemovePromoCodeResId = CyleRa.Checkout.Droid.Resource.Drawable.ic_promo_code_remove_24dp;

        /// <summary>
        /// View type ids returned by GetHeaderViewType and GetItemViewType and matched one by one
        /// in GetViewHolder, so each id must stay distinct for the right layout to be inflated.
        /// </summary>
        protected static int VipHeaderViewType = 0;
        protected static int VipLineItemViewType = 1;
        protected static int VipRewardsItemViewType = 2;
        protected static int VipUserProfileInputViewType = 3;
        protected static int VipSwitchInputViewType = 4;
        protected static int VipPaymentOptionViewType = 5;
        protected static int VipButtonItemViewType = 6;
        protected static int EstimatedSavingsViewType = 7;
        protected static int VipLoyaltyRewardsViewType = 8;

        /// <summary>
        /// Row indexes inside the ProductInformation section: the product line is always row 0, and
        /// the savings row is row 1 when EstimatedSavings is set.
        /// </summary>
        protected static int ProductInfoRow = 0;
        protected static int EstimatedSavingsRow = 1;

        /// <summary>
        /// Used to post refreshes, to supply the Context for the spinner adapters and to find the
        /// live profile holder by adapter position.
        /// </summary>
        private readonly AndroidX.RecyclerView.Widget.RecyclerView recyclerView;
        private readonly VipCheckoutViewModel viewModel;
        private readonly CountryStateDataService countryStateService;

        /// <summary>
        /// Spinner selection events are ignored until this is true, so selections made while the
        /// screen is still being set up are not written into the profile.
        /// </summary>
        public bool ViewModelInitialized { get; set; }
        /// <summary>
        /// Handed to the estimated-savings holder on each bind; TrackLoyaltyImpression runs every
        /// time the loyalty row is bound, including rebinds after scrolling or a reload.
        /// </summary>
        public Action<EstimatedSavings> OnEstimatedSavingsClickAction;
        public Action TrackLoyaltyImpression;

        /// <summary>
        /// All three dependencies are required; a null argument throws at once instead of failing
        /// later inside a bind or a spinner callback.
        /// </summary>
        public VipCheckoutViewAdapter(AndroidX.RecyclerView.Widget.RecyclerView recyclerView, VipCheckoutViewModel viewModel, CountryStateDataService countryStateService)
        {
            this.recyclerView = recyclerView ?? throw new ArgumentNullException(nameof(recyclerView));
            this.viewModel = viewModel ?? throw new ArgumentNullException(nameof(viewModel));
            this.countryStateService = countryStateService ?? throw new ArgumentNullException(nameof(countryStateService));
        }

        /// <summary>
        /// Refreshes the whole list. Post queues the refresh on the view's message queue so it runs
        /// after the current pass, because RecyclerView rejects data-change notifications while it
        /// is computing a layout or scrolling.
        /// </summary>
        public void ReloadSection(Section section)
        {
            this.recyclerView.Post(() => this.NotifyDataSetChanged());
        }

        /// <summary>
        /// Clearing the recycled view pool first makes the following full refresh create holders
        /// afresh instead of reusing pooled ones, then the refresh is posted as in ReloadSection.
        /// </summary>
        public void ReloadSections(params Section[] sections)
        {
            recyclerView.GetRecycledViewPool().Clear();
            this.recyclerView.Post(() => this.NotifyDataSetChanged());
        }

        /// <summary>
        /// The section count is the number of Section names, so Section values must run 0, 1, 2 and
        /// so on without gaps; every method here casts the int section straight back to Section.
        /// </summary>
        public override int GetSectionCount() => Enum.GetNames(typeof(Section)).Length;

        /// <summary>
        /// Row counts must match the layouts assumed by GetItemViewType and OnBindItemViewHolder.
        /// Example for ReviewAndPay: 3 invoice items, rewards available and loyalty visible give 3
        /// + 1 + 1 = 5 rows. Example for Payment: account credit available, gift card disabled and
        /// two applied codes give 2 + 1 + 0 + 2 = 5 rows.
        /// </summary>
        public override int GetRowsInSection(int section)
        {
            Section sectionEnum = (Section)section;
            int rows = 0;

            switch (sectionEnum)
            {
                case Section.ProductInformation:
                    // One row for the product line, plus the savings row only when the view model
                    // has estimated savings.
                    rows = viewModel.EstimatedSavings != null ? 2 : 1;
                    break;
                case Section.ReviewAndPay:
                    rows = viewModel.InvoiceItemCount;
                    if (viewModel.RewardsService.HasAvailableRewards)
                        rows++;

                    if (viewModel.LoyaltyPointsIsVisible)
                        rows++;

                    break;
                case Section.Payment:
                    rows = 2; // payment option and promo code
                    rows += viewModel.IsAccountCreditAvailable ? 1 : 0;
                    // A missing InvoiceItems or AllAppliedCodes counts as zero rows here instead
                    // of throwing.
                    rows += (viewModel.InvoiceItems?.IsGiftCardTypeEnabled == true) ? 1 : 0;
                    rows += viewModel.AllAppliedCodes?.Count ?? 0;
                    break;
                case Section.NameAndShippingAddress:
                    rows = 1;
                    break;
                // Two rows: the terms switch at row 0 and the purchase button at row 1.
                case Section.TermsAndConditions:
                    rows = 1;
                    rows++;
                    break;
            }

            return rows;
        }

        /// <summary>
        /// Every section uses the same header layout; OnBindHeaderViewHolder sets the titles per
        /// section.
        /// </summary>
        public override int GetHeaderViewType(int section)
        {
            return VipHeaderViewType;
        }

        /// <summary>
        /// Picks the layout for a row using the same offsets as the binding code; any section or
        /// row that no case handles yields 0.
        /// </summary>
        public override int GetItemViewType(int section, int row)
        {
            Section sectionEnum = (Section)section;
            int viewType = 0;

            switch (sectionEnum)
            {
                case Section.ProductInformation:
                    if (row == EstimatedSavingsRow)
                    {
                        viewType = EstimatedSavingsViewType;
                    }
                    else
                    {
                        viewType = VipLineItemViewType;
                    }
                    break;
                case Section.ReviewAndPay:
                    // With rewards available the rewards row takes row 0 and every invoice row
                    // moves down by one, so row 2 shows invoice item 1. Rows past the last invoice
                    // item fall through to the loyalty row when it is visible.
                    int invoiceItemRow = viewModel.RewardsService.HasAvailableRewards ? row - 1 : row;
                    if (viewModel.RewardsService.HasAvailableRewards && row == 0)
                    {
                        viewType = VipRewardsItemViewType;
                    }
                    else if (invoiceItemRow < viewModel.InvoiceItemCount)
                    {
                        viewType = VipLineItemViewType;
                    }
                    else if (viewModel.LoyaltyPointsIsVisible)
                    {
                        viewType = VipLoyaltyRewardsViewType;
                    }
                    break;
                case Section.Payment:
                    // Payment row 0 is the card picker; gift card, credit, add-promo and
                    // applied-code rows all share the line item layout and are told apart only in
                    // OnBindItemViewHolder.
                    if (row == 0)
                    {
                        viewType = VipPaymentOptionViewType;
                    }
                    else
                    {
                        viewType = VipLineItemViewType;
                    }
                    break;
                case Section.NameAndShippingAddress:
                    viewType = VipUserProfileInputViewType;
                    break;
                case Section.TermsAndConditions:
                    if (row == 0)
                    {
                        viewType = VipSwitchInputViewType;
                    }
                    else
                    {
                        viewType = VipButtonItemViewType;
                    }
                    break;
            }

            return viewType;
        }

        /// <summary>
        /// Inflates the layout that belongs to viewType and wraps it in its holder; an unknown type
        /// returns null.
        /// </summary>
        public override AndroidX.RecyclerView.Widget.RecyclerView.ViewHolder GetViewHolder(ViewGroup parent, int viewType)
        {
            if (viewType == VipHeaderViewType)
            {
                View view = InflateView(CyleRa.Checkout.Droid.Resource.Layout.item_vip_header, parent);
                return new VipHeaderViewHolder(view);
            }
            else if (viewType == VipLineItemViewType)
            {
                View view = InflateView(CyleRa.Checkout.Droid.Resource.Layout.item_vip_line_item, parent);
                return new VipLineItemViewHolder(view);
            }
            else if (viewType == VipRewardsItemViewType)
            {
                View view = InflateView(CyleRa.Checkout.Droid.Resource.Layout.item_vip_rewards, parent);
                return new VipRewardsViewHolder(view);
            }
            else if (viewType == VipUserProfileInputViewType)
            {
                View view = InflateView(CyleRa.Checkout.Droid.Resource.Layout.item_vip_user_profile_input, parent);
                return new VipUserProfileInputViewHolder(view);
            }
            else if (viewType == VipSwitchInputViewType)
            {
                View view = InflateView(CyleRa.Checkout.Droid.Resource.Layout.item_vip_switch_input, parent);
                return new VipSwitchInputViewHolder(view);
            }
            else if (viewType == VipPaymentOptionViewType)
            {
                View view = InflateView(CyleRa.Checkout.Droid.Resource.Layout.item_vip_payment_option, parent);
                return new VipPaymentOptionViewHolder(view);
            }
            else if (viewType == VipButtonItemViewType)
            {
                View view = InflateView(CyleRa.Checkout.Droid.Resource.Layout.item_vip_button_item, parent);
                return new VipButtonItemViewHolder(view);
            }
            else if (viewType == EstimatedSavingsViewType)
            {
                View view = InflateView(CyleRa.Checkout.Droid.Resource.Layout.item_estimated_savings, parent);
                return new EstimatedSavingsViewHolder(view);
            }
            else if (viewType == VipLoyaltyRewardsViewType)
            {
                var view = InflateView<View>(CyleRa.Checkout.Droid.Resource.Layout.item_loyalty_points, parent);
                return new LoyaltyPointsViewHolder(view);
            }
            return null;
        }

        /// <summary>
        /// Sets the section title in upper case; only NameAndShippingAddress has a subtitle, and
        /// the subtitle line is hidden whenever it is null or empty.
        /// </summary>
        public override void OnBindHeaderViewHolder(AndroidX.RecyclerView.Widget.RecyclerView.ViewHolder holder, int section)
        {
            Section sectionEnum = (Section)section;
            string title = string.Empty;
            string subtitle = null;
            switch (sectionEnum)
            {
                case Section.ProductInformation:
                    title = VipResource.ProductInformation;
                    break;
                case Section.ReviewAndPay:
                    title = VipResource.ReviewAndPay;
                    break;
                case Section.Payment:
                    title = VipResource.Payment;
                    break;
                case Section.NameAndShippingAddress:
                    title = VipResource.NameAndShippingAddress;
                    subtitle = VipResource.NameAndShippingAddressDetails;
                    break;
                case Section.TermsAndConditions:
                    title = VipResource.TermsAndConditions;
                    break;
            }

            var vipHeaderViewHolder = (VipHeaderViewHolder)holder;
            vipHeaderViewHolder.TitleLabel.Text = title.ToUpper();
            vipHeaderViewHolder.SubtitleLabel.Text = subtitle;
            vipHeaderViewHolder.SubtitleLabel.Visibility = string.IsNullOrEmpty(subtitle) ? ViewStates.Gone : ViewStates.Visible;
        }

        /// <summary>
        /// Fills a holder for one section and row. Casts assume GetItemViewType gave this row the
        /// matching layout, so the row rules in both methods must change together.
        /// </summary>
        public override void OnBindItemViewHolder(AndroidX.RecyclerView.Widget.RecyclerView.ViewHolder holder, int section, int row)
        {
            Section sectionEnum = (Section)section;
            // Line item holders are reused across sections with different accents, icons and click
            // handlers, so they are reset and their handler cleared before binding; otherwise a
            // recycled row could keep the previous row's decoration or click action.
            if (holder is VipLineItemViewHolder recycledLineItemHolder)
            {
                recycledLineItemHolder.PrepareForReuse();
                recycledLineItemHolder.OnClick = null;
            }

            switch (sectionEnum)
            {
                case Section.ProductInformation:
                    if (row == ProductInfoRow)
                    {
                        var lineItemholder = (VipLineItemViewHolder)holder;
                        lineItemholder.Label.Text = viewModel.ProductName;
                        lineItemholder.Details.Text = viewModel.ProductInfo;
                        lineItemholder.Details.Visibility = ViewStates.Visible;
                    }

                    if (row == EstimatedSavingsRow)
                    {
                        (holder as EstimatedSavingsViewHolder)?
                        .SetUi(viewModel.EstimatedSavings, OnEstimatedSavingsClickAction);
                    }

                    break;
                case Section.ReviewAndPay:
                    // Same offset as GetItemViewType: with rewards available row 0 is the rewards
                    // card and invoice item n sits at row n + 1.
                    int invoiceItemRow = viewModel.RewardsService.HasAvailableRewards ? row - 1 : row;
                    if (viewModel.RewardsService.HasAvailableRewards && row == 0)
                    {
                        var rewardsHolder = (VipRewardsViewHolder)holder;
                        rewardsHolder.Label.Text = viewModel.RewardsText;
                        rewardsHolder.Title.Text = viewModel.RewardsTitle;
                        rewardsHolder.Title.Visibility = string.IsNullOrWhiteSpace(viewModel.RewardsTitle) ? ViewStates.Gone : ViewStates.Visible;
                        rewardsHolder.PrimaryAction.Text = viewModel.RewardsActionText;
                        // The rewards button applies or removes the discount through the view
                        // model; the holder keeps no state of its own.
                        rewardsHolder.OnPrimaryActionClick = () => viewModel.ApplyOrUnapplyDiscount();
                    }
                    else if (invoiceItemRow < viewModel.InvoiceItemCount)
                    {
                        var lineItemholder = (VipLineItemViewHolder)holder;
                        var invoiceItems = viewModel.InvoiceItems;
                        // Items is the ordered list of line item kinds; each kind reads its amount
                        // from a different property of the invoice or view model.
                        var invoiceItem = invoiceItems.Items[invoiceItemRow];
                        switch (invoiceItem)
                        {
                            case VipCheckoutInvoice.LineItemType.Subtotal:
                                lineItemholder.Label.Text = viewModel.ProductName;
                                lineItemholder.Value.Text = invoiceItems.Subtotal;
                                break;
                            case VipCheckoutInvoice.LineItemType.EstimatedTaxes:
                                lineItemholder.Label.Text = VipResource.EstimatedTaxes;
                                lineItemholder.Value.Text = invoiceItems.EstimatedTaxes;
                                break;
                            case VipCheckoutInvoice.LineItemType.Discounts:
                                lineItemholder.Label.Text = VipResource.Discounts;
                                lineItemholder.Value.Text = invoiceItems.Discounts;
                                lineItemholder.SetRedAccentDecoration();
                                break;
                            case VipCheckoutInvoice.LineItemType.LoyaltyDiscounts:
                                lineItemholder.Label.Text = TeeTimeCheckoutFlowResource.LoyaltyGPPoints;
                                lineItemholder.Value.Text = invoiceItems.LoyaltyDiscounts;
                                lineItemholder.SetBlueAccentDecoration();
                                break;
                            case VipCheckoutInvoice.LineItemType.Credit:
                                lineItemholder.Label.Text = TeeTimeCheckoutFlowResource.Credit;
                                lineItemholder.Value.Text = viewModel.InvoiceItems.AppliedCredit;
                                lineItemholder.SetRedAccentDecoration();
                                break;
                            case VipCheckoutInvoice.LineItemType.GiftCard:
                                lineItemholder.Label.Text = TeeTimeCheckoutFlowResource.GiftCard;
                                lineItemholder.Value.Text = FormatMoneyUtil.Format(viewModel.ProductInvoice.CurrencyCode, viewModel.GetGiftCardMaxApplicable());
                                lineItemholder.SetRedAccentDecoration();
                                break;
                            case VipCheckoutInvoice.LineItemType.TotalDue:
                                lineItemholder.Label.Text = VipResource.Total;
                                // The total is computed from the current gift card maximum, so it
                                // matches the amount the gift card row shows.
                                lineItemholder.Value.Text = invoiceItems.TotalDue(viewModel.GetGiftCardMaxApplicable());
                                lineItemholder.SetPrimaryAccentDecoration();
                                break;
                        }
                    }
                    else if (viewModel.LoyaltyPointsIsVisible)
                    {
                        // Counted on every bind of the loyalty row, not once per screen.
                        TrackLoyaltyImpression?.Invoke();
                        (holder as ILoyaltyPointsView).SetLoyaltyPointsUi(
                            viewModel.Loyalty,
                            viewModel.LoyaltyRedemptionDetail,
                            viewModel.ProductInvoice.CurrencyCode,
                            ToggleLoyaltyPoints,
                            isLoading: false
                        );
                    }
                    break;
                case Section.Payment:
                    // Payment rows are resolved by shifting row past optional entries: row 1 is
                    // the gift card when enabled, otherwise row is bumped by one; the credit check
                    // then looks for 2, and if credit is unavailable row is bumped again. The
                    // result is always 3 for the add-promo row and 4 and up for applied codes.
                    // Example: no gift card, credit available, row 3 becomes 4, so it shows
                    // AllAppliedCodes[0].
                    if (row == 0)
                    {
                        var paymentOptionHolder = (VipPaymentOptionViewHolder)holder;
                        var creditCardExists = viewModel.PaymentOption != null;
                        var expiredCreditCard = viewModel.CreditCardIsExpired;
                        // The card row gets the alternate look when there is no saved card or the
                        // card has expired.
                        var alternateDecoration = !creditCardExists || expiredCreditCard;
                        paymentOptionHolder.SetAlternateDecoration(alternateDecoration);
                        paymentOptionHolder.Label.Text = VipResource.PaymentMethod;
                        paymentOptionHolder.CardType.Text = viewModel.CreditCardType;
                        paymentOptionHolder.LastFour.Text = viewModel.CreditCardLastFour;
                        paymentOptionHolder.Expiration.Text = viewModel.CreditCardExpiration;
                    }
                    else if (viewModel.InvoiceItems.IsGiftCardTypeEnabled && row == 1)
                    {
                        var lineItemholder = (VipLineItemViewHolder)holder;
                        lineItemholder.Label.Text = TeeTimeCheckoutFlowResource.GiftCard;
                        // Shows the gift card amount only when a gift card is applied, otherwise
                        // an applied amount of 0.
                        lineItemholder.Value.Text = PaymentManagerResource.PaymentOptionApplied(viewModel.ProductInvoice.CurrencyCode, viewModel.InvoiceItems.IsGiftCardApplied ? viewModel.GetGiftCardMaxApplicable() : 0);
                        lineItemholder.ImageView.SetImageResource(CyleRa.Checkout.Droid.Resource.Drawable.ic_chevron_right_gray_24dp);
                        lineItemholder.ImageView.Visibility = ViewStates.Visible;
                        lineItemholder.OnClick = (position) => viewModel.ShowGiftCard();
                    }
                    else if (!viewModel.InvoiceItems.IsGiftCardTypeEnabled)
                    {
                        // With no gift card row, every later row is one slot higher in the full
                        // layout, so row is moved up to line up with the credit check below.
                        row++;
                    }

                    // Checked after the gift card step rather than as an else branch, because a
                    // row that was just shifted by one may now be the credit row.
                    if (viewModel.IsAccountCreditAvailable && row == 2)
                    {
                        var lineItemholder = (VipLineItemViewHolder)holder;
                        lineItemholder.Label.Text = TeeTimeCheckoutFlowResource.Credit;
                        // Shows the credit amount only while applied credit is in use, otherwise
                        // 0.
                        lineItemholder.Value.Text = PaymentManagerResource.PaymentOptionApplied(viewModel.ProductInvoice.CurrencyCode, viewModel.InvoiceItems.IsUsingAppliedCredit ? viewModel.InvoiceItems.AppliedCreditAmount : 0);
                        lineItemholder.ImageView.SetImageResource(CyleRa.Checkout.Droid.Resource.Drawable.ic_chevron_right_gray_24dp);
                        lineItemholder.ImageView.Visibility = ViewStates.Visible;
                        lineItemholder.OnClick = (position) => viewModel.ShowAccountCredit();
                    }
                    else if (!viewModel.IsAccountCreditAvailable)
                    {
                        // With no credit row, row is shifted once more so the add-promo row always
                        // lands on 3.
                        row++;
                    }

                    if (row == 3)
                    {
                        var lineItemholder = (VipLineItemViewHolder)holder;
                        lineItemholder.Label.Text = VipResource.PromoCode;
                        lineItemholder.ImageView.SetImageResource(AddPromoCodeResId);
                        lineItemholder.ImageView.Visibility = ViewStates.Visible;
                        lineItemholder.OnClick = (position) => viewModel.ShowApplyPromoCode();
                    }
                    else if (row > 3)
                    {
                        // Rows after the add-promo row map to AllAppliedCodes starting at index 0;
                        // the closure captures the code string so the remove click unapplies that
                        // exact code even after the list changes.
                        row -= 4;
                        var lineItemholder = (VipLineItemViewHolder)holder;
                        var promoCode = viewModel.AllAppliedCodes[row];
                        lineItemholder.Label.Text = $"{promoCode} applied";
                        lineItemholder.SetSmallTextDecoration();
                        lineItemholder.ImageView.SetImageResource(RemovePromoCodeResId);
                        lineItemholder.ImageView.Visibility = ViewStates.Visible;
                        lineItemholder.OnClick = (position) => viewModel.UnapplyPromoCodes(new List<string> { promoCode });
                    }
                    break;
                case Section.NameAndShippingAddress:
                    // The whole profile form is one holder at row 0. Each text field's Tag stores
                    // its VipCheckoutInputField value as an int, which OnTextFieldEditingChanged
                    // reads to know which profile property to update.
                    var userProfileHolder = (VipUserProfileInputViewHolder)holder;
                    if (row == 0)
                    {
                        userProfileHolder.FirstNameTextFieldLayout.Hint = VipResource.FirstName;
                        userProfileHolder.FirstNameTextField.Tag = (int)VipCheckoutInputField.FirstName;
                        userProfileHolder.FirstNameTextField.Text = viewModel.UserProfile?.FirstName;
                        userProfileHolder.LastNameTextFieldLayout.Hint = VipResource.LastName;
                        userProfileHolder.LastNameTextField.Tag = (int)VipCheckoutInputField.LastName;
                        userProfileHolder.LastNameTextField.Text = viewModel.UserProfile?.LastName;
                        userProfileHolder.AddressLineTextFieldLayout.Hint = VipResource.AddressLine1;
                        userProfileHolder.AddressLineTextField.Tag = (int)VipCheckoutInputField.AddressLine;
                        // Null profile or address leaves the fields empty instead of throwing.
                        userProfileHolder.AddressLineTextField.Text = viewModel.UserProfile?.Address?.Line1;
                        userProfileHolder.CityTextFieldLayout.Hint = VipResource.City;
                        userProfileHolder.CityTextField.Tag = (int)VipCheckoutInputField.City;
                        userProfileHolder.CityTextField.Text = viewModel.UserProfile?.Address?.City;
                        userProfileHolder.PostalCodeTextFieldLayout.Hint = VipResource.PostalCode;
                        userProfileHolder.PostalCodeTextField.Tag = (int)VipCheckoutInputField.PostalCode;
                        userProfileHolder.PostalCodeTextField.Text = viewModel.UserProfile?.Address?.PostalCode;
                        userProfileHolder.PhoneNumberTextFieldLayout.Hint = VipResource.PhoneNumber;
                        userProfileHolder.PhoneNumberTextField.Tag = (int)VipCheckoutInputField.Phone;
                        userProfileHolder.PhoneNumberTextField.Text = viewModel.UserProfile?.PhoneNumber;
                        userProfileHolder.TextChanged = OnTextFieldEditingChanged;

                        userProfileHolder.StateProvinceSpinner.Prompt = VipResource.StateOrProvince;
                        // Removing the handler before adding it keeps a rebound holder from firing
                        // OnSpinnerItemSelected twice for a single selection.
                        userProfileHolder.StateProvinceSpinner.ItemSelected -= OnSpinnerItemSelected;
                        userProfileHolder.StateProvinceSpinner.ItemSelected += OnSpinnerItemSelected;
                        // Both spinners always get the same shared adapter instances, which lets
                        // OnSpinnerItemSelected tell them apart by reference.
                        userProfileHolder.StateProvinceSpinner.Adapter = GetStateProvinceAdapter();
                        // Selects the profile's current state, or index 0 when it is not found,
                        // and disables the spinner when state validation is skipped.
                        UpdateStateProvinceSpinner(userProfileHolder.StateProvinceSpinner);

                        userProfileHolder.CountrySpinner.Prompt = VipResource.Country;
                        userProfileHolder.CountrySpinner.ItemSelected -= OnSpinnerItemSelected;
                        userProfileHolder.CountrySpinner.ItemSelected += OnSpinnerItemSelected;
                        userProfileHolder.CountrySpinner.Adapter = GetCountryAdapter();
                        UpdateCountrySpinner(userProfileHolder.CountrySpinner);
                    }
                    break;
                case Section.TermsAndConditions:
                    if (row == 0)
                    {
                        var switchHolder = (VipSwitchInputViewHolder)holder;
                        switchHolder.Label.Text = VipResource.TermsAndConditionsCopy;
                        // The Tag lets OnSwitchValueChanged recognise the terms switch; the switch
                        // starts from the view model's current acceptance value.
                        switchHolder.Switch.Tag = (int)VipCheckoutInputField.TCSwitch;
                        switchHolder.Switch.Checked = viewModel.AcceptTermsAndConditions;
                        switchHolder.CheckedChange = OnSwitchValueChanged;
                    }
                    else if (row == 1)
                    {
                        var buttonHolder = (VipButtonItemViewHolder)holder;
                        buttonHolder.StaticLabel.Text = VipResource.Purchase;
                    }
                    break;
            }
        }

        /// <summary>
        /// Flips the applied state inside the view model; the view model's own state decides the
        /// result.
        /// </summary>
        private void ToggleLoyaltyPoints(bool enabled)
        {
            viewModel.ToggleLoyaltyRewardsApplied();
        }

        /// <summary>
        /// Payment row 1 opens the gift card when that option is enabled, otherwise account credit;
        /// row 2 opens credit only when both options are present, matching the row shifts in
        /// OnBindItemViewHolder. Applied-code and add-promo rows are not handled here; their
        /// holders carry their own click actions.
        /// </summary>
        public override void OnItemClicked(int itemPosition)
        {
            // get actual indexpath since row does not fully represent raw data for items included in adapter
            var indexPath = GetItemIndexPath(itemPosition);
            Section section = (Section)indexPath.section;
            int row = indexPath.row;
            if (section == Section.Payment && row == 0)
            {
                viewModel.ShowPaymentOptions();
            }
            else if (section == Section.Payment && row == 1)
            {
                if (viewModel.InvoiceItems.IsGiftCardTypeEnabled)
                {
                    viewModel.ShowGiftCard();
                }
                else if (viewModel.IsAccountCreditAvailable)
                {
                    viewModel.ShowAccountCredit();
                }
            }
            else if (section == Section.Payment && row == 2 && viewModel.IsAccountCreditAvailable && viewModel.InvoiceItems.IsGiftCardTypeEnabled)
            {
                viewModel.ShowAccountCredit();
            }
            else if (section == Section.TermsAndConditions && row == 0)
            {
                viewModel.ShowTermsAndConditions();
            }
            else if (section == Section.TermsAndConditions && row == 1)
            {
                viewModel.Purchase();
            }
        }

        /// <summary>
        /// Copies a trimmed field value into the profile, picked by the enum stored in the field's
        /// Tag. Nothing is written while the profile or its address is null, even for fields such
        /// as the names that do not live on the address.
        /// </summary>
        private void OnTextFieldEditingChanged(object sender, EventArgs e)
        {
            var textField = sender as Android.Widget.EditText;
            var inputField = (VipCheckoutInputField)(int)textField.Tag;
            if (viewModel.UserProfile is null || viewModel.UserProfile.Address is null)
            {
                return;
            }

            var value = textField.Text.Trim();  // remove both white space
            switch (inputField)
            {
                case VipCheckoutInputField.FirstName:
                    viewModel.UserProfile.FirstName = value;
                    break;
                case VipCheckoutInputField.LastName:
                    viewModel.UserProfile.LastName = value;
                    break;
                case VipCheckoutInputField.AddressLine:
                    viewModel.UserProfile.Address.Line1 = value;
                    break;
                case VipCheckoutInputField.City:
                    viewModel.UserProfile.Address.City = value;
                    break;
                case VipCheckoutInputField.StateProvince:
                    viewModel.UserProfile.Address.StateProvinceCode = value;
                    break;
                case VipCheckoutInputField.PostalCode:
                    viewModel.UserProfile.Address.PostalCode = value;
                    break;
                case VipCheckoutInputField.Country:
                    viewModel.UserProfile.Address.Country = value;
                    break;
                case VipCheckoutInputField.Phone:
                    viewModel.UserProfile.PhoneNumber = value;
                    break;
            }
        }

        /// <summary>
        /// Only the terms switch is tagged, so only the terms acceptance flag is updated; any other
        /// tag value is ignored.
        /// </summary>
        private void OnSwitchValueChanged(object sender, EventArgs e)
        {
            var switchControl = sender as Android.Widget.Switch;
            var inputField = (VipCheckoutInputField)(int)switchControl.Tag;
            switch (inputField)
            {
                case VipCheckoutInputField.TCSwitch:
                    viewModel.AcceptTermsAndConditions = switchControl.Checked;
                    break;
            }
        }

        private void OnSpinnerItemSelected(object sender, EventArgs e)
        {
            if (!ViewModelInitialized)
                return;

            // The adapter reference identifies which spinner fired, and position indexes that
            // adapter's current Data list.
            var spinner = sender as Android.Widget.Spinner;
            var position = spinner.SelectedItemPosition;
            if (spinner.Adapter == countryAdapter)
            {
                var country = countryAdapter.Data[position];
                // Only a real change of country is acted on, so re-selecting the profile's current
                // country (as UpdateCountrySpinner does) does not wipe the chosen state.
                if (country?.Code != viewModel?.UserProfile?.Address?.Country)
                {
                    OnCountryChanged(country);
                }
            }
            else if (spinner.Adapter == stateProvinceAdapter)
            {
                OnStateProvinceChanged(stateProvinceAdapter.Data[position]);
            }
        }

        /// <summary>
        /// Callback for the country list: stores the list in the shared adapter, then selects the
        /// profile's country in the visible spinner if the form is on screen.
        /// </summary>
        public void OnCountryDataReceived(IList<Country> countryList)
        {
            SetCountrySpinnerList(countryList);
            UpdateCountrySpinner();
        }

        /// <summary>
        /// Responses for a country other than the profile's current one are dropped, so a late
        /// reply for an earlier choice cannot replace the states of the new country. An empty or
        /// null list turns off state validation, and UpdateStateProvinceSpinner then disables the
        /// spinner.
        /// </summary>
        public void OnStateProvinceDataReceivedForCountry(string countryCode, IList<StateProvince> stateProvinceList)
        {
            if (countryCode == viewModel?.UserProfile?.Address?.Country)
            {
                viewModel.OmitStateProvinceValidation = (stateProvinceList?.Count ?? 0) == 0;
                SetStateProvinceSpinnerList(stateProvinceList);
                UpdateStateProvinceSpinner();
            }
        }

        /// <summary>
        /// Going through GetCountryAdapter creates the adapter on first use, so data can arrive
        /// before the form row has ever been bound.
        /// </summary>
        private void SetCountrySpinnerList(IList<Country> countryList)
        {
            var adapter = GetCountryAdapter();
            adapter.Data = countryList;
            adapter.NotifyDataSetChanged();
        }

        private void SetStateProvinceSpinnerList(IList<StateProvince> stateProvinceList)
        {
            var adapter = GetStateProvinceAdapter();
            adapter.Data = stateProvinceList;
            adapter.NotifyDataSetChanged();
        }

        /// <summary>
        /// Stores the new country code, clears the state list and the stored state code, then asks
        /// the service for states of the new country; the answer returns through
        /// OnStateProvinceDataReceivedForCountry. No request is made for a null or empty code.
        /// </summary>
        private void OnCountryChanged(Country country)
        {
            if (viewModel?.UserProfile?.Address == null)
            {
                return;
            }

            viewModel.UserProfile.Address.Country = country?.Code;
            SetStateProvinceSpinnerList(null);
            OnStateProvinceChanged(null);
            if (!string.IsNullOrEmpty(country?.Code))
            {
                countryStateService?.GetStateData(country?.Code);
            }
        }

        /// <summary>
        /// A null state clears the stored code; nothing happens while the profile or address is
        /// null.
        /// </summary>
        private void OnStateProvinceChanged(StateProvince stateProvince)
        {
            if (viewModel?.UserProfile?.Address == null)
            {
                return;
            }

            viewModel.UserProfile.Address.StateProvinceCode = stateProvince?.Code;
        }

        /// <summary>
        /// With no spinner passed in, the spinner of the currently laid out profile holder is used;
        /// if that row is off screen nothing is selected here and the next bind selects it.
        /// countryAdapter must already exist, which both callers ensure by creating it first.
        /// </summary>
        private void UpdateCountrySpinner(Android.Widget.Spinner spinner = null)
        {
            if (spinner == null)
            {
                var userProfileHolder = GetUserProfileViewHolder();
                spinner = userProfileHolder?.CountrySpinner;
            }

            if (spinner != null)
            {
                var selectedCountryCode = viewModel?.UserProfile?.Address?.Country;
                // A code that is missing from the list, or null, selects index 0.
                var selectionIndex = CountryStateDataUtil.GetIndexOfCountry(selectedCountryCode, countryAdapter.Data) ?? 0;
                spinner.SetSelection(selectionIndex);
            }
        }

        private void UpdateStateProvinceSpinner(Android.Widget.Spinner spinner = null)
        {
            if (spinner == null)
            {
                var userProfileHolder = GetUserProfileViewHolder();
                spinner = userProfileHolder?.StateProvinceSpinner;
            }

            if (spinner != null)
            {
                var stateProvinceCode = viewModel?.UserProfile?.Address?.StateProvinceCode;
                var selectionIndex = CountryStateDataUtil.GetIndexOfState(stateProvinceCode, stateProvinceAdapter.Data) ?? 0;
                spinner.SetSelection(selectionIndex);
                // The spinner is only usable when the current country has states; the flag is set
                // in OnStateProvinceDataReceivedForCountry.
                spinner.Enabled = !viewModel.OmitStateProvinceValidation;
            }
        }

        /// <summary>
        /// Converts the profile row's section and row to a flat adapter position;
        /// FindViewHolderForAdapterPosition gives null when that row is not currently laid out.
        /// </summary>
        private VipUserProfileInputViewHolder GetUserProfileViewHolder()
        {
            var position = GetItemPosition((int)Section.NameAndShippingAddress, 0);
            return recyclerView.FindViewHolderForAdapterPosition(position) as VipUserProfileInputViewHolder;
        }

        /// <summary>
        /// Created once and reused for every bind, so its Data survives holder recycling and its
        /// reference can be compared in OnSpinnerItemSelected. Both adapters start with null data
        /// until the service responds.
        /// </summary>
        private CountryAdapter countryAdapter;
        private CountryAdapter GetCountryAdapter()
        {
            if (countryAdapter == null)
            {
                countryAdapter = new CountryAdapter(recyclerView.Context, CyleRa.Checkout.Droid.Resource.Layout.item_vip_spinner, CyleRa.Checkout.Droid.Resource.Layout.item_vip_spinner_list_item, null);
            }

            return countryAdapter;
        }

        private StateProvinceAdapter stateProvinceAdapter;
        private StateProvinceAdapter GetStateProvinceAdapter()
        {
            if (stateProvinceAdapter == null)
            {
                stateProvinceAdapter = new StateProvinceAdapter(recyclerView.Context, CyleRa.Checkout.Droid.Resource.Layout.item_vip_spinner, CyleRa.Checkout.Droid.Resource.Layout.item_vip_spinner_list_item, null);
            }

            return stateProvinceAdapter;
        }
    }
}
