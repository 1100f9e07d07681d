/*
 * Shows the VIP confirmation view model as three kinds of rows: section headers, label/value line
 * items and one button. The product section always has two rows, the payment section takes its
 * size from the view model's invoice item count, and the member resources section has three.
 * Payment rows use each invoice line item type to choose their label, value and accent style. Taps
 * on member resources rows are passed back to the view model for terms, FAQ or tee time booking.
 */
using System;
using Android.Views;
using AndroidX.RecyclerView.Widget;
using CyleRa.Checkout.Droid;
using CyleRa.Checkout.Service.Util;

namespace CyleRa.Checkout.VIP.Droid
{
    public class VipConfirmationViewAdapter : BaseVipRecyclerViewAdapter
    {
        readonly RecyclerView recyclerView;
        readonly VipConfirmationViewModel viewModel;

        public VipConfirmationViewAdapter(RecyclerView recyclerView, VipConfirmationViewModel viewModel)
        {
            this.recyclerView = recyclerView ?? throw new ArgumentNullException(nameof(recyclerView));
            this.viewModel = viewModel ?? throw new ArgumentNullException(nameof(viewModel));
        }

        /// <summary>
        /// Section index i is cast straight to Section, so this count only matches while the enum
        /// values run 0, 1, 2 in order. An enum member not handled in the switch gets zero rows and
        /// therefore no header.
        /// </summary>
        public override int GetSectionCount() => Enum.GetNames(typeof(VipConfirmationViewModel.Section)).Length;
        public override int GetRowsInSection(int section)
        {
            var sectionType = (VipConfirmationViewModel.Section)section;
            int rows = 0;
            switch (sectionType)
            {
                case VipConfirmationViewModel.Section.ProductConfirmation:
                    rows = 2; // Product info, purchase time
                    break;

                case VipConfirmationViewModel.Section.PaymentConfirmation:
                    // When InvoiceItemCount is zero, the base adapter hides the whole payment
                    // section, header included.
                    rows = viewModel.InvoiceItemCount;
                    break;

                case VipConfirmationViewModel.Section.MemberResources:
                    rows = 2; // Terms & Conditions, FAQ
                    // That makes three rows in all, and row 2 is the button, matching
                    // GetItemViewType and OnItemClicked.
                    rows += 1; // Book Now
                    break;
            }
            return rows;
        }

        /// <summary>
        /// Unknown sections get an empty title. OnBindHeaderViewHolder upper-cases whatever is
        /// returned.
        /// </summary>
        virtual protected string GetTitleForSection(int section)
        {
            var sectionType = (VipConfirmationViewModel.Section)section;
            string title = string.Empty;
            switch (sectionType)
            {
                case VipConfirmationViewModel.Section.ProductConfirmation:
                    title = VipResource.ProductInformation;
                    break;

                case VipConfirmationViewModel.Section.PaymentConfirmation:
                    title = VipResource.PaymentConfirmation;
                    break;

                case VipConfirmationViewModel.Section.MemberResources:
                    title = VipResource.MemberResources;
                    break;
            }
            return title;
        }

        /// <summary>
        /// View type ids shared by GetItemViewType and GetViewHolder: 0 for every header, 1 for
        /// line items and 2 for the booking button.
        /// </summary>
        static protected int VipHeaderViewType = 0;
        static protected int VipLineItemViewType = 1;
        static protected int VipButtonItemViewType = 2;

        public override int GetHeaderViewType(int section)
        {
            // Default cell type for all header sections
            return VipHeaderViewType;
        }

        public override int GetItemViewType(int section, int row)
        {
            // Only member resources row 2 is a button. Every other row, payment rows included,
            // uses the line item layout.
            if (section == (int)VipConfirmationViewModel.Section.MemberResources
                && row == 2)
            {
                return VipButtonItemViewType; // Book Tee Times button
            }

            return VipLineItemViewType; // Default line item cell
        }

        public override RecyclerView.ViewHolder GetViewHolder(ViewGroup parent, int viewType)
        {
            if (viewType == VipHeaderViewType)
            {
                var cell = InflateView(CyleRa.Checkout.Droid.Resource.Layout.item_vip_header, parent);
                return new VipHeaderViewHolder(cell);
            }
            else if (viewType == VipLineItemViewType)
            {
                var cell = InflateView(CyleRa.Checkout.Droid.Resource.Layout.item_vip_line_item, parent);
                return new VipLineItemViewHolder(cell);
            }
            else if (viewType == VipButtonItemViewType)
            {
                var cell = InflateView(CyleRa.Checkout.Droid.Resource.Layout.item_vip_button_item, parent);
                return new VipButtonItemViewHolder(cell);
            }

            // An unknown view type returns null, which the base OnCreateViewHolder turns into an
            // InvalidOperationException.
            return null;
        }

        public override void OnBindHeaderViewHolder(RecyclerView.ViewHolder holder, int section)
        {
            // Every header uses VipHeaderViewType, which GetViewHolder maps to
            // VipHeaderViewHolder, so this cast matches.
            var headerViewHolder = holder as VipHeaderViewHolder;
            headerViewHolder.TitleLabel.Text = GetTitleForSection(section).ToUpper();
        }

        public override void OnBindItemViewHolder(RecyclerView.ViewHolder holder, int section, int row)
        {
            var sectionType = (VipConfirmationViewModel.Section)section;
            switch (sectionType)
            {
                case VipConfirmationViewModel.Section.ProductConfirmation:
                    var itemViewHolder = holder as VipLineItemViewHolder;
                    if (row == 0)
                    {
                        itemViewHolder.Label.Text = viewModel.ProductName;

                        // Autorenewing/product information is less prominent the product name
                        itemViewHolder.Details.Text = viewModel.ProductInfo;
                        // The holder hides Details whenever it is reset, so this row must make it
                        // visible again on every bind.
                        itemViewHolder.Details.Visibility = ViewStates.Visible;
                    }
                    else if (row == 1)
                    {
                        // The purchase row puts the date in the right-side Value rather than in
                        // Details.
                        itemViewHolder.Label.Text = VipResource.PurchaseDate;
                        itemViewHolder.Value.Text = viewModel.PurchaseDate;
                    }
                    break;

                case VipConfirmationViewModel.Section.PaymentConfirmation:
                    var lineItemViewHolder = holder as VipLineItemViewHolder;
                    var lineItems = viewModel.InvoiceItems;
                    // Rows whose index is not in Items are left in their reset state, with empty
                    // text.
                    if (row < lineItems.Items.Count)
                    {
                        // Each row's meaning comes from its item type, so the order of Items sets
                        // the order of the payment rows.
                        var itemType = lineItems.Items[row];
                        switch (itemType)
                        {
                            case VipCheckoutInvoice.LineItemType.Subtotal:
                                lineItemViewHolder.Label.Text = viewModel.ProductName;
                                lineItemViewHolder.Value.Text = lineItems.Subtotal;
                                // Use default decoration
                                break;

                            case VipCheckoutInvoice.LineItemType.EstimatedTaxes:
                                lineItemViewHolder.Label.Text = VipResource.EstimatedTaxes;
                                lineItemViewHolder.Value.Text = lineItems.EstimatedTaxes;
                                // Use default decoration
                                break;

                            case VipCheckoutInvoice.LineItemType.Discounts:
                                lineItemViewHolder.Label.Text = VipResource.Discounts;
                                lineItemViewHolder.Value.Text = lineItems.Discounts;
                                // An accent stays on the holder until it is recycled, when ResetUi
                                // restores the default decoration.
                                lineItemViewHolder.SetRedAccentDecoration();
                                break;

                            case VipCheckoutInvoice.LineItemType.LoyaltyPoints:
                                lineItemViewHolder.Label.Text = Service.TeeTimeCheckoutFlowResource.LoyaltyGPPoints;
                                lineItemViewHolder.Value.Text = lineItems.LoyaltyDiscounts;
                                lineItemViewHolder.SetBlueAccentDecoration();
                                break;

                            case VipCheckoutInvoice.LineItemType.Payment:
                                lineItemViewHolder.Label.Text = VipResource.PaymentMethod;
                                lineItemViewHolder.Value.Text = lineItems.PaymentMethodDetails;
                                // Use default decoration
                                break;

                            case VipCheckoutInvoice.LineItemType.Credits:
                                lineItemViewHolder.Label.Text = Service.TeeTimeCheckoutFlowResource.Credit;
                                lineItemViewHolder.Value.Text = lineItems.AppliedCredit;
                                lineItemViewHolder.SetRedAccentDecoration();
                                break;

                            case VipCheckoutInvoice.LineItemType.GiftCards:
                                lineItemViewHolder.Label.Text = Service.TeeTimeCheckoutFlowResource.GiftCard;
                                // Unlike the other rows, which read preformatted strings, the gift
                                // card amount is formatted here with the invoice's currency code.
                                lineItemViewHolder.Value.Text = FormatMoneyUtil.Format.Invoke(viewModel.ProductInvoice.CurrencyCode, (decimal)lineItems.GiftCardPaymentDetails?.GiftCardPayment?.AmountCharged);
                                lineItemViewHolder.SetRedAccentDecoration();
                                break;

                            case VipCheckoutInvoice.LineItemType.TotalPaid:
                                lineItemViewHolder.Label.Text = VipResource.Paid;
                                lineItemViewHolder.Value.Text = lineItems.TotalPaid;
                                // The total paid row alone uses the larger, bold highlight style.
                                lineItemViewHolder.SetPrimaryAccentDecoration();
                                break;
                        }
                    }
                    break;

                // Member Resources
                case VipConfirmationViewModel.Section.MemberResources:
                    if (row == 0)
                    {
                        var lineItemViewHolder2 = holder as VipLineItemViewHolder;
                        lineItemViewHolder2.Label.Text = VipResource.CyleRaTermsAndConditions;
                        // Do not display chevron for Member Resources
                    }
                    else if (row == 1)
                    {
                        var lineItemViewHolder2 = holder as VipLineItemViewHolder;
                        lineItemViewHolder2.Label.Text = VipResource.FAQ;
                        // Do not display chevron for Member Resources
                    }
                    else if (row == 2)
                    {
                        // Row 2 gets a VipButtonItemViewHolder because GetItemViewType maps it to
                        // the button type.
                        var button = holder as VipButtonItemViewHolder;
                        button.StaticLabel.Text = VipResource.BookATeeTime;
                    }
                    break;
            }
        }

        public override void OnItemClicked(int itemPosition)
        {
            // The tapped position is converted back to a section and row. Taps outside member
            // resources do nothing, and rows 0, 1 and 2 there map to terms, FAQ and booking, in
            // the same order they are bound.
            var (section, row) = GetItemIndexPath(itemPosition);
            var sectionType = (VipConfirmationViewModel.Section)section;

            if (sectionType == VipConfirmationViewModel.Section.MemberResources)
            {
                if (row == 0)
                {
                    viewModel.ShowTermsAndConditions();
                }
                else if (row == 1)
                {
                    viewModel.ShowFAQ();
                } else if (row == 2)
                {
                    viewModel.BookTeeTime();
                }
            }
        }
    }
}
