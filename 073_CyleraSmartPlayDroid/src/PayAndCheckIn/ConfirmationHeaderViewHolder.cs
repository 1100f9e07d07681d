/*
 * Restyles the shared header row as the check-in confirmation banner. It binds the title through
 * the base holder, hides the border, and applies a dark green background with white, bold italic
 * 18sp text and fixed top and bottom margins.
 */
using AndroidX.RecyclerView.Widget;
using Cylera.Smart.Play.Droid.Extensions;

using Android.Content;
using Android.Graphics;
using Android.Util;
using Android.Views;
using Android.Widget;
using AndroidX.Core.Content;
using Cylera.Smart.Play.ViewModels.PayAndCheckIn;

namespace Cylera.Smart.Play.Droid.PayAndCheckIn
{
    public class ConfirmationHeaderViewHolder : PayCheckInHeaderViewHolder
    {

        public ConfirmationHeaderViewHolder(View itemView) : base(itemView)
        {
        }

        public void SetUi(Context context, PayCheckInHeaderItem item)
        {
            // The base method sets the title and hides it when it is blank; the title text is
            // assigned again at the end of this method.
            base.SetUi(item);
            _borderView.Visibility = ViewStates.Gone;
            _constraintLayout.SetBackgroundColor(new Color(ContextCompat.GetColor(context, Resource.Color.background_green_dark)));
            _titleTextView.SetTextColor(new Color(ContextCompat.GetColor(context, Resource.Color.text_white)));
            _titleTextView.SetTextSize(ComplexUnitType.Sp, 18);
            _titleTextView.SetTypeface(null, TypefaceStyle.BoldItalic);
            _titleTextView.SetMargins(context, top: 30, bottom: 22);
            _titleTextView.Text = item?.Title;
        }

    }
}
