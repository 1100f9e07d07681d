/*
 * Supplies the rows of the payment manager list as one flat sequence of sections: credit cards
 * with an add-card row, MasterPass and PayPal options, account credit balances, and gift cards.
 * Flags and the current wallets decide which sections appear. ItemCount totals the rows section by
 * section. GetTypeIndex walks the same sections in the same order to turn a list position into a
 * view type and an offset within the section, so the two must change together. OnCreateViewHolder
 * picks a layout per type and wires row events once. OnBindViewHolder fills each reused holder,
 * sending card actions to the payment controller.
 */
using System;
using System.Linq;
using System.Collections.Generic;

using Android.App;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Widget;
using Android.Views;

using AndroidX.Core.Content;
using AndroidX.RecyclerView.Widget;

using Cylera.Mobile.Services.Common.Util;
using CyleRa.Checkout.Droid.ViewHolders;
using CyleRa.Checkout.Model;
using CyleRa.Checkout.Model.PayOption;
using CyleRa.Checkout.Service;
using CyleRa.Checkout.Service.Manager;
using CyleRa.Checkout.Service.Presenter;
using CyleRa.Checkout.Service.Util;
using CyleRa.Checkout.Service.Views;
using Cylera.Mobile.Services.Common.EventArguments;
using CyleRa.Mobile.AppStyle.Droid;
using CyleRa.Checkout.Droid.Util;

namespace CyleRa.Checkout.Droid.PaymentView
{
    public class PaymentManagerViewAdapter : RecyclerView.Adapter, IPaymentManagerDroidScreen
    {
        // View holder types (used by recyclerview)
        protected static int CreditCardHeaderType = 0;
        /// <summary>
        /// The values must stay distinct, because RecyclerView reuses holders per view type and
        /// every method here compares against them. They are mutable statics, so reassigning one
        /// affects every adapter.
        /// </summary>
        protected static int CreditCardType = 1;
        protected static int AddCreditCardType = 2;
        protected static int OtherCheckoutOptionHeaderType = 3;
        protected static int OtherCheckoutOptionType = 4;
        protected static int AccountCreditHeaderType = 5;
        protected static int AccountCreditTransactionHistory = 6;
        protected static int AccountNoCreditType = 7;
        protected static int AccountCreditType = 8;
        protected static int GiftCardHeaderType = 9;
        protected static int GiftCardType = 10;

        /// <summary>
        /// Shared info icon for the account credit and gift card headers. It is created on first
        /// use by InitializeInfoIconIfNeeded and reused on every later bind.
        /// </summary>
        protected Drawable infoDrawable;

        /// <summary>
        /// Added to each ISingleActionView holder when the holder is created. The delegate's value
        /// at that moment is what gets added, so assigning a new handler later does not reach
        /// holders that already exist.
        /// </summary>
        public EventHandler<StringEventArgs> OnKeyActionEvent;
        /// <summary>
        /// These flags decide which sections ItemCount and GetTypeIndex include. Nothing here
        /// notifies RecyclerView when they change.
        /// </summary>
        public bool IsMasterPassVisible { get; set; }
        public bool IsAccountCreditVisible { get; set; }
        public bool IsGiftCardVisible { get; set; }
        public bool IsPayPalVisible { get; set; }

        protected Wallet wallet;
        public Wallet Wallet
        {
            get => this.wallet;
            // Setting the wallet also rebuilds AccountCredits, keeping only positive balances,
            // largest first. For example, {USD 5, CAD 0, EUR 12} becomes [EUR 12, USD 5]. A null
            // anywhere in the chain leaves an empty list, never null.
            set
            {
                this.wallet = value;
                AccountCredits = this.wallet?.AccountBalanceCurrencyTotals?.Where(x => x.Value > 0)?.OrderByDescending(x => x.Value)?.ToList();
                if (AccountCredits == null)
                {
                    AccountCredits = new List<Mobile.Models.DataContracts.Money>();
                }
            }
        }
        public GuestWallet GuestWallet { get; set; }

        public string FacilityCurrencyCode { get; set; }

        protected IList<Mobile.Models.DataContracts.Money> AccountCredits { get; set; }

        /// <summary>
        /// A null list counts as having no items, because the lifted comparison null &gt; 0 is
        /// false.
        /// </summary>
        protected virtual bool HasAccountCreditItems => this.AccountCredits?.Count > 0;

        protected virtual int AccountCreditItemsCount => this.AccountCredits?.Count ?? 0;

        protected readonly IAccountPaymentController PaymentController;

        /// <summary>
        /// Protected so that subclasses can swap the images on the MasterPass and PayPal rows.
        /// </summary>
        protected int MasterPassPaymentDrawableResId = Resource.Drawable.masterpass_pay;
        protected int PayPalPaymentDrawableResId = Resource.Drawable.icon_paypal;

        public PaymentManagerViewAdapter(IAccountPaymentController paymentController, Android.Content.Context context)
        {
            PaymentController = paymentController;
            layoutInflater = LayoutInflater.From(context);
        }

        protected int CreditCardCount => PaymentManagerUiUtil.GetCreditCardCount(Wallet, GuestWallet);

        /// <summary>
        /// Zero when gift cards are hidden. Otherwise there is one row, plus a second when the
        /// wallet's gift card total in CurrencyCode is above zero. With a null Wallet the
        /// comparison is false, so the count stays at one.
        /// </summary>
        protected int GiftCardItemCount
        {
            get
            {
                var itemCount = 0;
                if (IsGiftCardVisible)
                {
                    itemCount = 1;
                    if (Wallet?.GetGiftCardTotal(CurrencyCode) > 0)
                    {
                        itemCount++;
                    }
                }

                return itemCount;
            }
        }

        /// <summary>
        /// Uses the default currency code when no facility code is set.
        /// </summary>
        protected string CurrencyCode => FacilityCurrencyCode ?? TeeTimeCheckoutFlowResource.DefaultCurrencyCode;
        protected bool IsAccountCreditMeaningful => this.IsAccountCreditVisible;
        /// <summary>
        /// False only when there is no Wallet but the card count is still positive. In every other
        /// case, including an empty wallet, the add-card row is shown.
        /// </summary>
        protected bool IsAddCardVisible => !(this.Wallet == null && CreditCardCount > 0);

        /// <summary>
        /// Forwards the tapped card to the payment controller; the three card handlers are
        /// subscribed once per holder in OnCreateViewHolder.
        /// </summary>
        protected virtual void OnSelectCreditCard(object sender, CreditCardPaymentOptionEventArgs args)
        {
            PaymentController.OnSetPrimaryCreditCard(args.CreditCard);
        }

        protected virtual void OnDeleteCreditCard(object sender, CreditCardPaymentOptionEventArgs args)
        {
            PaymentController.OnDeleteCreditCard(args.CreditCard);
        }

        protected virtual void OnEditCreditCard(object sender, CreditCardPaymentOptionEventArgs args)
        {
            PaymentController.OnEditCreditCard(args.CreditCard);
        }

        protected virtual bool IsHeaderViewType(int viewType)
        {
            return viewType == CreditCardHeaderType || viewType == OtherCheckoutOptionHeaderType ||
                viewType == AccountCreditHeaderType ||
                viewType == GiftCardHeaderType;
        }

        /// <summary>
        /// Returns empty text for the header of a hidden section, such as the gift card header when
        /// IsGiftCardVisible is false.
        /// </summary>
        protected virtual string GetHeaderSectionText(int viewType)
        {
            string headerText = string.Empty;
            if (viewType == CreditCardHeaderType)
                headerText = PaymentManagerResource.CreditDebitCard;
            else if (viewType == OtherCheckoutOptionHeaderType)
                headerText = this.IsMasterPassVisible || this.IsPayPalVisible ?
                    PaymentManagerResource.OtherCheckoutOptions :
                    string.Empty;
            else if (viewType == AccountCreditHeaderType)
                headerText = this.IsAccountCreditMeaningful ? PaymentManagerResource.AccountBalanceText : string.Empty;
            else if (viewType == GiftCardHeaderType)
                headerText = IsGiftCardVisible ? PaymentManagerResource.GiftCards : string.Empty;
            return headerText;
        }

        public override int ItemCount
        {
            get
            {
                // The credit card header row is always counted, so the total is never below one.
                int totalItemNum = 0;

                // Credit Card section
                totalItemNum += 1 + CreditCardCount;
                if (IsAddCardVisible)
                    totalItemNum++; // add card

                if (this.IsMasterPassVisible)
                {
                    totalItemNum += 2; // header + one list item
                }

                if (this.IsPayPalVisible)
                {
                    // When MasterPass has already counted the section header, PayPal adds one row
                    // here. On its own, PayPal adds both a header and a row.
                    totalItemNum += this.IsMasterPassVisible ? 1 : 2; // header + one list item
                }

                // Account Credit section
                if (this.IsAccountCreditMeaningful)
                {
                    // The account section always has a header and a history row. It then has one
                    // row per positive balance, or a single no-credit row when there are none.
                    totalItemNum += 2; // header and transaction history
                    if (this.HasAccountCreditItems)
                    {
                        totalItemNum += this.AccountCreditItemsCount;
                    }
                    else
                    {
                        totalItemNum++; // No credits
                    }
                }

                // Gift Cards
                var giftCardItemCount = GiftCardItemCount;
                // The gift card section adds its own header on top of its GiftCardItemCount rows.
                if (giftCardItemCount > 0)
                {
                    totalItemNum += 1 + giftCardItemCount;
                }

                // Example: two cards plus the add-card row (4), MasterPass only (6), account
                // credit with two balances (10), and gift cards with a positive total (13) gives
                // 13 rows.
                return totalItemNum;
            }
        }

        /// <summary>
        /// RecyclerView uses this type to choose which holders to reuse, so it has to match the
        /// holder class that OnBindViewHolder later casts to.
        /// </summary>
        public override int GetItemViewType(int position)
        {
            return GetTypeIndex(position).Item1;
        }

        /// <summary>
        /// Subtracts each visible section's size from the position until the remainder falls inside
        /// a section, then returns that section's view type and the remainder. With the 13-row
        /// example from ItemCount: position 3 is the add-card row, 5 is the MasterPass row, 8 and 9
        /// are account credits 0 and 1, and 12 is gift card row 1.
        /// </summary>
        protected virtual Tuple<int, int> GetTypeIndex(int position)
        {
            if (position == 0)
            {
                return new Tuple<int, int>(CreditCardHeaderType, position);
            }

            // -1 for header
            position -= 1;

            // attempt to consume credit card type
            int numCardsRemain = CreditCardCount;
            // Card rows return their zero-based index among the cards.
            if (position < numCardsRemain)
            {
                return new Tuple<int, int>(CreditCardType, position);
            }

            // adjust remaining position to be in Other Checkout Options section
            position -= numCardsRemain;

            if (IsAddCardVisible)
            {
                if (position == 0)
                {
                    return new Tuple<int, int>(AddCreditCardType, position);
                }

                position--;
            }

            // check master pass type
            if (this.IsMasterPassVisible)
            {
                if (position == 0)
                {
                    return new Tuple<int, int>(OtherCheckoutOptionHeaderType, position);
                }

                position -= 1;

                if (position == 0)
                {
                    return new Tuple<int, int>(OtherCheckoutOptionType, position);
                }

                position -= 1;
            }

            // check PayPal type
            if (this.IsPayPalVisible)
            {
                if (position == 0)
                {
                    return new Tuple<int, int>(OtherCheckoutOptionHeaderType, position);
                }

                position -= 1;

                if (position == 0)
                {
                    return new Tuple<int, int>(OtherCheckoutOptionType, position);
                }

                position -= 1;
            }

            if (this.IsAccountCreditMeaningful)
            {
                if (position == 0)
                {
                    return new Tuple<int, int>(AccountCreditHeaderType, position);
                }
                else if (position == 1)
                {
                    return new Tuple<int, int>(AccountCreditTransactionHistory, position);
                }
                else if (position == 2 && !this.HasAccountCreditItems)
                {
                    return new Tuple<int, int>(AccountNoCreditType, position);
                }

                // Credit rows start at offset 2 after the header and history rows, so subtracting
                // 2 gives the index into AccountCredits.
                if (this.HasAccountCreditItems && position < this.AccountCreditItemsCount + 2)
                {
                    return new Tuple<int, int>(AccountCreditType, position - 2);
                }

                // Skips the whole account section: its header, the history row, and either the
                // credit rows or the single no-credit row.
                position -= this.HasAccountCreditItems ? this.AccountCreditItemsCount + 2 : 3;
            }

            var giftCardItemCount = GiftCardItemCount;
            if (giftCardItemCount > 0)
            {
                if (position == 0)
                {
                    return new Tuple<int, int>(GiftCardHeaderType, position);
                }

                position -= 1;
                if (position < giftCardItemCount)
                {
                    return new Tuple<int, int>(GiftCardType, position);
                }

                position -= giftCardItemCount;
            }

            // Reached when the position lies beyond every visible section.
            throw new Exception("Code changes here must be consistent with ItemCount");
        }

        /// <summary>
        /// Handlers are attached here rather than in OnBindViewHolder so that a recycled holder is
        /// never subscribed twice.
        /// </summary>
        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            RecyclerView.ViewHolder holder = GetViewHolder(parent, viewType);
            
            if (holder is ISingleActionView)
            {
                (holder as ISingleActionView).OnPress += this.OnKeyActionEvent;
            }
            else if (holder is WalletCreditCardViewHolder)
            {
                var creditCardViewHolder = holder as WalletCreditCardViewHolder;
                creditCardViewHolder.OnSelectEvent += OnSelectCreditCard;
                creditCardViewHolder.OnDeleteEvent += OnDeleteCreditCard;
                creditCardViewHolder.OnEditEvent += OnEditCreditCard;
            }

            return holder;
        }

        /// <summary>
        /// The credit card header uses a layout with an image and text, while every other header is
        /// a plain TextView. The add-card, transaction history and gift card rows share the
        /// two-text layout.
        /// </summary>
        protected virtual RecyclerView.ViewHolder GetViewHolder(ViewGroup parent, int viewType)
        {
            if (IsHeaderViewType(viewType))
            {
                if (viewType == CreditCardHeaderType)
                {
                    var headerView = InflateView<LinearLayout>(Resource.Layout.item_section_image_header_checkout_module, parent);
                    return new SingleViewHolder<LinearLayout>(headerView);
                }
                else
                {
                    var headerView = InflateView<TextView>(Resource.Layout.item_section_header_checkout_module, parent);
                    return new SingleViewHolder<TextView>(headerView);
                }
            }
            else if (viewType == CreditCardType)
            {
                var row = InflateView<View>(Resource.Layout.item_wallet_credit_card, parent);
                return new WalletCreditCardViewHolder(row);
            }
            else if (viewType == OtherCheckoutOptionType)
            {
                var row = InflateView<View>(Resource.Layout.item_wallet_image_check, parent);
                return new WalletImageCheckViewHolder(row);
            }
            else if (viewType == AddCreditCardType || viewType == AccountCreditTransactionHistory || viewType == GiftCardType)
            {
                var row = InflateView<View>(Resource.Layout.item_wallet_two_text, parent);
                return new WalletTwoTextViewHolder(row);
            }
            else if (viewType == AccountCreditType)
            {
                var row = InflateView<View>(Resource.Layout.item_single_item_card_view, parent);
                return new SingleItemCardViewViewHolder(row);
            }
            else if (viewType == AccountNoCreditType)
            {
                var row = InflateView<View>(Resource.Layout.item_optin_checkout_module, parent);
                return new OptinToggleViewHolder(row);
            }

            throw new Exception("Code changes here must be consistenty with GetItemViewType");
        }

        protected V InflateView<V>(int layoutResId, ViewGroup parent) where V : View
        {
            // Inflates without attaching, because RecyclerView adds the view itself. The as cast
            // returns null if the layout root is not a V.
            return layoutInflater.Inflate(layoutResId, parent, false) as V;
        }

        private readonly LayoutInflater layoutInflater;

        /// <summary>
        /// Looks up the row's type and section offset again from the position, then fills the
        /// reused holder. Every path that gets past the type checks ends in
        /// StyleTextActionViewHolder, which sets the text colour on two-text rows each time they
        /// are bound.
        /// </summary>
        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            Tuple<int, int> typeIndex = GetTypeIndex(position);
            int type = typeIndex.Item1;
            int index = typeIndex.Item2;

            SingleViewHolder<LinearLayout> headerHolder = null;
            // Finds the credit card header's text and image by id inside the inflated layout, and
            // skips either one when it is missing.
            if (IsHeaderViewType(type) && type == CreditCardHeaderType && ((headerHolder = holder as SingleViewHolder<LinearLayout>) != null))
            {
                TextView headerText = headerHolder.View.FindViewById<TextView>(Resource.Id.section_header_checkout_text_view);
                if (headerText != null)
                    headerText.Text = GetHeaderSectionText(type);

                ImageView image = headerHolder.View.FindViewById<ImageView>(Resource.Id.section_header_checkout_image_view);
                if (image != null)
                    image.SetImageResource(Resource.Drawable.image_checkout_credit_card_options);
            }
            else if (IsHeaderViewType(type) && (holder as SingleViewHolder<TextView>) is SingleViewHolder<TextView> viewHolder)
            {
                // Other headers get their text here, plus an info icon and click action from
                // SetActionForHeader.
                viewHolder.View.Text = GetHeaderSectionText(type);
                SetActionForHeader(viewHolder, type);
            }
            else if (type == CreditCardType)
            {
                // Reads the cards from both wallets on every bind; the section offset picks which
                // card to show.
                var cards = PaymentManagerUiUtil.GetCreditCards(Wallet, GuestWallet);
                PaymentManagerUiUtil.BindCreditCardUi(holder as WalletCreditCardViewHolder, index, cards, PaymentController);
            }
            else if (type == AddCreditCardType)
            {
                PaymentManagerUiUtil.BindAddCreditCardUi(holder as ITwoTextView);
            }
            else if (type == OtherCheckoutOptionType)
            {
                var walletImageCheckViewHolder = holder as WalletImageCheckViewHolder;
                // The MasterPass row sits at offset 0 of its section.
                if (this.IsMasterPassVisible)
                {
                    var masterPassItemIndex = 0;

                    walletImageCheckViewHolder.IsSelected = masterPassItemIndex == index && PaymentController.IsMasterPassSelected();
                    walletImageCheckViewHolder.MainImageResId = masterPassItemIndex == index
                        ? this.MasterPassPaymentDrawableResId
                        : 0;
                    walletImageCheckViewHolder.ActionKey = CheckoutActionKey.MasterPassLogin;
                }

                if (this.IsPayPalVisible)
                {
                    // PayPal is bound here only when MasterPass is hidden, so it takes offset 0.
                    if (!this.IsMasterPassVisible && index == 0)
                    {
                        var masterPassItemIndex = 0;

                        walletImageCheckViewHolder.IsSelected = masterPassItemIndex == index && PaymentController.IsPayPalSelected();
                        walletImageCheckViewHolder.MainImageResId = this.IsPayPalVisible
                            ? this.PayPalPaymentDrawableResId
                            : 0;
                        walletImageCheckViewHolder.ActionKey = CheckoutActionKey.PayPalLogin;
                    }
                }
            }
            else if (type == AccountCreditTransactionHistory)
            {
                var input = holder as WalletTwoTextViewHolder;

                input.SetStartText(PaymentManagerResource.ViewTransactionHistoryText);
                input.ActionKey = CheckoutActionKey.AccountBalanceViewTransactionHistory;
            }
            else if (type == AccountCreditType)
            {
                if (index <= AccountCredits?.Count && holder is SingleItemCardViewViewHolder holderSingleItem)
                {
                    // The row text is the symbol-formatted amount followed by the currency code.
                    // The action key appends the currency code to the history key, so each balance
                    // row carries its own key.
                    var balance = this.AccountCredits[index].CurrencyCode;
                    var balanceFormatted = MoneyUtil.GetCurrencySymbolMoney(balance, (decimal)this.AccountCredits[index]);
                    balanceFormatted = FormatMoneyUtil.RemoveCAFromCADCurrency(balance, balanceFormatted);
                    holderSingleItem.SetText(balanceFormatted + " " + balance);
                    holderSingleItem.ActionKey = CheckoutActionKey.AccountBalanceViewTransactionHistory + balance;
                }
            }
            else if (type == AccountNoCreditType)
            {
                var view = holder as OptinToggleViewHolder;
                if (view == null)
                {
                    return;
                }

                // We only display a message for credit as opposed to offering an option to enable---credit will never go away.
                view.OptinSwitch.Visibility = ViewStates.Gone;
                view.OptinCopy.Text = PaymentManagerResource.NoAccountBalanceMessage;
            }
            else if (type == GiftCardType)
            {
                // Gift card rows are filled from the section offset, both wallets and
                // CurrencyCode.
                PaymentManagerUiUtil.BindGiftCreditAction(holder as WalletTwoTextViewHolder, index, this.Wallet, this.GuestWallet, CurrencyCode);
            }

            StyleTextActionViewHolder(holder, type, index);
        }

        /// <summary>
        /// Clears the compound drawable and click action first, so a reused header keeps nothing
        /// from an earlier bind. Only the account credit and gift card headers get the icon back,
        /// along with an action that opens their info text through the controller.
        /// </summary>
        protected virtual void SetActionForHeader(SingleViewHolder<TextView> viewHolder, int viewType)
        {
            TextView headerTextView = viewHolder.View;
            headerTextView?.SetCompoundDrawables(null, null, null, null);

            viewHolder.OnClickAction = null;

            if (viewType == AccountCreditHeaderType)
            {
                InitializeInfoIconIfNeeded(headerTextView.Context);
                headerTextView?.SetCompoundDrawables(null, null, infoDrawable, null);

                viewHolder.OnClickAction = () => this.PaymentController.OnSelectAccountCreditInfo(PaymentManagerResource.CreditDetails, PaymentManagerResource.AccountCreditTerms);
            }
            else if (viewType == GiftCardHeaderType)
            {
                InitializeInfoIconIfNeeded(headerTextView.Context);
                headerTextView?.SetCompoundDrawables(null, null, infoDrawable, null);

                viewHolder.OnClickAction = () => this.PaymentController.OnSelectGiftCardInfo(PaymentManagerResource.GiftCards, PaymentManagerResource.GiftCardTerms);
            }
        }

        /// <summary>
        /// Builds the icon once and shares it. Its bounds must be set because SetCompoundDrawables
        /// draws with the drawable's own bounds; 30 dp at density 2.0 gives a 60 by 60 pixel
        /// square. The multiply filter tints it with control_normal.
        /// </summary>
        protected virtual void InitializeInfoIconIfNeeded(Android.Content.Context context)
        {
            if (infoDrawable == null)
            {
                infoDrawable = context.GetDrawable(Resource.Drawable.icon_detail_accessory);
                infoDrawable.Bounds = new Rect(0, 0, context.Resources.DipToPx(30), context.Resources.DipToPx(30));
                var color = new Color(ContextCompat.GetColor(context, Resource.Color.control_normal));
                infoDrawable.SetColorFilter(color, PorterDuff.Mode.Multiply);
            }
        }

        /// <summary>
        /// Add-card, transaction history and the first gift card row use control_normal. Other gift
        /// card rows use primary_text_dark. Holders that are not two-text rows are left alone.
        /// </summary>
        protected virtual void StyleTextActionViewHolder(RecyclerView.ViewHolder holder, int type, int index)
        {
            if (holder is WalletTwoTextViewHolder)
            {
                var holderTwoText = holder as WalletTwoTextViewHolder;
                var textColor = type == AddCreditCardType ||
                    type == AccountCreditTransactionHistory ||
                    (type == GiftCardType && index == 0)
                    ? Resource.Color.control_normal
                    : Resource.Color.primary_text_dark;

                TextViewModifier.UpdateColor(holderTwoText.StartView, textColor);
            }
        }
    }
}
