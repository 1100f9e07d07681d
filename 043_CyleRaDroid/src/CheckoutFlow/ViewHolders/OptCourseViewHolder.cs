/*
 * Binds an opt-in row: a switch mirrors CourseAppOptStatus.Status and the HTML message is shown as
 * its copy. Flipping the switch writes the new state straight back into the bound status object.
 * For SMS rows the copy is rebuilt with a tappable span that raises the status object's Event.
 */
using AndroidX.AppCompat.Widget;
using CyleRa.CoursePlay.Droid.Util;
using AndroidX.RecyclerView.Widget;
using Android.Views;
using Android.Widget;
using CyleRa.Business.CheckoutFlow.Models;
using CyleRa.Checkout.Droid.Util;
using Android.Text;
using Java.Lang;
using Android.Text.Method;
using CyleRa.Mobile.AppTheme.Droid;


namespace CyleRa.Droid.CheckoutFlow.ViewHolders
{
    public class OptCourseViewHolder : RecyclerView.ViewHolder
    {
        public TextView OptinCopy;
        public SwitchCompat OptinSwitch;

        CourseAppOptStatus _data;

        public OptCourseViewHolder(View view) : base(view)
        {
            OptinCopy = view.FindViewById<TextView>(Resource.Id.OptinCopy);
            OptinSwitch = view.FindViewById<SwitchCompat>(Resource.Id.OptinSwitch);
            OptinSwitch.CheckedChange += OptinSwitch_ValueChanged;
        }

        public void SetData(CourseAppOptStatus data)
        {
            // _data is assigned before Checked is set because setting Checked can fire the change
            // handler, which must then write into the newly bound object rather than the previous
            // one.
            _data = data;
            OptinSwitch.Checked = data.Status;
            OptinSwitch.SetPrimaryStyle();
            OptinSwitch.Enabled = data.Enabled;
            OptinCopy.TextFormatted = UIUtil.FromHtml(data.Message, "-");

            if (data.Type == OptStatusType.Sms)
                SetPoliciesAgreementUi(data);
        }

        void OptinSwitch_ValueChanged(object sender, System.EventArgs e)
        {
            _data.Status = OptinSwitch.Checked;
        }

        protected virtual void SetPoliciesAgreementUi(CourseAppOptStatus data)
        {
            // A tap on the span invokes data.Event with data as the sender and null event
            // arguments.
            var clickableSpan = new HyperlinkAttributeSpan(string.Empty, (text) => data.Event.Invoke(data, null));
            // The span is built on the HTML-parsed text, and it replaces the
            // formatted copy that SetData set just before.
            var spannableString = new SpannableString(UIUtil.FromHtml(data.Message, "-"));

            SpannableStringUtil.TrySetSpan(spannableString, clickableSpan, "electronically authorize");

            OptinCopy.LinksClickable = true;
            OptinCopy.SetLinkTextColor(DroidColors.Accent);
            // LinkMovementMethod is what lets clickable spans in a TextView receive taps.
            OptinCopy.MovementMethod = LinkMovementMethod.Instance;
            OptinCopy.TextFormatted = spannableString;
        }
    }
}
