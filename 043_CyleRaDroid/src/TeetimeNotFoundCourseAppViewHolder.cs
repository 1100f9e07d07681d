/*
 * Shows a not-found message in which the first case-insensitive occurrence of a sub-message is
 * coloured with the brand primary colour and made bold. When that text does not occur, the message
 * is shown plain. Nothing is set when the holder has no message view.
 */
using System;
using static Android.Views.ViewGroup;
using Android.Content.Res;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Net;
using Android.Text;
using Android.Text.Style;
using Android.Views;
using Android.Widget;
using AndroidX.Core.Content;
using CyleRa.Mobile.AppTheme.Droid;
using Cylera.Mobile.TeetimeResult.Droid.Views.FacilityTeetimesResult.Adapters;
using Java.Lang;
using static Android.Views.View;
using static CyleRa.Mobile.AppTheme.Droid.DroidColors;

namespace CyleRa.Droid
{
    public class TeetimeNotFoundCourseAppViewHolder : TeetimeNotFoundViewHolder
    {
        public TeetimeNotFoundCourseAppViewHolder(View itemView, int selectableid, int messageid) : base(itemView, selectableid, messageid)
        {
        }
        public override void SetMessage(string fullMessage, string subMessage)
        {
            if (Message != null)
            {
                var color = new Color(ContextCompat.GetColor(ItemView.Context, Resource.Color.select_search_description));
                // If subMessage is not found, the text is shown without styling. A null
                // subMessage throws.
                var start = fullMessage.IndexOf(subMessage, System.StringComparison.CurrentCultureIgnoreCase);
                if (start < 0)
                {
                    Message.Text = fullMessage;
                    return;
                }
                // The span end is exclusive. For example, "No tee times" with "tee" gives start 3
                // and end 6, which covers "tee".
                var end = start + subMessage.Length;
                var sString = new SpannableString(fullMessage);
                // With ExclusiveExclusive, text inserted at either boundary does not join the
                // span.
                sString.SetSpan(new ForegroundColorSpan(DroidColors.BrandPrimary), start, end, SpanTypes.ExclusiveExclusive);
                sString.SetSpan(new StyleSpan(TypefaceStyle.Bold), start, end, SpanTypes.ExclusiveExclusive);
                // TextFormatted is used instead of Text so that the spans are kept.
                Message.TextFormatted = sString;
            }
        }
    }
}
