using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;

namespace CyleRa.Checkout.Droid.ViewHolders
{
    /// <summary>
    /// The check-in instructions row at the top of a reservation's detail.
    /// </summary>
    public class CheckInInstructionsViewHolder : RecyclerView.ViewHolder
    {
        public TextView InstructionsTextView { get; private set; }

        public CheckInInstructionsViewHolder(View view) : base(view)
        {
            InstructionsTextView = view.FindViewById<TextView>(CyleRa.Droid.Resource.Id.check_in_instructions_text);
        }

        public void SetUi(string instructions)
        {
            InstructionsTextView.Text = instructions;
        }
    }
}
