using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;

namespace CyleRa.Droid
{
    /// <summary>
    /// A row of plain text (the booking engine's welcome message) in the tee-time lists.
    /// </summary>
    public class SimpleViewHolder : RecyclerView.ViewHolder
    {
        readonly TextView message;

        public SimpleViewHolder(View view) : base(view)
        {
            message = view.FindViewById<TextView>(Resource.Id.simple_ui_message);
        }

        public void SetUi(string text) => message.Text = text;
    }
}
