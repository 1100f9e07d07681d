/*
 * Fills one invoice row with a title, an optional subtitle and right-hand text, then styles it by
 * kind. A total item gets accent-coloured right text, bold type and 17sp text; any other item gets
 * black, normal-weight, 15sp text. Both branches set colour, size and typeface, because
 * RecyclerView reuses holders, and a row last styled as a total would otherwise keep that look
 * when it is bound to an ordinary item.
 */
using Android.Graphics;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using Cylera.Smart.Play.ViewModels;
using Cylera.Smart.Play.ViewModels.PayAndCheckIn;
using CyleRa.Mobile.AppStyle.Droid;
using System;

namespace Cylera.Smart.Play.Droid.PayAndCheckIn
{
    public class PayCheckInInvoiceViewHolder : RecyclerView.ViewHolder
    {
        protected TextView titleTextView;
        protected TextView subtitleTextView;
        protected TextView rightTitleTextView;

        public PayCheckInInvoiceViewHolder(View itemView) : base(itemView)
        {
            titleTextView = itemView.FindViewById<TextView>(Resource.Id.titleTextView);
            subtitleTextView = itemView.FindViewById<TextView>(Resource.Id.subtitleTextView);
            rightTitleTextView = itemView.FindViewById<TextView>(Resource.Id.rightTitleTextView);
        }

        public virtual void SetUi(PayCheckInInvoiceItem item)
        {
            titleTextView.Text = item.Title;
            subtitleTextView.Text = item.SubTitle;
            // A null, empty or whitespace subtitle is set to Gone rather than Invisible, so it
            // takes up no space and the row collapses to the title line.
            subtitleTextView.Visibility = String.IsNullOrWhiteSpace(subtitleTextView.Text) ? ViewStates.Gone : ViewStates.Visible;
            rightTitleTextView.Text = item.TitleRight;

            // The kind is chosen by the runtime type, so this branch matches a
            // PayCheckInInvoiceTotalItem and any type derived from it.
            if (item is PayCheckInInvoiceTotalItem)
            {
                rightTitleTextView.SetTextColor(ColorUtil.GetColor(ItemView.Context, Resource.Color.accent));
                titleTextView.SetTypeface(titleTextView.Typeface, TypefaceStyle.Bold);
                titleTextView.TextSize = 17f;
                rightTitleTextView.TextSize = 17f;
                rightTitleTextView.SetTypeface(rightTitleTextView.Typeface, TypefaceStyle.Bold);
            }
            else
            {
                rightTitleTextView.SetTextColor(ColorUtil.GetColor(ItemView.Context, global::Android.Resource.Color.Black));
                // SetTypeface with a Normal style alone keeps a bold typeface left by an earlier
                // total bind, so Typeface.Create first makes a non-bold variant of the current
                // typeface.
                titleTextView.SetTypeface(Typeface.Create(titleTextView.Typeface, TypefaceStyle.Normal), TypefaceStyle.Normal);
                titleTextView.TextSize = 15f;
                rightTitleTextView.TextSize = 15f;
                rightTitleTextView.SetTypeface(Typeface.Create(rightTitleTextView.Typeface, TypefaceStyle.Normal), TypefaceStyle.Normal);
            }
        }
    }
}
