/*
 * Binds one invoice line in one of four looks. A total with no title is drawn as spacing only, a
 * titled total uses bold accent text, a bold heading line has no amount or divider, and anything
 * else is a plain line. Because holders are recycled, each bind first makes the title, amount and
 * divider visible, and the chosen branch then hides or restyles them. The plain-line branch also
 * restores normal type, 15sp sizes, a black amount and the margins, with a wider gap above the
 * first line.
 */
using AndroidX.RecyclerView.Widget;
using Cylera.Smart.Play.Droid.Extensions;

using Android.Content;
using Android.Graphics;
using Android.Util;
using Android.Views;
using Android.Widget;
using CyleRa.Mobile.AppStyle;
using CyleRa.Mobile.AppStyle.Droid;
using Cylera.Smart.Play.ViewModels.PayAndCheckIn;

namespace Cylera.Smart.Play.Droid.PayAndCheckIn.ViewHolders
{
    public class PayCheckInInvoiceViewHolder:RecyclerView.ViewHolder
    {
        protected TextView titleTextView;
        protected TextView subtitleTextView;
        protected TextView rightTitleTextView;
        protected LinearLayout invoiceLayout;
        protected View verticalLine;

        public PayCheckInInvoiceViewHolder(View itemView) : base(itemView)
        {
            titleTextView = itemView.FindViewById<TextView>(Resource.Id.titleTextView);
            subtitleTextView = itemView.FindViewById<TextView>(Resource.Id.subtitleTextView);
            rightTitleTextView = itemView.FindViewById<TextView>(Resource.Id.rightTitleTextView);
            invoiceLayout = itemView.FindViewById<LinearLayout>(Resource.Id.invoiceItemLayout);
            verticalLine = itemView.FindViewById<View>(Resource.Id.vertical_line);
        }

        public virtual void SetUi(PayCheckInInvoiceItem item,bool isFirstInvoiceItem=false)
        {
            titleTextView.Text = item.Title;
            subtitleTextView.Text = item.SubTitle;
            // Tests the text just assigned, so a null, empty or whitespace subtitle collapses to
            // Gone.
            subtitleTextView.Visibility = string.IsNullOrWhiteSpace(subtitleTextView.Text) ? ViewStates.Gone : ViewStates.Visible;
            rightTitleTextView.Text = item.TitleRight;
            // These views are reset to visible because a previous bind of this holder may have
            // hidden them.
            titleTextView.Visibility = ViewStates.Visible;
            rightTitleTextView.Visibility = ViewStates.Visible;
            verticalLine.Visibility = ViewStates.Visible;
            
            // A total with no title shows nothing but a 16 top margin, so it acts as a spacer.
            if(item is PayCheckInInvoiceTotalItem invoiceTotal && string.IsNullOrWhiteSpace(invoiceTotal.Title))
            {
                invoiceLayout.SetMargins(ItemView.Context,top:16);
                titleTextView.Visibility = ViewStates.Gone;
                rightTitleTextView.Visibility = ViewStates.Gone;
                verticalLine.Visibility = ViewStates.Gone;
            }
            else if(item is PayCheckInInvoiceTotalItem)
            {
                // Visibility of the title, amount and divider is restored above. Only the
                // plain-line branch resets the right-hand text to normal styling after
                // a holder is recycled.
                titleTextView.SetTypeface(titleTextView.Typeface,TypefaceStyle.Bold);
                titleTextView.TextSize=17;
                rightTitleTextView.SetTextColor(ColorUtil.GetColor(ItemView.Context, Resource.Color.accent));
                rightTitleTextView.TextSize=17;
                rightTitleTextView.SetTypeface(rightTitleTextView.Typeface,TypefaceStyle.Bold);

                invoiceLayout.SetMargins(ItemView.Context,top:11);

                rightTitleTextView.SetMargins(ItemView.Context,top:11);
            }
            else if (item.BoldFont == true)
            {
                titleTextView.SetTypeface(titleTextView.Typeface, TypefaceStyle.Bold);
                titleTextView.TextSize = 18;

                invoiceLayout.SetMargins(ItemView.Context, top: 16);
                invoiceLayout.RequestLayout();
                rightTitleTextView.Visibility = ViewStates.Gone;
                verticalLine.Visibility = ViewStates.Gone;
            }
            else
            {
                // Creating a Normal typeface from the current one drops any bold style left on the
                // title by an earlier bind.
                titleTextView.SetTypeface(Typeface.Create(titleTextView.Typeface, TypefaceStyle.Normal),TypefaceStyle.Normal);
                titleTextView.TextSize=15;
                var topMargin = 8;

                // For example, the first plain line gets a top margin of 12 on the layout, the
                // amount and the divider, while later lines get 8 on the layout and the amount and
                // leave the divider's margin unchanged.
                if (isFirstInvoiceItem == true)
                {
                    topMargin = 12;
                    verticalLine.SetMargins(ItemView.Context, top: topMargin);
                }
                invoiceLayout.SetMargins(ItemView.Context,top:topMargin);
                rightTitleTextView.SetMargins(ItemView.Context,top:topMargin);
                rightTitleTextView.SetTextColor(ColorUtil.GetColor(ItemView.Context, Resource.Color.text_black));
                rightTitleTextView.TextSize=15;
                rightTitleTextView.SetTypeface(Typeface.Create(rightTitleTextView.Typeface, TypefaceStyle.Normal),TypefaceStyle.Normal);
            }
        }
    }
}
