using System;
using Android.Graphics;
using Android.Text;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using CyleRa.Checkout.Service;
using CyleRa.Checkout.Service.Views;

namespace CyleRa.Checkout.Droid.ViewHolders
{
    /// <summary>
    /// Invoice row of an app's checkout list: label and price, and a detail accessory for rows that
    /// tell more when tapped (scheduled payment, prepaid requirement). Section titles, separators
    /// and sub texts have no view in this row.
    /// </summary>
    public class LineItemViewHolderV2 : RecyclerView.ViewHolder, ILabelPriceView
    {
        protected TextView LabelView => ItemView.FindViewById<TextView>(Resource.Id.itemLabel);
        protected TextView PriceView => ItemView.FindViewById<TextView>(Resource.Id.itemPrice);

        public RelativeLayout RelativeLayout => ItemView.FindViewById<RelativeLayout>(Resource.Id.itemRelativeLayout);
        public ImageView DetailAccessory => ItemView.FindViewById<ImageView>(Resource.Id.itemDetailAccessory);

        public Action OnClick { get; set; }

        public bool DetailAccessoryVisible
        {
            set => DetailAccessory.Visibility = value ? ViewStates.Visible : ViewStates.Gone;
        }

        public LineItemViewHolderV2(View view) : base(view)
        {
            RelativeLayout.Click += (sender, e) => OnClick?.Invoke();
        }

        public string SectionTitle { set { } }
        public bool TopSeparatorVisible { set { } }
        public bool BottomSeparatorVisible { set { } }
        public bool UseFullWidthView { set { } }
        public string SubTextStart { set { } }
        public string SubTextBottom { set { } }

        public string Label
        {
            set => LabelView.TextFormatted = Html.FromHtml(value ?? string.Empty, FromHtmlOptions.ModeCompact);
        }

        public string Price
        {
            set => PriceView.TextFormatted = Html.FromHtml(value ?? string.Empty, FromHtmlOptions.ModeCompact);
        }

        /// <summary>
        /// A deduction shows its price as negative; the bold and large styles mark a total.
        /// </summary>
        public void UpdatePrice(bool isPositivePrice, CellStyleType cellStyleType)
        {
            var style = cellStyleType == CellStyleType.StandartBoldText || cellStyleType == CellStyleType.SecondaryTextColorLargeText
                ? TypefaceStyle.Bold
                : TypefaceStyle.Normal;
            LabelView.SetTypeface(null, style);
            PriceView.SetTypeface(null, style);
            if (!isPositivePrice)
            {
                PriceView.Text = LabelPriceUtil.GetNegativePrice(PriceView.Text);
            }
        }

        public void HideImage(bool hideImage)
        {
        }
    }
}
