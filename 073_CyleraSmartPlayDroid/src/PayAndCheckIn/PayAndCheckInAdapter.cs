/*
 * Feeds a RecyclerView from a list of pay-and-check-in items, using each row type's layout
 * resource id as its view type. GetItemViewType maps the item's class to that id,
 * OnCreateViewHolder inflates the id and picks the matching holder, and OnBindViewHolder passes
 * the item to that holder. The golfer-count row also styles its radio group and hooks its
 * selection changes. Those changes are reported to the owner through OnGolferCountChangeEvent as a
 * player count. The loyalty and golfer layouts are resolved by name at construction, so they must
 * exist in the app package.
 */
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Graphics;
using AndroidX.Core.Content;
using AndroidX.RecyclerView.Widget;
using CyleRa.Droid.Views;
using Cylera.Smart.Play.Droid.Extensions;
using Cylera.Smart.Play.ViewModels.PayAndCheckIn;
using Android.Views;
using AndroidX.AppCompat.Widget;
using Cylera.Smart.Play.ViewModels.Utils;
using Cylera.Smart.Play.Droid.PayAndCheckIn.ViewHolders;
using CyleRa.Checkout.Droid.ViewHolders;
using CyleRa.Checkout.Droid;
using Cylera.Smart.Play.Droid.Utils;

namespace Cylera.Smart.Play.Droid.PayAndCheckIn
{
    public class PayAndCheckInAdapter : RecyclerView.Adapter
    {
        protected Context _context;

        protected IList<IPayCheckInItem> items;

        /// <summary>
        /// Raised with the golfer count derived from the segmented group's checked option; the
        /// fragment assigns it after constructing the adapter.
        /// </summary>
        public System.EventHandler<int> OnGolferCountChangeEvent;

        /// <summary>
        /// The one invoice row that is drawn bold: the first invoice item whose BoldFont flag is
        /// false.
        /// </summary>
        protected PayCheckInInvoiceItem _firstInvoiceItem;

        protected int _loyaltyResourceId;

        protected int _golferResourceId;

        /// <summary>
        /// Last golfer count bound from the item, used when the group reports no checked option.
        /// </summary>
        protected int _selectedGolferCount;

        private SegmentedGroup _segmentGroup;
        public SegmentedGroup GolferCountSegmentGroup
        {
            get
            {
                return _segmentGroup;
            }

            // Moving the handler from the old group to the new one keeps a single CheckedChange
            // subscription when rebinding hands over a different group.
            set
            {
                if(_segmentGroup != null)
                {
                    _segmentGroup.CheckedChange -= OnGolferCountChanged;
                }

                _segmentGroup = value;

                if(_segmentGroup != null)
                {
                    _segmentGroup.CheckedChange += OnGolferCountChanged;
                }
            }
        }

        public override int ItemCount => items.Count;

        public PayAndCheckInAdapter(Context context, IList<IPayCheckInItem> itemsList)
        {
            _context = context;
            items = itemsList;
            SetFirstInvoiceItem(items);
            // GetIdentifier looks the layout up by name at runtime and returns 0 if it is missing;
            // these ids double as view types.
            _loyaltyResourceId = _context.Resources.GetIdentifier("item_loyalty", "layout", _context.PackageName);
            _golferResourceId = _context.Resources.GetIdentifier("item_golfer_count_checkout_module", "layout", _context.PackageName);
        }
        void SetFirstInvoiceItem(IList<IPayCheckInItem> payCheckInItems)
        {
            // E.g. invoice items with BoldFont true, false, false select the second item, which
            // OnBindViewHolder then draws with the bold style.
            _firstInvoiceItem = payCheckInItems?
                                     .FirstOrDefault(item => item is PayCheckInInvoiceItem doubleFontItem && !doubleFontItem.BoldFont) as PayCheckInInvoiceItem;
        }

        public override int GetItemViewType(int position)
        {
            // Ordering matters only if item classes inherit from one another; the first matching
            // case wins.
            switch (items[position])
            {
                case PayCheckInHeaderItem _:
                    return Resource.Layout.layout_pay_checkIn_header_item;
                case PayCheckInReservationItem _:
                    return Resource.Layout.layout_pay_checkIn_reservation_item;
                case PayCheckInFacilityItem _:
                    return Resource.Layout.layout_pay_checkIn_facility_item;
                case PayCheckInPaymentOptionItem _:
                    return Resource.Layout.layout_pay_checkIn_option_item;
                case PayCheckInInvoiceItem _:
                    return Resource.Layout.layout_pay_checkIn_invoice_item;
                case LoyaltyPointsItem _:
                    return _loyaltyResourceId;
                case GolferSelectionItem _:
                    return _golferResourceId;
                default:
                    throw new System.TypeLoadException($"Unexpected type:{items[position]?.GetType()?.FullName}");
            }
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            // viewType is a layout resource id from GetItemViewType, so it can be inflated
            // directly.
            var view = global::Android.Views.LayoutInflater.From(parent.Context)?.Inflate(viewType, parent, false);

            if (viewType == Resource.Layout.layout_pay_checkIn_header_item)
            {
                return new PayCheckInHeaderViewHolder(view);
            }
            if (viewType == Resource.Layout.layout_pay_checkIn_reservation_item)
            {
                return new PayCheckInReservationViewHolder(view);
            }
            if (viewType == Resource.Layout.layout_pay_checkIn_invoice_item)
            {
                return new PayCheckInInvoiceViewHolder(view);
            }
            if (viewType == Resource.Layout.layout_pay_checkIn_option_item)
            {
                return new PayCheckInPaymentOptionViewHolder(view);
            }
            if (viewType == Resource.Layout.layout_pay_checkIn_facility_item)
            {
                return new PayCheckInFacilityViewHolder(view);
            }
            if(viewType == _loyaltyResourceId)
            {
                return new SmartPlayLoyaltyViewHolder(view);
            }
            if(viewType == _golferResourceId)
            {
                return new GolferCountViewHolder(view);
            }
            // Reached for a view type that matches none of the layouts above.
            throw new System.TypeLoadException($"Unexpected layout: {view}");
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            var item = items[position];

            switch (holder)
            {
                case PayCheckInPaymentOptionViewHolder paymentOptionViewHolder:
                    paymentOptionViewHolder.SetUi(item as PayCheckInPaymentOptionItem);
                    break;
                case PayCheckInHeaderViewHolder headerViewHolder:
                    headerViewHolder.SetUi(item as PayCheckInHeaderItem);
                    break;
                case PayCheckInReservationViewHolder reservationViewHolder:
                    reservationViewHolder.SetUi(item as PayCheckInReservationItem);
                    break;
                case PayCheckInFacilityViewHolder facilityViewHolder:
                    facilityViewHolder.SetUi(item as PayCheckInFacilityItem);
                    break;
                case PayCheckInInvoiceViewHolder payCheckInInvoiceViewHolder:
                    var invoiceItem = (item as PayCheckInInvoiceItem);
                    // Reference comparison, so exactly the item chosen in SetFirstInvoiceItem is
                    // styled bold.
                    var boldStyle = invoiceItem == _firstInvoiceItem;
                    payCheckInInvoiceViewHolder.SetUi(invoiceItem, boldStyle);
                    break;
                case SmartPlayLoyaltyViewHolder loyaltyViewHolder:
                    loyaltyViewHolder.SetUi(_context, item as LoyaltyPointsItem);
                    break;
                case GolferCountViewHolder golferCountViewHolder:
                    var golferItem = (item as GolferSelectionItem);
                    golferCountViewHolder.TextView.Text = golferItem?.Title;
                    golferCountViewHolder.TextView.TextSize = 18;
                    golferCountViewHolder.TextView.SetTypeface(null, TypefaceStyle.Bold);
                    golferCountViewHolder.TextView.SetMargins(_context, top: 16, bottom: 0);

                    golferCountViewHolder.SubTextView.Text = golferItem?.SubTitle;
                    golferCountViewHolder.SubTextView.Visibility = string.IsNullOrWhiteSpace(golferItem?.SubTitle) ? ViewStates.Gone : ViewStates.Visible;
                    golferCountViewHolder.SubTextView.SetMargins(_context, top: 0, bottom: 12);

                    var backgroundColor = ContextCompat.GetColor(_context, Resource.Color.white);
                    golferCountViewHolder.ItemView.SetBackgroundColor(new Android.Graphics.Color(backgroundColor));

                    // Assigning through the property moves the CheckedChange handler onto this
                    // holder's group.
                    GolferCountSegmentGroup = golferCountViewHolder.GolferCountSegmentControl;
                    GolferCountSegmentGroup.SetTintColor((int)Android.Graphics.Color.ParseColor("#1AAF4B"), (int)Android.Graphics.Color.ParseColor("#FFFFFF"));
                    GolferCountSegmentGroup.SetUnCheckedTintColor((int)Android.Graphics.Color.ParseColor("#F5F5F5"), (int)Android.Graphics.Color.ParseColor("#18A045"));
                    // If there is not data or the player selected to more golfers, will be the first time select 1
                    if (GolferCountSegmentGroup.CheckedRadioButtonId == -1)
                    {
                        // SelectGolferCount is one-based: a count of 2 checks child index 1. If
                        // the group already has a checked option, it is left as it is.
                        if (GolferCountSegmentGroup.GetChildAt(golferItem.SelectGolferCount - 1) is Android.Widget.ICheckable checkable)
                        {
                            checkable.Checked = true;
                        }
                    }

                    // Stored after the check above; that check can already raise CheckedChange, so
                    // the handler still sees the previous value until this line runs.
                    _selectedGolferCount = golferItem.SelectGolferCount;

                    // Only the first TotalGolferCount options stay enabled: a total of 2 enables
                    // children 0 and 1 and disables 2 and 3.
                    for (int i = 0; i < 4; i++)
                    {
                        var enabled = i < golferItem.TotalGolferCount;
                        var child = GolferCountSegmentGroup.GetChildAt(i);
                        if (child != null)
                        {
                            child.Enabled = enabled;
                        }
                    }

                    // Looked up through the row view by id, so all four option buttons get the
                    // same text size and bold style.
                    var radioButtons = new List<AppCompatRadioButton>()
                    {
                        holder.ItemView.FindViewById<AppCompatRadioButton>(Resource.Id.one_golfer_option),
                        holder.ItemView.FindViewById<AppCompatRadioButton>(Resource.Id.two_golfers_option),
                        holder.ItemView.FindViewById<AppCompatRadioButton>(Resource.Id.three_golfers_option),
                        holder.ItemView.FindViewById<AppCompatRadioButton>(Resource.Id.four_golfers_option),
                    };

                    foreach (var radio in radioButtons)
                    {
                        radio.TextSize = 16;
                        radio.SetTypeface(null, TypefaceStyle.Bold);
                    }

                    break;
                default:
                    throw new System.TypeLoadException($"Unexpected type:{item?.GetType()?.FullName}");
            }
        }

        private void OnGolferCountChanged(object sender, Android.Widget.RadioGroup.CheckedChangeEventArgs checkedChangeEventArgs)
        {
            
            // A missing group gives 0 and an unchecked RadioGroup -1; both keep the selected count.
            var checkedRadioButtonId = GolferCountSegmentGroup?.CheckedRadioButtonId ?? 0;
            // Any real option id is converted into a golfer count by TeeTimeCheckoutUtil.
            var selectedGolferCount = checkedRadioButtonId == 0 || checkedRadioButtonId == View.NoId ? _selectedGolferCount : TeeTimeCheckoutUtil.GetGolferCountFromOptionId(checkedRadioButtonId);
            OnGolferCountChangeEvent?.Invoke(sender, selectedGolferCount);
        }
    }
}
