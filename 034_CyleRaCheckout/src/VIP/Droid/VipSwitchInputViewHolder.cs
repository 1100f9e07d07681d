/*
 * Holder for a row with a label and a switch. It forwards each CheckedChange event of the switch
 * to a replaceable CheckedChange callback that the binder sets per row.
 */
using System;
using Android.Views;
using Android.Widget;
using CyleRa.Checkout.Droid;

namespace CyleRa.Checkout.VIP.Droid
{
    public class VipSwitchInputViewHolder : BaseVipViewHolder
    {
        public TextView Label { get; private set; }
        public Switch Switch { get; private set; }

        public Action<object, EventArgs> CheckedChange;

        public VipSwitchInputViewHolder(View itemView) : base(itemView)
        {
            Label = itemView.FindViewById<TextView>(Resource.Id.labelTextView);
            Switch = itemView.FindViewById<Switch>(Resource.Id.switchControl);
            Switch.CheckedChange += OnSwitchValueChanged;

            PrepareForReuse();
        }

        public override void PrepareForReuse()
        {
            base.PrepareForReuse();

            Label.Text = null;
            // The callback is cleared before the switch is reset. Setting Checked to false then
            // raises no callback into the previous row's binder.
            CheckedChange = null;
            Switch.Checked = false;
        }

        void OnSwitchValueChanged(object sender, EventArgs e)
        {
            CheckedChange?.Invoke(sender, e);
        }
    }
}
