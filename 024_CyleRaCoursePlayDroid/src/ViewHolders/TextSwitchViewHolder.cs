/*
 * Row holder that pairs a label with a SwitchCompat and reports the switch state through
 * OnSwitchChangeEvent. A user toggle, or a tap on the row, raises the event with the current
 * Checked value. Setting IsOn from code detaches the change handler around the assignment, so
 * binding data raises no event. Row taps toggle an enabled switch. A disabled switch is left
 * alone, and the event is raised with its unchanged value.
 */
using System;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.Widget;
using AndroidX.RecyclerView.Widget;
using Cylera.Mobile.Services.Common.EventArguments;

namespace CyleRa.CoursePlay.Droid.ViewHolders
{
    public class TextSwitchViewHolder : RecyclerView.ViewHolder
    {
        public EventHandler<BoolEventArgs> OnSwitchChangeEvent;
        public string ActionKey;
        private readonly TextView _startView;
        public readonly SwitchCompat EndSwitch;

        public TextSwitchViewHolder(View view) : base(view)
        {
            _startView = view.FindViewById<TextView>(Resource.Id.start_view);
            EndSwitch = view.FindViewById<SwitchCompat>(Resource.Id.end_switch);

            view.Click += OnViewClick;
            EndSwitch.CheckedChange += OnCheckChange;
        }

        /// <summary>
        /// An enabled switch is toggled, and its CheckedChange then raises the event once. A
        /// disabled switch cannot change, so the event is raised directly with its current state.
        /// </summary>
        protected virtual void OnViewClick(object sender, EventArgs args)
        {
                if (EndSwitch.Enabled)
            {
                EndSwitch.Toggle();
            }
            else
            {
                TriggerSwitchEvent();
            }
        }

        protected virtual void OnCheckChange(object sender, EventArgs args)
        {
            TriggerSwitchEvent();
        }

        /// <summary>
        /// Sender is this holder, and the value is read from the switch when the event is raised.
        /// </summary>
        protected void TriggerSwitchEvent()
        {
            OnSwitchChangeEvent?.Invoke(this, new BoolEventArgs(EndSwitch.Checked));
        }

        public string Text
        {
            set => _startView.Text = value;
        }

        public bool IsOn
        {
            // for some reason setting from external code changes the checked value triggering this event twice so it needs to
            // be temporarily unbound when set and then rebound again
            set
            {
                // With the handler detached, a bind that flips the switch from false to true
                // raises no OnSwitchChangeEvent. The handler is reattached right after, so later
                // user toggles still report.
                EndSwitch.CheckedChange -= OnCheckChange;
                EndSwitch.Checked = value;
                EndSwitch.CheckedChange += OnCheckChange;
            }
        }
    }
}
