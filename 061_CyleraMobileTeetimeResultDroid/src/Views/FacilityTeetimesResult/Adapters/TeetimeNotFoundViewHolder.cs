/*
 * Provides a list row for the empty-result message, plus the event argument type that reports
 * which row was tapped. The holder looks up its tappable area and message text by ids passed to
 * its constructor, raises ItemClick with the row's adapter position when the area is tapped, and
 * draws part of the message in the primary color and bold.
 */
using Android.Graphics;
using Android.Runtime;
using Android.Text;
using Android.Text.Style;
using Android.Views;
using Android.Widget;
using Cylera.Mobile.TeetimesResult.ViewModels;
using System;
using AndroidX.Core.Content;
using AndroidX.RecyclerView.Widget;
using Android.Graphics.Drawables;

namespace Cylera.Mobile.TeetimeResult.Droid.Views.FacilityTeetimesResult.Adapters
{
    public class TeetimeNotFoundViewHolder : RecyclerView.ViewHolder
    {
        protected int selectableid;
        protected int messageid;
        public event EventHandler<ItemPositionEventArgs> ItemClick;

        /// <summary>
        /// Both views are looked up again on each access through the stored ids, so a missing id
        /// yields null rather than an exception.
        /// </summary>
        protected View Selectable { get { return ItemView.FindViewById(selectableid); } }
        protected TextView Message { get { return ItemView.FindViewById<TextView>(messageid); } }

        public TeetimeNotFoundViewHolder(View itemView, int selectableid, int messageid) : base(itemView)
        {
            this.selectableid = selectableid;
            this.messageid = messageid;
            // The click handler is attached once, here; if the id matches no view, the row never
            // raises ItemClick.
            var view = itemView.FindViewById(selectableid);
            if (view != null)
            {
                view.Click += PerformClick;
            }
        }

        protected void PerformClick(object sender, EventArgs e)
        {
            // AdapterPosition is read at tap time, so the reported position follows later changes
            // to the list.
            ItemClick?.Invoke(sender, new ItemPositionEventArgs(AdapterPosition));
        }

        public virtual void SetMessage(string fullMessage, string subMessage)
        {
            if (Message != null)
            {
                var color = new Color(ContextCompat.GetColor(ItemView.Context, Resource.Color.primary));
                // IndexOf returns -1 when subMessage is absent; the text is then shown without styling.
                int start = fullMessage.IndexOf(subMessage, StringComparison.CurrentCultureIgnoreCase);
                if (start < 0)
                {
                    Message.Text = fullMessage;
                    return;
                }
                // The match is case-insensitive. For example, "No tee times for Pine Hill" with
                // sub-message "pine hill" gives start 17 and end 26, so "Pine Hill" is styled.
                int end = start + subMessage.Length;
                ISpannable spannable = new SpannableString(fullMessage);
                // Exclusive-exclusive spans cover exactly the matched range and do not spread to
                // text inserted at either edge.
                spannable.SetSpan(new ForegroundColorSpan(color), start, end, SpanTypes.ExclusiveExclusive);
                spannable.SetSpan(new StyleSpan(TypefaceStyle.Bold), start, end, SpanTypes.ExclusiveExclusive);

                Message.TextFormatted = spannable;
            }
        }
    }

    public class ItemPositionEventArgs : EventArgs
    {
        public int Position { get; protected set; }

        public ItemPositionEventArgs(int position)
        {
            Position = position;
        }
    }
}
