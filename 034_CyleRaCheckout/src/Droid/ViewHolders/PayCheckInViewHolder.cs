/*
 * Row holder for a pay and check-in button. SetUI stores the click action and switches between an
 * enabled, coloured button and a gray, disabled one once all players are checked in.
 */
using Android.Widget;
using Android.Views;
using Android.Graphics;
using AndroidX.RecyclerView.Widget;


namespace CyleRa.Checkout.Droid.ViewHolders
{
    public class PayCheckInViewHolder : RecyclerView.ViewHolder
    {
        // Gets a direct reference to your list item UI components.
        protected Button ShowPayCheckInBtn { get; set; }

        protected System.Action ShowPayCheckInAction { get; set; }

        public PayCheckInViewHolder(View view) : base(view)
        {
            // Find and assign each component like this:
            ShowPayCheckInBtn = view.FindViewById<Button>(Resource.Id.payCheckInBtn);
            // The click runs whatever action the latest SetUI stored, so SetUI must be called
            // before the button can be used.
            ShowPayCheckInBtn.Click += (s, e) =>
            {
                ShowPayCheckInAction.Invoke();
            };
        }

        public void SetUI(System.Action ShowPayCheckInAction, string PayCheckInBtnLabel, bool AllPlayersAreCheckedIn)
        {
            this.ShowPayCheckInAction = ShowPayCheckInAction;
            ShowPayCheckInBtn.Text = PayCheckInBtnLabel;
            // Once every player is checked in, the caller's label is replaced by fixed text and
            // the button is grayed out and disabled.
            if (AllPlayersAreCheckedIn)
            {
                ShowPayCheckInBtn.SetBackgroundColor(Color.Gray);
                ShowPayCheckInBtn.Enabled = false;
                ShowPayCheckInBtn.Text = "Checked In";
            }
            else
            {
                ShowPayCheckInBtn.SetBackgroundResource(Resource.Color.accent);
                ShowPayCheckInBtn.Enabled = true;
                ShowPayCheckInBtn.Text = PayCheckInBtnLabel;
            }
        }

        /// <summary>
        /// As above, with the app's own colour for the button while players can still check in.
        /// </summary>
        public void SetUI(System.Action ShowPayCheckInAction, string PayCheckInBtnLabel, bool AllPlayersAreCheckedIn, Color buttonColor)
        {
            // The base styling runs first; only the enabled state then gets the caller's colour,
            // so the checked-in gray is kept.
            SetUI(ShowPayCheckInAction, PayCheckInBtnLabel, AllPlayersAreCheckedIn);
            if (!AllPlayersAreCheckedIn)
            {
                ShowPayCheckInBtn.SetBackgroundColor(buttonColor);
            }
        }
    }
}
