/*
 * Shows one invoice row, a label and a price, each parsed from HTML, and styles it from a
 * PriceDetailsInvoiceUiItems. A row can be filled in two ways. SetUi takes a whole item. The
 * ILabelPriceView setters store values in labelPriceRow and write the label and price at once, and
 * UpdatePrice then builds an item from them and goes through SetUi. Styling is reset on every bind
 * because holders are reused. Collapsible rows get a chevron and a click that runs the item's
 * expand callback.
 */
using Android.App;
using Android.Content.Res;
using Android.Graphics;
using AndroidX.RecyclerView.Widget;
using Android.Text;
using Android.Text.Method;
using Android.Views;
using Android.Widget;
using CyleRa.Checkout.Service;
using CyleRa.Checkout.Service.Model;
using CyleRa.Checkout.Service.Views;
using CyleRa.Mobile.AppStyle.Droid;
using System;
using Math = System.Math;
using Color = Android.Graphics.Color;

namespace CyleRa.Checkout.Droid.ViewHolders
{
    public class LineItemViewHolder : RecyclerView.ViewHolder, ILabelPriceView
    {
        protected TextView LabelView => ItemView.FindViewById<TextView>(Resource.Id.label);
        protected TextView PriceView => ItemView.FindViewById<TextView>(Resource.Id.price);
        protected LinearLayout LinearLayout => ItemView.FindViewById<LinearLayout>(Resource.Id.line_item_linearLayout);
        protected View DividingLineView => ItemView.FindViewById<View>(Resource.Id.dividing_line_view);
        protected TextView HeaderLabelView => ItemView.FindViewById<TextView>(Resource.Id.line_item_header_label);

        /// <summary>
        /// The row's background; an app's adapter colours it for notices.
        /// </summary>
        public View relativeLayout => ItemView;

        /// <summary>
        /// The section title above the row (a collapsing section shows it on its first row).
        /// </summary>
        public bool HeaderLabelVisible { set => HeaderLabelView.Visibility = value ? ViewStates.Visible : ViewStates.Gone; }

        /// <summary>
        /// Item from the latest SetUi, read by the click handler when a click happens.
        /// </summary>
        protected PriceDetailsInvoiceUiItems invoiceUiItems;
        /// <summary>
        /// Set once the click handler has been attached, so reuse does not stack more handlers.
        /// </summary>
        protected bool isInitalized;

        public LineItemViewHolder(View view) : base(view)
        {
        }

        public virtual void SetUi(PriceDetailsInvoiceUiItems invoiceUiItems)
        {
            // A null item leaves the row showing whatever it showed before.
            if (invoiceUiItems != null)
            {
                this.invoiceUiItems = invoiceUiItems;

                LabelView.TextFormatted = Html.FromHtml(invoiceUiItems?.Label ?? string.Empty, FromHtmlOptions.ModeCompact);
                PriceView.TextFormatted = Html.FromHtml(invoiceUiItems?.Price ?? string.Empty, FromHtmlOptions.ModeCompact);
                // Styling runs after the texts are set because a negative price rewrites the price
                // text.
                SetFontStyle(invoiceUiItems);
                SetExpandingCell(invoiceUiItems);
            }
        }

        // ILabelPriceView: CheckoutUiUtil.SetInvoiceUi and DetailInvoiceUiUtil.SetDetailUi write the
        // row field by field, and UpdatePrice then styles it as SetUi does. The row has no image.
        protected readonly LabelPriceRow labelPriceRow = new LabelPriceRow();

        public string SectionTitle
        {
            set
            {
                // Header visibility is set apart, through HeaderLabelVisible.
                labelPriceRow.SectionTitle = value;
                HeaderLabelView.Text = value;
            }
        }
        /// <summary>
        /// These flags are only stored in labelPriceRow; no view changes until UpdatePrice.
        /// </summary>
        public bool TopSeparatorVisible { set => labelPriceRow.TopSeparatorVisible = value; }
        public bool BottomSeparatorVisible { set => labelPriceRow.BottomSeparatorVisible = value; }
        public bool UseFullWidthView { set => labelPriceRow.UseFullWidthView = value; }
        public string SubTextStart { set => labelPriceRow.SubTextStart = value; }
        public string SubTextBottom { set => labelPriceRow.SubTextBottom = value; }

        public string Label
        {
            set
            {
                labelPriceRow.Label = value;
                LabelView.TextFormatted = Html.FromHtml(value ?? string.Empty, FromHtmlOptions.ModeCompact);
            }
        }

        public string Price
        {
            set
            {
                labelPriceRow.Price = value;
                PriceView.TextFormatted = Html.FromHtml(value ?? string.Empty, FromHtmlOptions.ModeCompact);
            }
        }

        public void UpdatePrice(bool isPositivePrice, CellStyleType cellStyleType) => SetUi(labelPriceRow.ToUiItems(isPositivePrice, cellStyleType));

        public void HideImage(bool hideImage)
        {
        }

        protected virtual void Initialize(PriceDetailsInvoiceUiItems invoiceUiItems)
        {
            LinearLayout.Clickable = true;
            LinearLayout.Click += (sender, e) =>
            {
                // Checks the latest item again, since the holder may now show a row that is not
                // collapsible.
                if (this.invoiceUiItems?.IsCollapsableCell == true)
                {
                    this.invoiceUiItems.OnPriceDetailsExpanded?.Invoke();
                }
            };
        }

        protected virtual void SetFontStyle(PriceDetailsInvoiceUiItems invoiceUiItems)
        {
            var sizeResId = Resource.Dimension.line_item_text_size;
            var colorResId = Resource.Color.primary_text_black;
            // Padding, divider and typefaces are reset first, so a reused holder keeps nothing
            // from the row it showed before.
            LinearLayout.SetPadding(48, 6, 48, 10);
            DividingLineView.Visibility = ViewStates.Gone;
            PriceView.SetTypeface(null, Android.Graphics.TypefaceStyle.Normal);
            LabelView.SetTypeface(null,  Android.Graphics.TypefaceStyle.Normal);

            if (invoiceUiItems.ShowDividingLine)
            {
                DividingLineView.Visibility = ViewStates.Visible;
            }

            if (invoiceUiItems.IsTitle)
            {
                sizeResId = Resource.Dimension.line_item_text_size_18dp;
                LabelView.SetTypeface(null, TypefaceStyle.Bold);
                PriceView.SetTypeface(null, TypefaceStyle.Bold);
            }

            if (invoiceUiItems.IsFirstItem)
            {
                LinearLayout.SetPadding(48, 25, 48, 6);
            }

            // A row that is both first and last gets this padding, because it is set after the
            // first-item padding.
            if (invoiceUiItems.IsLastItem)
            {
                LinearLayout.SetPadding(48, 6, 48, 25);
            }

            if (invoiceUiItems.IsNegitive)
            {
                PriceView.Text = LabelPriceUtil.GetNegativePrice(PriceView.Text);
                colorResId = Resource.Color.negative_price_text;
            }

            // A disclaimer's indent and small italic text override the title size and any first or
            // last padding set above.
            if (invoiceUiItems.IsPriceDisclaimer)
            {
                LinearLayout.SetPadding(60, -4, 48, 6);
                sizeResId = Resource.Dimension.line_item_text_size_12dp;
                LabelView.SetTypeface(null, TypefaceStyle.Italic);
            }

            // A charity row's price colour replaces the negative-price colour chosen above.
            if (invoiceUiItems?.Charity != null) {
                colorResId = Resource.Color.control_normal;
            }

            // The label always uses the black text colour; only the price colour changes with the
            // row type.
            UpdateTextView(LabelView, Resource.Color.primary_text_black, sizeResId);
            UpdateTextView(PriceView, colorResId, sizeResId);

            // A charity colour string, if present, overrides the resource colour just applied to
            // the price.
            if (invoiceUiItems?.Charity?.PrimaryColor != null) {
                PriceView.SetTextColor(Color.ParseColor(invoiceUiItems?.Charity?.PrimaryColor));
            }

        }

        protected virtual void UpdateTextView(TextView textView, int colorResId, int sizeResId) {
            // A resource id of 0 means no change, and the view keeps its current colour or size.
            if (colorResId > 0) {
                TextViewModifier.UpdateColor(textView, colorResId);
            }
            if (sizeResId > 0) {
                TextViewModifier.UpdateSize(textView, sizeResId);
            }
        }

        protected virtual void SetExpandingCell(PriceDetailsInvoiceUiItems invoiceUiItems)
        {
            // Clears any chevron left from an earlier bind before deciding whether this row needs
            // one.
            PriceView.SetCompoundDrawablesWithIntrinsicBounds(0, 0, 0, 0);
            // A non-collapsible row is made unclickable, so the handler attached for an earlier
            // row does not fire on it.
            LinearLayout.Clickable = invoiceUiItems?.IsCollapsableCell == true;
            // The click handler is attached only once per holder; it uses the item from the latest
            // bind, so the click follows whichever row the holder currently shows.
            if (invoiceUiItems?.IsCollapsableCell == true)
            {
                if (!isInitalized)
                {
                    Initialize(invoiceUiItems);
                    isInitalized = true;
                }
                // Reads a shared flag, so every collapsible row shows a down chevron while the
                // details are expanded and a left chevron otherwise.
                var resId = CheckoutUiUtil.IsPriceDetailsExpanded ? Resource.Drawable.ic_chevron_down : Resource.Drawable.ic_chevron_left;
                PriceView.SetCompoundDrawablesWithIntrinsicBounds(resId, 0, 0, 0);
            }
        }
    }
}
